/*
 * Carries the three URL lists chosen for media export. Clone copies the URLs into the new
 * instance's own collections, so later edits to one setup's lists leave the other's unchanged. The
 * validation members report no errors, DataOption throws NotSupportedException, and
 * PropertyChanged is declared but never raised here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Prirodor.API.LinksChecking;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Extensions;
using System.Collections.ObjectModel;
using Common;

namespace Prirodor.Extensions.MediaExport
{
	/// <summary>
	/// Nastavenie pre export medii.
	/// </summary>
	public sealed class MediaExportSetup : IAnalyzerExtensionSetup
	{
		#region Method

		public IAnalyzerExtensionSetup Clone()
		{
			MediaExportSetup setup = new MediaExportSetup();
			setup.ImageUrls.AddRange( ImageUrls );
			setup.SoundUrls.AddRange( SoundUrls );
			setup.VideoUrls.AddRange( VideoUrls );
			return setup;
		}

		#endregion

		#region Properties
		
		/// <summary>
		/// The collections are readonly and created with the object, so they are never null and
		/// only their contents change. ObservableCollection notifies bound UI of those changes.
		/// </summary>
		private readonly ObservableCollection<string> _ImageUrls = new ObservableCollection<string>();
		public ObservableCollection<string> ImageUrls => _ImageUrls;
		private readonly ObservableCollection<string> _SoundUrls = new ObservableCollection<string>();
		public ObservableCollection<string> SoundUrls => _SoundUrls;
		private readonly ObservableCollection<string> _VideoUrls = new ObservableCollection<string>();
		public ObservableCollection<string> VideoUrls => _VideoUrls;

		#region IAnalyzerExtensionOptions

		/// <summary>
		/// Any read throws, so callers must not query DataOption on this setup.
		/// </summary>
		public Prirodor.Libraries.Extensions.DataOption DataOption => throw new NotSupportedException();

		#endregion

		#region IDataErrorInfo Members

		/// <summary>
		/// Returning null for every column, and for Error below, makes validation treat this setup
		/// as always valid.
		/// </summary>
		public string this[string columnName] => null;

		public string Error => null;

		#endregion

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion
		
		#endregion
	}
}

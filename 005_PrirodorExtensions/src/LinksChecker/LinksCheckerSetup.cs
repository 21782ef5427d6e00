using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Prirodor.API.Content;
using Prirodor.API.LinksChecking;
using Prirodor.Libraries.Extensions;
using Common;
using Common.Res;

namespace Prirodor.Extensions.LinksChecker
{
	/// <summary>
	/// Nastavenie kontroly odkazov: ktoré kontroly sa znova overia, koľkokrát a s akou prestávkou.
	/// </summary>
	public sealed class LinksCheckerSetup : IAnalyzerExtensionSetup, INotifyPropertyChanged, IDataErrorInfo
	{
		#region Method

		/// <summary>
		/// The new setup holds its own type lists.
		/// </summary>
		public IAnalyzerExtensionSetup Clone()
		{
			LinksCheckerSetup setup = new LinksCheckerSetup();
			setup.CheckerDataOption = CheckerDataOption;
			setup.Repeat = Repeat;
			setup.IdleTime = IdleTime;
			setup.ResourceTypes.AddRange( ResourceTypes );
			setup.DestinationTypes.AddRange( DestinationTypes );
			return setup;
		}

		#endregion

		#region Properties

		private CheckerDataOption _CheckerDataOption;
		/// <summary>
		/// Všetky kontroly, alebo len tie, ktoré zlyhali.
		/// </summary>
		public CheckerDataOption CheckerDataOption
		{
			get { return _CheckerDataOption; }
			set { if( value != _CheckerDataOption ) { _CheckerDataOption = value; OnPropertyChanged(); } }
		}

		private int _Repeat;
		/// <summary>
		/// Počet pokusov pre jednu kontrolu.
		/// </summary>
		public int Repeat
		{
			get { return _Repeat; }
			set { if( value != _Repeat ) { _Repeat = value; OnPropertyChanged(); } }
		}

		private int _IdleTime;
		/// <summary>
		/// Prestávka medzi kontrolami v milisekundách.
		/// </summary>
		public int IdleTime
		{
			get { return _IdleTime; }
			set { if( value != _IdleTime ) { _IdleTime = value; OnPropertyChanged(); } }
		}

		private readonly ObservableCollection<ResourceType> _ResourceTypes = new ObservableCollection<ResourceType>();
		public ObservableCollection<ResourceType> ResourceTypes => _ResourceTypes;
		private readonly ObservableCollection<DestinationType> _DestinationTypes = new ObservableCollection<DestinationType>();
		public ObservableCollection<DestinationType> DestinationTypes => _DestinationTypes;

		#region IAnalyzerExtensionOptions

		/// <summary>
		/// Throws on access: the checks are chosen by CheckerDataOption, not by pages.
		/// </summary>
		public DataOption DataOption => throw new NotSupportedException();

		#endregion

		#region IDataErrorInfo Members

		/// <summary>
		/// At least one resource type and one destination type must be chosen.
		/// </summary>
		public string this[string columnName]
		{
			get
			{
				if( columnName == ReflectionHelper.GetPropertyName( () => ResourceTypes ) && ResourceTypes.Count == 0 )
					return CommonResources.LinksCheckerSetup_Error_NoResourceTypes;

				if( columnName == ReflectionHelper.GetPropertyName( () => DestinationTypes ) && DestinationTypes.Count == 0 )
					return CommonResources.LinksCheckerSetup_Error_NoDestinationTypes;

				return null;
			}
		}

		public string Error => null;

		#endregion

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged( [CallerMemberName] string propertyName = null )
		{
			PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( propertyName ) );
		}

		#endregion

		#endregion
	}
}

using System.Xml.Serialization;
using JetBrains.Annotations;
using Common.Res;
using Prirodor.API;
using Prirodor.API.Analysis;
using Prirodor.API.Export;
using Prirodor.Libraries.Analysis;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.ComponentModel.DataAnnotations;

namespace Prirodor.Libraries.LinksChecking
{
	/// <summary>
	/// Represents an occurrence of a link in the HTML of a resource. This class links the HTML of the resource directy to some text in the HTML so that when displaying the link error in the user interface, we can show where exactly in the HTML the error occurs.
	/// </summary>
	public sealed class LinkOccurrencePosition : IHasSourcePositions, IExportable, INotifyPropertyChanged
	{
		#region fields

		private string _html;
		private SourcePosition _sourcePosition;

		#endregion

		#region properties

		/// <summary>
		/// The position in the source of the source content.
		/// </summary>
		[XmlElement("position")]
		[ExportProperty]
		[Display(Name = nameof(CommonResources.LinkOccurrencePosition_SourcePosition), ResourceType = typeof(CommonResources))]
		public SourcePosition SourcePosition {
			get { return _sourcePosition; }
			// Unlike Html, a new position raises no PropertyChanged, so views bound to
			// SourcePosition do not refresh when it is replaced.
			set { _sourcePosition = value; }
		}

		/// <summary>
		/// The HTML code of the source at the specified <see cref="SourcePosition"/>.
		/// </summary>
		[XmlIgnore]
		[Display(Name = nameof(CommonResources.LinkOccurrencePosition_Html), ResourceType = typeof(CommonResources))]
		public string Html {
			get { return _html; }
			set
			{
				// Raises PropertyChanged only when the text really differs, so rebinding the same
				// string does not refresh bound views.
				if (value != this._html) {
					this._html = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// The position is the only serialized data; the HTML is excluded from XML and must be set
		/// again after loading.
		/// </summary>
		[XmlIgnore]
		ISourcePosition[] IHasSourcePositions.SourcePositions {
			// Returns a new one-element array on every call, wrapping SourcePosition even when it
			// is null.
			get { return new ISourcePosition[] { SourcePosition }; }
		}

		#endregion
		#region events

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion
		#region construction

		public LinkOccurrencePosition()
		{
		}

		public LinkOccurrencePosition(SourcePosition position)
		{
			SourcePosition = position;
		}

		#endregion

		#region event raising

		[MethodImpl(MethodImplOptions.NoInlining)]
		[NotifyPropertyChangedInvocator]
		private void OnPropertyChanged([CallerMemberName]string propertyName = null)
		{
			// Copying into the null-conditional call avoids a race if the last subscriber detaches
			// between the check and the invoke.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}

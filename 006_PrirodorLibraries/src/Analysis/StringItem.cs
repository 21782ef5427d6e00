/*
 * A single editable text value that records each change through the base change tracker, raises
 * property change notifications and reports a required-field error when its text is blank. Setting
 * Content runs the tracking and notification steps in turn. Cloning gives a copy that does not
 * share the original's event subscribers.
 */
namespace Prirodor.Libraries.Analysis
{
	using Prirodor.API;
	using Prirodor.API.Export;
	using Prirodor.Base.App;
	using Prirodor.Libraries.Projects;
	using Common;
	using Common.Res;
	using System;
	using System.ComponentModel;
	using System.ComponentModel.DataAnnotations;
	using System.Linq.Expressions;
	using System.Runtime.CompilerServices;
	using System.Xml.Serialization;

	public sealed class StringItem : AChangeTracker, INotifyPropertyChanged, IDataErrorInfo, ICloneable<StringItem>, IExportable
	{
		private string content;

		/// <summary>
		///   Content.
		/// </summary>
		[Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.StringItem_Content))]
		[XmlText]
		[ExportProperty(Identifier = "content")]
		public string Content
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => content;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Ordinal string equality, so assigning the current value records nothing and
				// raises no event.
				if (value != content)
				{
					// Receives the old and new values before the field is overwritten.
					TrackChange(content, value);
					content = value;
					// CallerMemberName fills in "Content" as the property name.
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		///   Defines whether the item is empty.
		/// </summary>
		[XmlIgnore]
		public bool IsEmpty
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => string.IsNullOrWhiteSpace(Content);
		}

		[XmlIgnore]
		public string this[string columnName]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (columnName == nameof(Content) && string.IsNullOrWhiteSpace(Content))
				{
					// Blank content, for example null or "   ", produces a localized
					// required-field message for this column; other columns and non-blank content
					// yield no error.
					return LocalizationHelper.IsRequired(CommonResources.StringItem_Content);
				}

				return null;
			}
		}

		[XmlIgnore]
		public string Error
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		///   Initializes an instance of the <see cref="StringItem" /> class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public StringItem()
		{
		}

		/// <summary>
		///   Initializes an instance of the <see cref="StringItem" /> class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public StringItem(string content)
		{
			// Goes through the setter, so a non-null initial value is tracked and raises
			// PropertyChanged, while null matches the unset field and does neither.
			Content = content;
		}

		/// <summary>
		///   Creates a clone of the current <see cref="StringItem" />.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public StringItem Clone()
		{
			// MemberwiseClone copies the event delegate field, so without the next step the
			// clone's changes would notify the original's subscribers.
			var clone = (StringItem)MemberwiseClone();
			clone.ClearHandlers();
			return clone;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// May return null when no content has been set.
			return Content;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClearHandlers()
		{
			var handler = PropertyChanged;
			if (handler != null)
			{
				// Removing the whole combined delegate clears every subscriber at once.
				PropertyChanged -= handler;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}

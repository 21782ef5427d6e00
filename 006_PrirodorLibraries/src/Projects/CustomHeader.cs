using Prirodor.API;
using Prirodor.API.Export;
using Prirodor.API.Http;
using Prirodor.Base.App;
using Prirodor.Libraries.Analysis;
using Common;
using Common.Res;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Prirodor.Libraries.Projects
{
	/// <summary>
	/// Describes a custom header that will be added to every request.
	/// </summary>
	public class CustomHeader : AChangeTracker, INotifyPropertyChanged, IDataErrorInfo, IPageHeader, IExportable, ICloneable<CustomHeader>
	{
		#region Properties

		/// <summary>
		/// The key.
		/// </summary>
		[Display(Name = nameof(CommonResources.CustomHeader_Key), ResourceType = typeof(CommonResources))]
		[XmlAttribute("key")]
		[ExportProperty]
		public string Key
		{
			get { return key; }
			set
			{
				if (value != key)
				{
					// The change is recorded before the field is overwritten, so the tracker
					// receives the old value.
					TrackChange(key, value);
					key = value;
					OnPropertyChanged();
				}
			}
		}
		private string key;

		/// <summary>
		/// The value.
		/// </summary>
		[Display(Name = nameof(CommonResources.CustomHeader_Value), ResourceType = typeof(CommonResources))]
		[XmlAttribute("value")]
		[ExportProperty]
		public string Value
		{
			get { return value; }
			set
			{
				if (value != this.value)
				{
					TrackChange(this.value, value);
					this.value = value;
					OnPropertyChanged();
					// Key's validation depends on Value, since a key is required only once a value
					// is set, so bound views must re-validate Key whenever Value changes.
					OnPropertyChanged(() => Key);
				}
			}
		}
		private string value;

		#endregion

		#region Events

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region Methods

		/// <summary>
		/// Gets the error info. Used when the object is bound to a WPF form; 
		/// however, that is not implemented, so this property always returns null.
		/// </summary>
		/// <returns></returns>
		[XmlIgnore]
		public string Error { get { return null; } }

		/// <summary>
		/// Determines if there is an error in the instance.
		/// </summary>
		[XmlIgnore]
		public string this[string columnName]
		{
			get
			{
				if (columnName == ReflectionHelper.GetPropertyName(() => Key))
				{
					// A row with both key and value blank is not an error, so an empty header row
					// can sit in the list without blocking the form.
					if (string.IsNullOrWhiteSpace(Key) && !string.IsNullOrWhiteSpace(Value))
					{
						return LocalizationHelper.IsRequired(CommonResources.CustomHeader_Key);
					}
					else if (!string.IsNullOrWhiteSpace(Key) && !NetHelper.IsValidHttpHeader(Key, false))
					{
						return CommonResources.CustomHeader_Error_KeyInvalid;
					}
					else if (!string.IsNullOrWhiteSpace(Key) && string.Equals(Key, "User-Agent", StringComparison.OrdinalIgnoreCase))
					{
						return CommonResources.CustomHeader_Error_KeyIsUserAgent;
					}
					else if (!string.IsNullOrWhiteSpace(Key) && !AnalysisHelper.CanBeChangedInCustomHeaders(Key))
					{
						return string.Format(CommonResources.CustomHeader_Error_KeyForbidden, Key);
					}
				}
				else if (columnName == ReflectionHelper.GetPropertyName(() => Value))
				{
					// The value is checked even when it is blank; only the key has a
					// blank-means-unset rule.
					if (!NetHelper.IsValidHttpHeader(Value, true))
					{
						return CommonResources.CustomHeader_Error_ValueInvalid;
					}
				}

				return null;
			}
		}

		/// <summary>
		/// Creates a new instance.
		/// </summary>
		public CustomHeader()
		{
		}

		/// <summary>
		/// Creates a new instance.
		/// </summary>
		public CustomHeader(string key, string value)
		{
			// The setters run here, so change tracking and notifications fire during construction
			// as well.
			Key = key;
			Value = value;
		}

		/// <summary>
		/// Creates and returns a copy of the object.
		/// </summary>
		/// <returns></returns>
		public CustomHeader Clone()
		{
			var result = (CustomHeader)MemberwiseClone();
			// MemberwiseClone copies the event field, so without this the clone would notify the
			// original's listeners. Delegates are immutable, so clearing the clone's list leaves
			// the original's subscriptions intact.
			result.ResetEventHandlers();
			return result;
		}

		/// <summary>
		/// Returns a <see cref="string"/> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="string"/> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			return string.Format("{0}: {1}", Key, Value);
		}

		/// <summary>
		/// Resets all event handlers.
		/// </summary>
		private void ResetEventHandlers()
		{
			// Remove all events
			if (PropertyChanged != null)
				foreach (var handler in PropertyChanged.GetInvocationList())
					PropertyChanged -= (PropertyChangedEventHandler)handler;
		}

		/// <summary>
		/// Raises the <see cref="INotifyPropertyChanged.PropertyChanged"/> event.
		/// </summary>
		private void OnPropertyChanged(
			[CallerMemberName]
			string propertyName = null)
		{
			// A local copy keeps the delegate from becoming null between the check and the call if
			// the last handler unsubscribes.
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Raises the <see cref="INotifyPropertyChanged.PropertyChanged"/> event.
		/// </summary>
		private void OnPropertyChanged<T>(Expression<Func<T>> propertyExpression)
		{
			OnPropertyChanged(ReflectionHelper.GetPropertyName(propertyExpression));
		}

		#endregion

	}
}

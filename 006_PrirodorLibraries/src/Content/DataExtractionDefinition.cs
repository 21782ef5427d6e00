/*
 * Stores a definition text for a data extraction and keeps an IsValid flag for it. Setting
 * Definition records the change, raises PropertyChanged, calls the OnDefinitionChange hook and
 * then the abstract Parse, in that order. Derived types implement Parse and can record its outcome
 * through the protected IsValid setter. The IDataErrorInfo indexer turns Definition and IsValid
 * into validation messages.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Common;
using JetBrains.Annotations;
using Common.Res;
using Prirodor.API;
using Prirodor.API.Analysis;
using Prirodor.API.Content;
using Prirodor.API.Export;
using System.Xml.Serialization;
using Prirodor.Libraries.Projects;
using System.Runtime.CompilerServices;
using System.ComponentModel.DataAnnotations;
using Common.WPF.Converters;

namespace Prirodor.Libraries.Content
{
	/// <summary>
	/// Base class for a definition of a data extraction.
	/// </summary>
	[XmlInclude(typeof(RegexDataExtractionDefinition))]
	[XmlInclude(typeof(SgmlDataExtractionDefinition))]
	public abstract class DataExtractionDefinition : AChangeTracker, INotifyPropertyChanged, IDataExtractionDefinition, IExportable, IDataErrorInfo
	{
		#region fields

		private string _definition;
		private readonly DataExtractionType _type;
		private bool _isValid;

		#endregion

		#region properties

		[ExportProperty]
		[Display(Name = nameof(CommonResources.DataExtractionDefinition_Definition), ResourceType = typeof(CommonResources))]
		[XmlElement("definition")]
		public string Definition {
			get { return _definition; }
			set
			{
				// Assigning the same value does nothing: no tracking, no notification and no
				// reparse. Listeners are notified before Parse runs, so they see the new
				// Definition while IsValid still holds the result for the old one.
				if (value != _definition) {
					TrackChange(_definition, value);
					_definition = value;

					OnPropertyChanged();
					OnDefinitionChange();
					Parse();
				}
			}
		}

		[ExportProperty(typeof(EnumLocalizationConverter), Identifier = "type")]
		[Display(Name = nameof(CommonResources.DataExtractionDefinition_Type), ResourceType = typeof(CommonResources))]
		[XmlIgnore]
		public DataExtractionType Type => _type;

		[XmlIgnore]
		public bool IsValid {
			get { return _isValid; }
			protected set {
				if (value != _isValid) {
					TrackChange(_isValid, value);
					_isValid = value;

					OnPropertyChanged();
				}
			}
		}

		#endregion
		#region interface: IDataErrorInfo

		[XmlIgnore]
		public string this[string columnName] {
			get
			{
				// Only the Definition column is validated. Any other column name falls through to
				// null.
				if (columnName == ReflectionHelper.GetPropertyName<string>(() => Definition)) {
					// A null or empty definition reports "missing" even when IsValid is true. The
					// "not valid" message is only reached for non-empty text.
					if (string.IsNullOrEmpty(Definition))
						return CommonResources.DataExtractionDefinition_Error_DefinitionMissing;

					if (!IsValid)
						return CommonResources.DataExtractionDefinition_Error_DefinitionNotValid;
				}

				return null;
			}
		}

		[XmlIgnore]
		public string Error {
			// There is no object-level error. Validation is reported per property through the
			// indexer only.
			get { return null; }
		}

		#endregion
		#region events

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion
		#region construction

		protected DataExtractionDefinition(DataExtractionType type)
		{
			// Type is set once by the derived constructor and is not serialized, because of
			// XmlIgnore on Type.
			_type = type;
		}

		#endregion
		#region methods

		public override string ToString()
		{
			// Returns null while no definition has been set.
			return Definition;
		}

		protected abstract void Parse();

		protected virtual void OnDefinitionChange()
		{
		}

		protected virtual void UnhookSubscribers()
		{
			// Subtracting the whole combined delegate from itself leaves the event null, so this
			// detaches every subscriber at once.
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
				PropertyChanged -= handler;
		}

		#endregion

		#region event raising

		[NotifyPropertyChangedInvocator]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		protected virtual void OnPropertyChanged<T>(Expression<Func<T>> selectorExpression)
		{
			OnPropertyChanged(ReflectionHelper.GetPropertyName(selectorExpression));
		}

		#endregion
	}
}

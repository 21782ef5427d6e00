/*
 * Adds an HTML/XML data format and a set of target page kinds to the base extraction definition.
 * Both new setters record the change and notify listeners, but unlike Definition they do not
 * trigger Parse. Equality and hashing use Definition, DataFormat and Targets together with the
 * exact runtime type.
 */
using System.Xml.Serialization;
using Common;
using JetBrains.Annotations;
using Common.Res;
using Prirodor.API.Content;
using Prirodor.API.Export;
using System.ComponentModel.DataAnnotations;
using Common.WPF.Converters;

namespace Prirodor.Libraries.Content
{
	/// <summary>
	/// Represents a SGML (either XML or HTML) data extraction definition.
	/// </summary>
	[XmlInclude(typeof(XPathDataExtractionDefinition))]
	[XmlInclude(typeof(TagDataExtractionDefinition))]
	public abstract class SgmlDataExtractionDefinition : DataExtractionDefinition, ISgmlDataExtractionDefinition
	{
		#region fields

		private SgmlDataExtractionDataFormat _dataFormat;
		private SgmlDataExtractionTargets _targets;

		#endregion

		#region properties

		[Display(Name = nameof(CommonResources.SgmlDataExtractionDefinition_DataFormat), ResourceType = typeof(CommonResources))]
		[ExportProperty(typeof(EnumLocalizationConverter))]
		[XmlElement("data-format")]
		public SgmlDataExtractionDataFormat DataFormat {
			get { return _dataFormat; }
			set
			{
				// Changing the format does not reparse, so IsValid is left as it was.
				if (value != _dataFormat) {
					TrackChange(_dataFormat, value);
					_dataFormat = value;

					OnPropertyChanged();
				}
			}
		}

		[Display(Name = nameof(CommonResources.SgmlDataExtractionDefinition_Targets), ResourceType = typeof(CommonResources))]
		[ExportProperty(typeof(EnumLocalizationConverter))]
		[XmlElement("targets")]
		public SgmlDataExtractionTargets Targets {
			get { return _targets; }
			set
			{
				// Targets is a flags value, so different combinations such as Html alone or
				// Html|Xml count as different values here.
				if (value != _targets) {
					TrackChange(_targets, value);
					_targets = value;

					OnPropertyChanged();
				}
			}
		}

		#endregion
		#region construction

		protected SgmlDataExtractionDefinition(DataExtractionType type)
			: base(type)
		{
			// Defaults to both HTML and XML pages; DataFormat keeps its enum default.
			_targets = SgmlDataExtractionTargets.Html | SgmlDataExtractionTargets.Xml;
		}

		#endregion
		#region object overrides

		public override bool Equals(object obj)
		{
			// Exact runtime type comparison means two different subclasses with identical values
			// are never equal. This also keeps the cast below from failing.
			if (null == obj || GetType() != obj.GetType())
				return false;

			SgmlDataExtractionDefinition other = (SgmlDataExtractionDefinition)obj;
			return Definition == other.Definition
				   && DataFormat == other.DataFormat
				   && Targets == other.Targets;
		}

		public override int GetHashCode()
		{
			// Hashes the same three values that Equals compares, so equal objects produce equal
			// hashes. Summing makes the result independent of order. IsValid and Type take no part
			// in equality.
			return
				ReflectionHelper.GetHashCodeSafe(Definition)
				+ ReflectionHelper.GetHashCodeSafe(DataFormat)
				+ ReflectionHelper.GetHashCodeSafe(Targets);
		}

		#endregion
	}
}

/*
 * Holds one value taken from a page: the definition that produced it, the captured text, its
 * content type and where it sits in the source. The concrete properties carry export, display and
 * XML attributes, so the object can be serialized and shown directly. The explicit interface
 * members hand out the same stored values through the API interfaces. ContentPreview and the
 * source positions list are computed on each read and never stored.
 */
using System.ComponentModel.DataAnnotations;
using Prirodor.API;
using Prirodor.API.Analysis;
using Prirodor.API.Content;
using Prirodor.API.Export;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Common;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.SEO;
using Common.Res;
using Common.WPF.Converters;

namespace Prirodor.Libraries.Content
{
	public class PageDataExtraction : PageItem, IPageDataExtraction, IHasSourcePosition, IHasSourcePositions, IExportable
	{

		#region Fields

		#region Reference Type
		private DataExtractionDefinition definition;
		/// <summary>
		/// Marked XmlText, so it is written as the element's own text rather than as a child
		/// element.
		/// </summary>
		private string content;
		private DataExtractionContentType contentType;
		private SourcePosition sourcePosition;

		#endregion

		#endregion

		#region Properties

		#region Public

		#region Reference Type
		#region DataExtractionDefinition

		/// <summary>
		/// Gets the definition.
		/// </summary>
		/// <value>
		/// The definition.
		/// </value>
		[ExportProperty]
		[Display(Name = nameof(CommonResources.PageDataExtraction_Definition), ResourceType = typeof(CommonResources))]
		[XmlElement("definition")]
		public DataExtractionDefinition Definition
		{
			get => this.definition;
			set => this.definition = value;
		}

		/// <summary>
		/// Gets the definition.
		/// </summary>
		/// <value>
		/// The definition.
		/// </value>
		[XmlIgnore]
		IDataExtractionDefinition IPageDataExtraction.Definition
		{
			get => this.Definition;
		}

		#endregion

		#region String
		/// <summary>
		/// Gets the captured content.
		/// </summary>
		/// <value>
		/// The captured content.
		/// </value>
		[ExportProperty(Identifier = "content")]
		[XmlText]
		[Display(Name = nameof(CommonResources.PageDataExtraction_Content), ResourceType = typeof(CommonResources))]
		public string Content
		{
			get => this.content;
			set => this.content = value;
		}

		#endregion

		#region ContentPreview
		/// <summary>
		/// Gets the output content preview.
		/// </summary>
		/// <value>
		/// The content preview.
		/// </value>
		[ExportProperty(Identifier = "content-preview")]
		[Display(Name = nameof(CommonResources.PageDataExtraction_ContentPreview), ResourceType = typeof(CommonResources))]
		[XmlIgnore]
		public string ContentPreview
		{
			get
			{
				// A null or empty Content gives an empty string, so the preview is never null.
				if (string.IsNullOrEmpty(this.Content))
				{
					return string.Empty;
				}

				// Passes the text through ReplaceSpecialChars and the whitespace regex, both with
				// a single space as replacement. It then applies CutToLength with a limit of 50
				// and "…" as the suffix.
				string result = this.Content;
				result = TextHelper.ReplaceSpecialChars(result, " ");
				result = TextHelper.RegexWhiteSpaces.Replace(result, " ");
				result = TextHelper.CutToLength(result, 50, "…");
				return result;
			}
		}
		#endregion

		#endregion		

		#region Normalized Format
		/// <summary>
		/// Gets the source position.
		/// </summary>
		/// <value>
		/// The source position.
		/// </value>
		[ExportProperty]
		[Display(Name = nameof(CommonResources.PageDataExtraction_SourcePosition), ResourceType = typeof(CommonResources))]
		[XmlElement("position")]
		public SourcePosition SourcePosition
		{
			get => this.sourcePosition;
			set => this.sourcePosition = value;
		}

		#endregion

		#region Value Type
		/// <summary>
		/// The enum value is exported through EnumLocalizationConverter rather than as its raw
		/// name.
		/// </summary>
		[ExportProperty(typeof(EnumLocalizationConverter))]
		[Display(Name = nameof(CommonResources.PageDataExtraction_ContentType), ResourceType = typeof(CommonResources))]
		[XmlElement("content-type")]
		public DataExtractionContentType ContentType
		{
			get => this.contentType;
			set => this.contentType = value;
		}

		#endregion

		#region Links

		/// <summary>
		/// Gets the source position.
		/// </summary>
		/// <value>
		/// The source position.
		/// </value>
		[XmlIgnore]
		ISourcePosition IHasSourcePosition.SourcePosition
		{
			get => this.SourcePosition;
		}

		/// <summary>
		/// Gets the source positions.
		/// </summary>
		/// <value>
		/// The source positions.
		/// </value>
		[XmlIgnore]
		ISourcePosition[] IHasSourcePositions.SourcePositions
		{
			// Each read calls AnalysisHelper.GetPositions with this instance, so the result is
			// rebuilt every time and not cached.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => AnalysisHelper.GetPositions(this);
		}

		#endregion

		#endregion

		#endregion

		#region Constructors

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to create instances while
		/// reading.
		/// </summary>
		public PageDataExtraction()
		{

		}

		/// <summary>
		/// Only the definition is set; content, content type and source position keep their
		/// defaults until assigned.
		/// </summary>
		public PageDataExtraction(DataExtractionDefinition definition)
		{
			this.Definition = definition;
		}

		#endregion

	}
}

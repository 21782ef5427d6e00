/*
 * Represents one heading found on a page, holding its level, its text and its source position,
 * with XML names and export marks on each. It exposes the position through both the
 * single-position and the many-position analysis interfaces.
 */
namespace Prirodor.Libraries.Content
{
    using Analysis;
    using API.Analysis;
    using System.Xml.Serialization;
    using API.Export;
    using Common.WPF.Converters;
    using System.ComponentModel.DataAnnotations;
    using Common.Res;

    public class PageHeading : PageItem, API.Content.IPageHeading, IHasSourcePosition, IHasSourcePositions
    {
        /// <summary>
        /// Úroveň nadpisu. H1 až H6.
        /// </summary>
		[Display(Name = "PageHeading_HeadingLevel", ResourceType = typeof(CommonResources))]
        [XmlAttribute("heading")]
        [ExportProperty]
        public API.Content.HeadingLevel HeadingLevel { get; set; }

        /// <summary>
        /// Textový obsah nadpisu.
        /// </summary>
		[Display(Name = "PageHeading_Text", ResourceType = typeof(CommonResources))]
        [XmlElement("text")]
        [ExportProperty(typeof(HtmlDecodeConverter), null)]
        public string Text { get; set; }

        /// <summary>
        /// Pozícia nadpisu v rámci stránky.
        /// </summary>
        [XmlElement("position")]
		[Display(Name = "PageHeading_SourcePosition", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        public SourcePosition SourcePosition { get; set; }
        
        /// <summary>
        /// Hands back the concrete SourcePosition typed as the API interface, so it is null while
        /// SourcePosition is unset.
        /// </summary>
        [XmlIgnore]
        API.Analysis.ISourcePosition IHasSourcePosition.SourcePosition { get { return SourcePosition; } }
        
        /// <summary>
        /// AnalysisHelper.GetPositions computes this on every read instead of storing it, so it is
        /// left out of XML.
        /// </summary>
        [XmlIgnore]
        ISourcePosition[] IHasSourcePositions.SourcePositions { get { return global::Prirodor.Libraries.Analysis.AnalysisHelper.GetPositions(this); } }
        
        /// <summary>
        /// XmlSerializer needs this parameterless constructor. Text and SourcePosition start null,
        /// and HeadingLevel starts at the enum's default value.
        /// </summary>
        public PageHeading() { }
    }

}

/*
 * Describes one embedded-content element found on a page: its tag, URL, optional size, MIME type,
 * source position and links. Attributes expose these to XML serialization and export. The explicit
 * interface members give API consumers the same data as interface types, and AnalysisHelper
 * supplies both the position list and the absolute URL.
 */
using Prirodor.API;
using Prirodor.API.Analysis;
using Prirodor.API.Export;
using Prirodor.API.Html;
using Prirodor.API.LinksChecking;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.LinksChecking;
using Common.WPF.Converters;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml.Serialization;

namespace Prirodor.Libraries.Html
{
  /// <exclude/>
	public class PageEmbeddedContent : PageItem, IPageEmbeddedContent, IHasSourcePosition, IHasSourcePositions, IHasLinks, IExportable
	{
    /// <summary>
    /// Exported through EnumLocalizationConverter rather than as the raw enum value.
    /// </summary>
    [ExportProperty(typeof(EnumLocalizationConverter))]
    [XmlElement("tag")]
    [Display(Name = "PageEmbeddedContent_Tag", ResourceType = typeof(Common.Res.CommonResources))]
    public EmbeddedContentTag Tag { get; set; }

    [Display(Name = "PageEmbeddedContent_Url", ResourceType = typeof(Common.Res.CommonResources))]
    [XmlElement("url")]
    [ExportProperty]
    public string Url { get; set; }

    /// <summary>
    /// Nullable, so null means no width was recorded, which is distinct from a width of 0.
    /// </summary>
    [ExportProperty]
    [Display(Name = "PageEmbeddedContent_Width", ResourceType = typeof(Common.Res.CommonResources))]
    [XmlElement("width")]
    public Int32? Width { get; set; }

    [Display(Name = "PageEmbeddedContent_Height", ResourceType = typeof(Common.Res.CommonResources))]
    [XmlElement("height")]
    [ExportProperty]
    public Int32? Height { get; set; }

    [Display(Name = "PageEmbeddedContent_MimeType", ResourceType = typeof(Common.Res.CommonResources))]
    [XmlElement("mime-type")]
    [ExportProperty]
    public String MimeType { get; set; }

    [Display(Name = "PageEmbeddedContent_SourcePosition", ResourceType = typeof(Common.Res.CommonResources))]
    [XmlElement("position")]
    [ExportProperty]
    public SourcePosition SourcePosition { get; set; }

    ISourcePosition IHasSourcePosition.SourcePosition { get { return SourcePosition; } }

    /// <summary>
    /// Computed on each read and never serialized; only SourcePosition itself is written to XML.
    /// </summary>
    [XmlIgnore]
    ISourcePosition[] IHasSourcePositions.SourcePositions { get { return AnalysisHelper.GetPositions(this); } }

    [ExportProperty]
    [Download(DownloadType.Check)]
    [XmlArray("links")]
    [XmlArrayItem("i")]
    [Display(Name = "PageEmbeddedContent_Links", ResourceType = typeof(Common.Res.CommonResources))]
    public Link[] Links { get; set; }

    /// <summary>
    /// Builds a new ILink array on every read and depends on Links being non-null.
    /// </summary>
    [XmlIgnore]
    ILink[] IHasLinks.Links { get { return Links.Cast<ILink>().ToArray(); } }

    public PageEmbeddedContent()
    {
      // Starts empty so that a new instance can answer IHasLinks.Links without a null check.
      Links = new Link[] { };
    }

    public String GetAbsoluteUrl()
    {
      return AnalysisHelper.GetAbsoluteUrl(this);
    }
	}
}

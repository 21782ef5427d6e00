/*
 * Site-level record of embedded content. It is built from a page item plus its link, and later
 * matched back against page items that have the same tag and URL.
 */
using Prirodor.API;
using Prirodor.API.Export;
using Prirodor.API.Html;
using Prirodor.API.LinksChecking;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.LinksChecking;
using Common.WPF.Converters;
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Prirodor.Libraries.Html
{
  /// <exclude/>
	public sealed class SiteEmbeddedContent : SiteLinkItem, ISiteEmbeddedContent, IHasLinkCheck, IExportable
	{
    [XmlElement("tag")]
    [Display(Name = "SiteEmbeddedContent_Tag", ResourceType = typeof(Common.Res.CommonResources))]
    [ExportProperty(typeof(EnumLocalizationConverter))]
    public EmbeddedContentTag Tag { get; set; }

    public SiteEmbeddedContent() { }

    /// <summary>
    /// The tag comes from the page item, while Url and LinkCheck come from the link.
    /// </summary>
    public SiteEmbeddedContent(PageEmbeddedContent obj, Link link)
    {
      this.Tag = obj.Tag;
      this.Url = link.AbsoluteUrl;
      this.LinkCheck = link.LinkCheck;
    }

    public bool Matches(PageEmbeddedContent item, Link link)
    {
      // Data URLs never match, and URLs compare case-sensitively, so "A.png" and "a.png" differ.
      return !link.IsDataUrl && Tag == item.Tag && String.Equals(Url, link.AbsoluteUrl, StringComparison.Ordinal);
    }

	}
}

/*
 * Holds one image found on a page as a record that is written to XML, shown with resource-backed
 * display names and marked for export. The explicit interface members return the concrete
 * SourcePosition and Link under their interface types. AnalysisHelper works out the position and
 * link arrays and the absolute URL from the instance itself. OnInitialization derives Host from
 * Link, so it needs Link to be filled in first.
 */
using Prirodor.API.Analysis;
using Prirodor.API.Content;
using Prirodor.API.Export;
using Prirodor.API.LinksChecking;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.LinksChecking;
using Common.Res;
using Common.WPF.Converters;
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Prirodor.Libraries.Content
{
    public class PageImage : PageItem, IPageImage
    {
        [System.Xml.Serialization.XmlElement("url")]
        [Prirodor.API.Export.ExportProperty]
        [System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(global::Common.Res.CommonResources), Name = "PageImage_Url")]
        public string Url { get; set; }

        [System.Xml.Serialization.XmlElement("host")]
        [Prirodor.API.Export.ExportProperty]
        [System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(global::Common.Res.CommonResources), Name = "PageImage_Host")]
        public string Host { get; set; }

        /// <summary>
        /// Alternate text is exported through HtmlDecodeConverter, while the other string fields
        /// are exported with plain ExportProperty marks.
        /// </summary>
        [Prirodor.API.Export.ExportProperty(typeof(global::Common.WPF.Converters.HtmlDecodeConverter), null)]
        [System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(global::Common.Res.CommonResources), Name = "PageImage_AlternateText")]
        [System.Xml.Serialization.XmlElement("alt")]
        public string AlternateText { get; set; }

        /// <summary>
        /// Width and Height are nullable, so a missing size stays distinct from a size of zero.
        /// </summary>
        [System.Xml.Serialization.XmlElement("width")]
        [Prirodor.API.Export.ExportProperty]
        [System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(global::Common.Res.CommonResources), Name = "PageImage_Width")]
        public int? Width { get; set; }

        [System.Xml.Serialization.XmlElement("height")]
        [Prirodor.API.Export.ExportProperty]
        [System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(global::Common.Res.CommonResources), Name = "PageImage_Height")]
        public int? Height { get; set; }

        [Prirodor.API.Export.ExportProperty]
        [System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(global::Common.Res.CommonResources), Name = "PageImage_SourcePosition")]
        [System.Xml.Serialization.XmlElement("position")]
        public SourcePosition SourcePosition { get; set; }

        /// <summary>
        /// The interface views return the same objects as the concrete properties and carry
        /// XmlIgnore, so only the concrete elements are written to XML.
        /// </summary>
        [XmlIgnore]
        ISourcePosition IHasSourcePosition.SourcePosition
        {
            get { return SourcePosition; }
        }

        [XmlIgnore]
        ISourcePosition[] IHasSourcePositions.SourcePositions
        {
            get { return AnalysisHelper.GetPositions(this); }
        }

        /// <summary>
        /// This Link also carries a Download mark with the Txt type, which the Link of PageLink
        /// does not.
        /// </summary>
        [DownloadAttribute(DownloadType.Txt)]
        [Prirodor.API.Export.ExportPropertyAttribute]
        [System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(global::Common.Res.CommonResources), Name = "PageImage_Link")]
        [System.Xml.Serialization.XmlElement("link")]
        public Link Link { get; set; }

        [XmlIgnore]
        ILink IHasLink.Link
        {
            get { return Link; }
        }

        [XmlIgnore]
        ILink[] IHasLinks.Links
        {
            get { return AnalysisHelper.GetLinks(this); }
        }

        public string GetAbsoluteUrl()
        {
            return Analysis.AnalysisHelper.GetAbsoluteUrl(this);
        }

        /// <summary>
        /// Host is left as it is when Link is null or is a data URL, since a data URL has no host
        /// part. In every other case Host is replaced by the host of Link.Uri, so any earlier value
        /// is overwritten.
        /// </summary>
        internal void OnInitialization()
        {
            if (Link != null && !Link.IsDataUrl)
                Host = Link.Uri.Host;
        }
    }
}

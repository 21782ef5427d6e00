/*
 * Holds one link found on a page as a record written to XML under short element names, shown with
 * resource-backed display names and marked for export. It follows the same pattern as the image
 * record. Explicit interface members return the concrete SourcePosition and Link, and
 * AnalysisHelper builds the position and link arrays and the absolute URL from the instance.
 * OnInitialization fills Host and Secured from the parsed Link, and ToString gives back the stored
 * Url.
 */
using Prirodor.API.Analysis;
using Prirodor.API.Content;
using Prirodor.API.Export;
using Prirodor.API.LinksChecking;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.LinksChecking;
using Common.Res;
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Prirodor.Libraries.Content
{
    public class PageLink : PageItem, IPageLink
    {
        /// <summary>
        /// Url is kept as stored and is what ToString returns; the absolute form comes separately
        /// from AnalysisHelper through GetAbsoluteUrl.
        /// </summary>
        [System.Xml.Serialization.XmlElement("url")]
        [Prirodor.API.Export.ExportProperty]
        [System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(global::Common.Res.CommonResources), Name = "PageLink_Url")]
        public string Url { get; set; }

        [System.Xml.Serialization.XmlElement("host")]
        [Prirodor.API.Export.ExportProperty]
        [System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(global::Common.Res.CommonResources), Name = "PageLink_Host")]
        public string Host { get; set; }

        /// <summary>
        /// Secured is false unless OnInitialization sets it for a non-data link or a stored value
        /// is read back from XML.
        /// </summary>
        [Prirodor.API.Export.ExportProperty]
        [System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(global::Common.Res.CommonResources), Name = "PageLink_Secured")]
        [System.Xml.Serialization.XmlElement("secured")]
        public bool Secured { get; set; }

        /// <summary>
        /// Link text is exported through HtmlDecodeConverter, as the image alternate text is.
        /// </summary>
        [System.Xml.Serialization.XmlElement("text")]
        [Prirodor.API.Export.ExportProperty(typeof(global::Common.WPF.Converters.HtmlDecodeConverter), null)]
        [System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(global::Common.Res.CommonResources), Name = "PageLink_Text")]
        public string Text { get; set; }

        [Prirodor.API.Export.ExportProperty]
        [System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(global::Common.Res.CommonResources), Name = "PageLink_Rel")]
        [System.Xml.Serialization.XmlElement("rel")]
        public string Rel { get; set; }

        [System.Xml.Serialization.XmlElement("href-lang")]
        [Prirodor.API.Export.ExportProperty]
        [System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(global::Common.Res.CommonResources), Name = "PageLink_HrefLang")]
        public string HrefLang { get; set; }

        [Prirodor.API.Export.ExportProperty]
        [System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(global::Common.Res.CommonResources), Name = "PageLink_Media")]
        [System.Xml.Serialization.XmlElement("media")]
        public string Media { get; set; }

        [Prirodor.API.Export.ExportProperty]
        [System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(global::Common.Res.CommonResources), Name = "PageLink_Target")]
        [System.Xml.Serialization.XmlElement("target")]
        public string Target { get; set; }

        [System.Xml.Serialization.XmlElement("type")]
        [Prirodor.API.Export.ExportProperty]
        [System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(global::Common.Res.CommonResources), Name = "PageLink_Type")]
        public string Type { get; set; }

        [Prirodor.API.Export.ExportProperty]
        [System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(global::Common.Res.CommonResources), Name = "PageLink_SourcePosition")]
        [System.Xml.Serialization.XmlElement("position")]
        public SourcePosition SourcePosition { get; set; }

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
        /// This Link carries no Download mark, unlike the Link of the image record.
        /// </summary>
        [Prirodor.API.Export.ExportProperty]
        [System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(global::Common.Res.CommonResources), Name = "PageLink_Link")]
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
        /// Returns Url unchanged, so a link whose Url was never set shows as null rather than as an
        /// empty string.
        /// </summary>
        public override string ToString()
        {
            return Url;
        }

        /// <summary>
        /// Only links that are not data URLs get Host and Secured, because a data URL has neither a
        /// host nor a web scheme to record. Secured compares the scheme with Uri.UriSchemeHttps.
        /// Uri reports schemes in lower case, so a link written with an upper-case HTTPS scheme
        /// still counts as secured, while an http link gives false.
        /// </summary>
        internal void OnInitialization()
        {
            // DataURI
            if (!Link.IsDataUrl)
            {
                Host = Link.Uri.Host;
                Secured = Link.Uri.Scheme == Uri.UriSchemeHttps;
            }
        }
    }
}

namespace Prirodor.Libraries.Html
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Xml.Serialization;
    using API.Analysis;
    using API.Export;
    using API.Html;
    using API.LinksChecking;
    using Analysis;
    using Common.Res;
    using LinksChecking;

    /// <summary>
    /// Contains information related to link.
    /// </summary>
    public class PageResourceLink : PageItem, IPageResourceLink
    {
        #region Fields

        /// <summary>
        /// Holds the raw attribute values as read from the tag; none is resolved or checked here,
        /// so Href may be relative, empty or null.
        /// </summary>
        private string href;
        private string type;
        private string rel;
        private string media;
        private string hrefLang;
        private SourcePosition sourcePosition;
        /// <summary>
        /// Link keeps the checked form of Href; nothing in this class keeps the two in step, so
        /// whoever sets Href must set Link as well.
        /// </summary>
        private Link link;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the href value representing the external resource location.
        /// </summary>
        [Display(Name = "PageResourceLink_Href", ResourceType = typeof(CommonResources))]
        [XmlElement("href")]
        [ExportProperty]
        public string Href
        {
            get
            {
                return this.href;
            }
            set
            {
                // Storing a new href does not reset Link, so a link already checked still
                // describes the old address.
                this.href = value;
            }
        }

        /// <summary>
        /// Gets the value representing the MIME type.
        /// </summary>
        [XmlElement("type")]
        [Display(Name = "PageResourceLink_Type", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        public string Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        /// <summary>
        /// Gets the value representing the link type.
        /// </summary>
        [Display(Name = "PageResourceLink_Rel", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlElement("rel")]
        public string Rel
        {
            get
            {
                return this.rel;
            }
            set
            {
                this.rel = value;
            }
        }

        /// <summary>
        /// Gets the value specifies what device the linked document is optimized for.
        /// </summary>
        [ExportProperty]
        [Display(Name = "PageResourceLink_Media", ResourceType = typeof(CommonResources))]
        [XmlElement("media")]
        public string Media
        {
            get
            {
                return this.media;
            }
            set
            {
                this.media = value;
            }
        }

        /// <summary>
        /// Gets the value representing the language of the linked document.
        /// </summary>
        [Display(Name = "PageResourceLink_HrefLang", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlElement("href-lang")]
        public string HrefLang
        {
            get
            {
                // Stored under the XML element "href-lang", not "hrefLang"; renaming that element
                // would stop older saved files from reading back this value.
                return this.hrefLang;
            }
            set
            {
                this.hrefLang = value;
            }
        }

        /// <summary>
        /// Gets the source position.
        /// </summary>
        [Display(Name = "PageResourceLink_SourcePosition", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlElement("position")]
        public SourcePosition SourcePosition
        {
            get
            {
                return this.sourcePosition;
            }
            set
            {
                // Can be null; the explicit interface members below hand it on unchanged, so
                // callers through the interface must handle null.
                this.sourcePosition = value;
            }
        }

        /// <summary>
        /// Gets the position.
        /// </summary>
        [XmlIgnore]
        ISourcePosition IHasSourcePosition.SourcePosition
        {
            get
            {
                // Exposes the concrete SourcePosition through the interface; it is marked
                // XmlIgnore so the position is written only once, under "position".
                return this.SourcePosition;
            }
        }

        /// <summary>
        /// Gets the source positions.
        /// </summary>
        [XmlIgnore]
        ISourcePosition[] IHasSourcePositions.SourcePositions
        {
            get
            {
                // The array is built anew by the helper on each read, so callers should keep the
                // result rather than read it in a loop.
                return AnalysisHelper.GetPositions(this);
            }
        }

        /// <summary>
        /// Gets the link.
        /// </summary>
        [XmlElement("link")]
        [ExportProperty]
        [Download(DownloadType.Check)]
        [Display(Name = "PageResourceLink_Link", ResourceType = typeof(CommonResources))]
        public Link Link
        {
            get
            {
                // The Download(Check) attribute marks this member for link checking; removing it
                // would stop the link from being checked.
                return this.link;
            }
            set
            {
                this.link = value;
            }
        }

        /// <summary>
        /// Gets the link.
        /// </summary>
        [XmlIgnore]
        ILink IHasLink.Link
        {
            get
            {
                return this.Link;
            }
        }

        /// <summary>
        /// Gets the links.
        /// </summary>
        [XmlIgnore]
        ILink[] IHasLinks.Links
        {
            get
            {
                // Like SourcePositions, this is built by the shared helper on each read.
                return AnalysisHelper.GetLinks(this);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the absolute url.
        /// </summary>
        /// <returns>The string.</returns>
        public string GetAbsoluteUrl()
        {
            // The resolving is left to the shared helper, so links, scripts and styles all build
            // absolute addresses the same way.
            return AnalysisHelper.GetAbsoluteUrl(this);
        }

        #endregion
    }
}

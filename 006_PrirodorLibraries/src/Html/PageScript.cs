/*
 * Holds the attributes of one script found on a page and makes them available to XML
 * serialization, export and display. Each public property stores and returns a plain backing
 * field, and its attributes choose the XML name, the export flag and the display-name resource key
 * in CommonResources. The explicit interface members expose the same data through API interfaces,
 * while the plural views and the absolute URL are delegated to AnalysisHelper with this instance.
 * No property validates its value, so nulls and empty strings are kept as given.
 */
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
    /// Contains information related to script.
    /// </summary>
    public class PageScript : PageItem, IPageScript
    {
        #region Fields

        private string source;
        private string type;
        /// <summary>
        /// Async and Defer serialize as XML attributes, not elements, so when an attribute is
        /// missing during deserialization the field keeps its default of false.
        /// </summary>
        private bool async;
        private bool defer;
        private string charset;
        /// <summary>
        /// Holds the concrete type so XmlSerializer can write it under "position"; the
        /// ISourcePosition view below returns this same object.
        /// </summary>
        private SourcePosition sourcePosition;
        /// <summary>
        /// The concrete Link is what gets serialized; its property also carries
        /// Download(DownloadType.Check), unlike the other properties.
        /// </summary>
        private Link link;

        #endregion

        #region Properties

        /// <summary>
        /// The script source is serialized as the "source" element and exported under the display
        /// key "PageScript_Source".
        /// </summary>
        [ExportProperty]
        [Display(Name = "PageScript_Source", ResourceType = typeof(CommonResources))]
        [XmlElement("source")]
        public string Source
        {
            get
            {
                return this.source;
            }
            set
            {
                this.source = value;
            }
        }

        /// <summary>
        /// Gets the value representing the MIME type.
        /// </summary>
        [XmlElement("type")]
        [Display(Name = "PageScript_Type", ResourceType = typeof(CommonResources))]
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
        /// Gets a value indicating whether the script is an async script.
        /// </summary>
        [XmlAttribute("async")]
        [Display(Name = "PageScript_Async", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        public bool Async
        {
            get
            {
                return this.async;
            }
            set
            {
                this.async = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the script is a deferred script.
        /// </summary>
        [Display(Name = "PageScript_Defer", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlAttribute("defer")]
        public bool Defer
        {
            get
            {
                return this.defer;
            }
            set
            {
                this.defer = value;
            }
        }

        /// <summary>
        /// Gets the value representing the character encoding.
        /// </summary>
        [XmlElement("charset")]
        [Display(Name = "PageScript_Charset", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        public string Charset
        {
            get
            {
                return this.charset;
            }
            set
            {
                this.charset = value;
            }
        }

        /// <summary>
        /// Gets the source position.
        /// </summary>
        [Display(Name = "PageScript_SourcePosition", ResourceType = typeof(CommonResources))]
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
                // Returns the serialized position object itself, so this is null whenever no
                // position was assigned.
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
                // AnalysisHelper builds this array from this instance on every read; nothing is
                // cached here, so repeated reads repeat the work.
                return AnalysisHelper.GetPositions(this);
            }
        }

        /// <summary>
        /// Gets the link.
        /// </summary>
        [XmlElement("link")]
        [ExportProperty]
        [Display(Name = "PageScript_Link", ResourceType = typeof(CommonResources))]
        [Download(DownloadType.Check)]
        public Link Link
        {
            get
            {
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
                // Same object as the public Link property; null when no link was set.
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
                // Computed by AnalysisHelper from this instance each time it is read, and marked
                // XmlIgnore so it is never written by XML serialization.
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
            // Resolution of the absolute URL is left entirely to AnalysisHelper, which receives
            // this instance; the result is not stored, so each call repeats the computation.
            return AnalysisHelper.GetAbsoluteUrl(this);
        }

        #endregion
    }
}

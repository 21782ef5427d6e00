namespace Prirodor.Libraries.Html
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Xml.Serialization;
    using API.Analysis;
    using API.Export;
    using API.Html;
    using Analysis;
    using Common.Res;

    /// <summary>
    /// Contains information related to style.
    /// </summary>
    public class PageStyle : PageItem, IPageStyle
    {
        #region Fields

        private string type;
        private string media;
        /// <summary>
        /// Unlike the script flags, Scoped is written as an XML element, not an attribute, so the
        /// two formats must not be treated alike.
        /// </summary>
        private bool scoped;
        /// <summary>
        /// A style has no address, so unlike the other head items it carries no Link and does not
        /// take part in link checking.
        /// </summary>
        private SourcePosition sourcePosition;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the value representing the MIME type.
        /// </summary>
        [XmlElement("type")]
        [ExportProperty]
        [Display(Name = "PageStyle_Type", ResourceType = typeof(CommonResources))]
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
        /// Gets the value that identifies the intended medium or media.
        /// </summary>
        [Display(Name = "PageStyle_Media", ResourceType = typeof(CommonResources))]
        [XmlElement("media")]
        [ExportProperty]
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
        /// Gets the value indicating whether the style is intended only for the immediate parent element.
        /// </summary>
        [Display(Name = "PageStyle_Scoped", ResourceType = typeof(CommonResources))]
        [XmlElement("scoped")]
        [ExportProperty]
        public bool Scoped
        {
            get
            {
                return this.scoped;
            }
            set
            {
                this.scoped = value;
            }
        }

        /// <summary>
        /// Gets the source position.
        /// </summary>
        [Display(Name = "PageStyle_SourcePosition", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlElement("position")]
        public SourcePosition SourcePosition
        {
            get
            {
                // Can be null; the explicit interface member hands it on unchanged.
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
                // The array is built by the shared helper on each read, just as for linked
                // resources and scripts.
                return AnalysisHelper.GetPositions(this);
            }
        }

        #endregion
    }
}

namespace Prirodor.Libraries.Http
{
    using System;
    using Prirodor.API.Analysis;
    using Prirodor.API.Export;
    using Prirodor.Libraries.Analysis;
    using Prirodor.Libraries.Parsing;
    using Common;
    using Common.Res;
    using Common.WPF.Converters;
    using System.ComponentModel.DataAnnotations;
    using System.Xml.Serialization;

    /// <summary>
    /// Describes an error that occurred for a page on a website.
    /// </summary>
    [XmlInclude(typeof(SitePageWebError))]
    [XmlInclude(typeof(SitePageParsingError))]
    [XmlInclude(typeof(AnalysisExceptionError))]
    [XmlInclude(typeof(PageSizeLimitExceededError))]
    public abstract class SitePageError : PageItem, ISitePageError
    {
        #region Members
        /// <summary>
        /// Stores the error type.
        /// </summary>
        private readonly ErrorType errorType;

        /// <summary>
        /// The error text
        /// </summary>
        private String errorText;
        #endregion

        /// <summary>
        /// The web error.
        /// </summary>
        /// <value>
        /// The web error.
        /// </value>
        [XmlIgnore]
        [ExportProperty(typeof(EnumLocalizationConverter), null, Identifier = "error-type")]
        [Display(Name = nameof(CommonResources.SitePageError_ErrorType), ResourceType = typeof(CommonResources))]
        public ErrorType ErrorType
        {
            // There is only a getter, and the property is marked XmlIgnore, so the type is never
            // written to or read from XML. Each subclass must supply it through the constructor.
            get { return errorType; }
        }

        /// <summary>
        /// Gets or sets the error text.
        /// </summary>
        /// <value>
        /// The error text.
        /// </value>
        [XmlText]
        [ExportProperty(Identifier = "error-text")]
        [Display(Name = nameof(CommonResources.SitePageError_ErrorText), ResourceType = typeof(CommonResources))]
        public String ErrorText
        {
            // Serialized as the element's text content, not as an attribute. A null text produces
            // an empty element.
            get { return errorText; }
            set { errorText = value; }
        }

        /// <summary>
        /// Gets the analysis page.
        /// </summary>
        /// <value>
        /// The analysis page.
        /// </value>
        ISitePage ISitePageError.Page
        {
            // The explicit implementation exposes the inherited Page through the ISitePage
            // interface type.
            get { return this.Page; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SitePageError"/> class.
        /// </summary>
        /// <param name="errorType">Type of the error.</param>
        protected SitePageError(ErrorType errorType)
        {
            // None is not allowed, so every error instance carries a real category. Because the
            // check sits in the base constructor that every subclass constructor chains to, it
            // cannot be bypassed.
            if (errorType == ErrorType.None)
            {
                throw new ArgumentOutOfRangeException("errorType");
            }

            this.errorType = errorType;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SitePageError"/> class.
        /// </summary>
        /// <param name="errorType">Type of the error.</param>
        /// <param name="page">The analysis page.</param>
        protected SitePageError(ErrorType errorType, SitePage page)
            : this(errorType)
        {
            // This runs after the error type has been validated by the chained constructor. The
            // page is stored as given and is not checked for null.
            this.Page = page;
        }
    }
}

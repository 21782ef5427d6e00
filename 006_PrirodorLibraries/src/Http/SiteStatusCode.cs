namespace Prirodor.Libraries.Http
{
    using System;
    using Prirodor.API.Export;
    using Prirodor.API.Http;
    using Prirodor.Libraries.Analysis;
    using Common;
    using Common.Res;
    using Common.WPF.Converters;
    using System.ComponentModel.DataAnnotations;
    using System.Xml.Serialization;

    /// <summary>
    /// Describes status code / header status from a website.
    /// </summary>
    public class SiteStatusCode : SiteItem, ISiteStatusCode
    {
        #region Members

        /// <summary>
        /// Stores the status code.
        /// </summary>
        private int statusCode;

        #endregion

        /// <summary>
        /// Gets or sets the status description.
        /// </summary>
        /// <value>
        /// The status description.
        /// </value>
        [XmlIgnore]
        [ExportProperty(typeof(EnumLocalizationConverter), null, Identifier = "status-code-description")]
        [Display(Name = nameof(CommonResources.SiteStatusCode_StatusDescription), ResourceType = typeof(CommonResources))]
        public Prirodor.API.Http.StatusCode StatusDescription
        {
            get
            {
                // typeof(StatusCode) names the enum type here, while the bare StatusCode is the
                // int property. A code with no matching enum member becomes Unknown instead of an
                // undefined enum value. For example, if the enum defines 200, then 200 maps to
                // that member, while 299 maps to Unknown when 299 is not defined.
                return Enum.IsDefined(typeof(StatusCode), StatusCode) ? 
                       (Prirodor.API.Http.StatusCode) StatusCode : Prirodor.API.Http.StatusCode.Undefined;
            }

            set
            {
                // The enum is stored through its number, so StatusCode is the only backing state.
                // Setting Unknown stores Unknown's own number, and the original code is lost.
                StatusCode = (int)value;
            }
        }

        /// <summary>
        /// Gets or sets the status code.
        /// </summary>
        /// <value>
        /// The status code.
        /// </value>
        [XmlElement("status-code")]
        [Display(Name = nameof(CommonResources.SiteStatusCode_StatusCode), ResourceType = typeof(CommonResources))]
        [ExportProperty]
        public int StatusCode
        {
            // This is the only part that is serialized, as a status-code element.
            // StatusDescription and StatusDescriptionName are worked out from it again on every
            // read.
            get { return statusCode; }
            set { statusCode = value; }
        }

        /// <summary>
        /// Gets the name of the status description.
        /// </summary>
        /// <value>
        /// The name of the status description.
        /// </value>
        [XmlIgnore]
        public String StatusDescriptionName
        {
            get
            {
                // Undefined codes are reported as Unknown, so they show Unknown's display name,
                // not their number.
                return EnumHelper.GetDisplayName(this.StatusDescription);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SiteStatusCode"/> class.
        /// </summary>
        public SiteStatusCode()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SiteStatusCode"/> class.
        /// </summary>
        /// <param name="code">The code.</param>
        public SiteStatusCode(StatusCode code)
        {
            // The code is stored only as its numeric value.
            this.StatusDescription = code;
        }

        /// <summary>
        /// Compares if the item matches the description and level.
        /// </summary>
        /// <param name="item">The item describing status code and header status.</param>
        /// <returns>True if the specified item matches this StatusCodeItem.</returns>
        public Boolean Matches(SitePage item)
        {
            // The comparison uses the mapped descriptions, not the raw numbers, so two different
            // undefined codes both count as Unknown and match each other. The item must not be
            // null.
            return this.StatusDescription == item.StatusDescription;
        }
    }
}

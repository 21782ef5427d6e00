namespace Prirodor.Libraries.Http
{
    using System;
    using Prirodor.API.Export;
    using Prirodor.API.Http;
    using Prirodor.Libraries.Analysis;
    using Common.Res;
    using System.ComponentModel.DataAnnotations;
    using System.Xml.Serialization;

    /// <summary>
    /// Describes a page header on a website.
    /// </summary>
    public class PageHeader : PageItem, IPageHeader, IHeader
    {
        #region Members

        /// <summary>
        /// Stores the key.
        /// </summary>
        private string key;

        #endregion

        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        /// <value>
        /// The key.
        /// </value>
        [ExportProperty]
        [Display(Name = nameof(CommonResources.PageHeader_Key), ResourceType = typeof(CommonResources))]
        [XmlAttribute("key")]
        public String Key
        {
            // The key is stored exactly as given: no case folding, trimming or duplicate check.
            // Two headers with the same name become two separate records.
            get { return this.key; }
            set { this.key = value; }
        }

        /// <summary>
        /// Stores the value.
        /// </summary>
        private String value;

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        [Display(Name = nameof(CommonResources.PageHeader_Value), ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlAttribute("value")]
        public String Value
        {
            get { return this.value; }
            // "this.value" is the field; the bare value is the setter parameter. Dropping "this."
            // would leave the field unset.
            set { this.value = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PageHeader"/> class.
        /// </summary>
        public PageHeader()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PageHeader"/> class.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public PageHeader(string key, string value)
        {
            // Both arguments are accepted as they are, including null.
            this.Key = key;
            this.Value = value;
        }
    }
}

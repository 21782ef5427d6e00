using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using Prirodor.API.Export;

namespace Prirodor.API.SEO
{
	/// <summary>
	/// Represents the result element of processing of page in <see cref="SeoTipPlugin"/>.
	/// </summary>
	/// <seealso cref="INotifyPropertyChanged" />
	public class SeoTipResult : INotifyPropertyChanged, IExportable
	{
		#region Public properties

        /// <summary>
        /// Gets the SEO tip message.
        /// </summary>
        [XmlElement("message")]
        [Display(Name = "SeoTipResult_Message", ResourceType = typeof(ApiResources))]
        [ExportProperty]
        public string Message { get; set; }

        /// <summary>
        /// Gets the category of SEO tip.
        /// </summary>
        [XmlAttribute("category")]
        [Display(Name = "SeoTipResult_Category", ResourceType = typeof(ApiResources))]
        [ExportProperty]
        public SeoTipCategory Category { get; set; }

        /// <summary>
        /// Gets the display name of <see cref="Category"/>.
        /// </summary>
        [XmlIgnore]
        public string CategoryName => Helper.GetEnumDisplayName(this.Category);

        /// <summary>
        /// Gets the SEO tip details message.
        /// </summary>
        [XmlText]
        [Display(Name = "SeoTipResult_Details", ResourceType = typeof(ApiResources))]
        [ExportProperty(Identifier = "details")]
        public string Details { get; set; }

        /// <summary>
        /// Gets the element (e.g. meta tag contents) of SEO tip source element.
        /// </summary>
        [XmlElement("source")]
        [Display(Name = "SeoTipResult_Source", ResourceType = typeof(ApiResources))]
        [ExportProperty]
        public string Source { get; set; }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SeoTipResult" /> class.
        /// </summary>
        public SeoTipResult()
        {
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="SeoTipResult"/> class.
		/// </summary>
		/// <param name="category">The category of SEO tip.</param>
		/// <param name="message">The SEO tip message.</param>
		/// <param name="details">(Optional) The SEO tip details.</param>
		public SeoTipResult(SeoTipCategory category, string message, string source = null, string details = null)
		{
            // The null check comes first so that null gets ArgumentNullException and only empty or
            // whitespace text gets ArgumentException.
            if (null == message)
            {
                throw new ArgumentNullException(nameof(message));
            }

            // Whitespace-only text such as "  " is rejected too, so every tip built with this
            // constructor has visible message text.
            if (string.IsNullOrWhiteSpace(message))
            {
                throw new ArgumentException("Message is empty or whitespace.", nameof(message));
            }

            // Source and Details may stay null; only the message is required.
            this.Category = category;
			this.Message = message;
            this.Source = source;
			this.Details = details;
		}

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}

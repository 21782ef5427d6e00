/*
 * Pairs one page area with its HTML content as a serializable, exportable page item. In XML the
 * area becomes an "area" child element and the content becomes the element's own text. On export,
 * the area goes through a localizing enum converter and the content through an HTML-decoding
 * converter under the identifier "content".
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Prirodor.API;
using Prirodor.API.Export;
using Prirodor.API.SEO;
using Prirodor.Libraries.Analysis;
using Common.WPF.Converters;
using Common.Res;

namespace Prirodor.Libraries.SEO
{
    /// <summary>
    /// Content of a page area.
    /// </summary>
    public class PageAreaContent : PageItem, IPageAreaContent, IExportable
    {
        #region Private fields

        private PageArea _area;

        private string _content;

        #endregion

        #region Properties

        /// <summary>
        /// The page area.
        /// </summary>
        [Display(Name = nameof(CommonResources.PageAreaContent_Area), ResourceType = typeof(CommonResources))]
        [ExportProperty(typeof(EnumLocalizationConverter))]
        [XmlElement("area")]
        public PageArea Area
        {
            get
            {
                return _area;
            }
            set
            {
                _area = value;
            }
        }

        /// <summary>
        /// HTML content.
        /// </summary>
        [ExportProperty(typeof(HtmlDecodeConverter), Identifier="content")]
        [Display(Name = nameof(CommonResources.PageAreaContent_Content), ResourceType = typeof(CommonResources))]
        [XmlText]
        public string Content
        {
            get
            {
                return _content;
            }
            set
            {
                _content = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public PageAreaContent()
        {
        }

        /// <summary>
        /// Constructor with parameters.
        /// </summary>
        /// <param name="area">Area of the page.</param>
        /// <param name="content">Content of the area.</param>
        public PageAreaContent(PageArea area, string content)
        {
            // Both values are stored through the property setters without any checks, so a null or
            // empty content is accepted as given.
            Area = area;
            Content = content;
        }

        #endregion

        public override string ToString()
        {
            // Returns the raw HTML content unchanged, so this is null when no content has been
            // set.
            return Content;
        }
    }
}

using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Prirodor.API.SEO
{
    /// <summary>
    /// Page areas
    /// </summary>
    public enum PageArea
    {
        /// <summary>
        /// No area
        /// </summary>
        [XmlEnumValue(0)]
        None,

        /// <summary>
        /// title
        /// </summary>
        [Display(Name = "PageArea_Title", ResourceType = typeof(ApiResources))]
        [Description("<title>")]
        [XmlEnumValue(1)]
        Title,

        /// <summary>
        /// meta description
        /// </summary>
        [Display(Name = "PageArea_MetaDescription", ResourceType = typeof(ApiResources))]
        [Description("<meta name=\"description\">")]
        [XmlEnumValue(2)]
        MetaDescription,

        /// <summary>
        /// heading 1
        /// </summary>
        [Display(Name = "PageArea_Heading1", ResourceType = typeof(ApiResources))]
        [Description("<h1>")]
        [XmlEnumValue(3)]
        Heading1,

        /// <summary>
        /// heading 2
        /// </summary>
        [Display(Name = "PageArea_Heading2", ResourceType = typeof(ApiResources))]
        [Description("<h2>")]
        [XmlEnumValue(4)]
        Heading2,

        /// <summary>
        /// heading 3
        /// </summary>
        [Display(Name = "PageArea_Heading3", ResourceType = typeof(ApiResources))]
        [Description("<h3>")]
        [XmlEnumValue(5)]
        Heading3
    }
}

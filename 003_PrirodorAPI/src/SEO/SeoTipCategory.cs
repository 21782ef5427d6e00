using System.ComponentModel.DataAnnotations;

namespace Prirodor.API.SEO
{
    /// <summary>
    /// SEO tip category
    /// </summary>
    public enum SeoTipCategory
    {
        /// <summary>
        /// Error
        /// </summary>
        [Display(Name = "SeoTipCategory_Error", ResourceType = typeof(ApiResources))]
        [XmlEnumValue(0)]
        Error,

        /// <summary>
        /// Warning
        /// </summary>
        [Display(Name = "SeoTipCategory_Warning", ResourceType = typeof(ApiResources))]
        [XmlEnumValue(1)]
        Warning,

        /// <summary>
        /// Suggestion
        /// </summary>
        [Display(Name = "SeoTipCategory_Tip", ResourceType = typeof(ApiResources))]
        [XmlEnumValue(2)]
        Tip
    }
}

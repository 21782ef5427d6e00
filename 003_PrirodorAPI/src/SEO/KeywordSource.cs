using System.ComponentModel.DataAnnotations;

namespace Prirodor.API.SEO
{
    /// <summary>
    /// Keyword source
    /// </summary>
    public enum KeywordSource
    {
        /// <summary>
        /// HTML source
        /// </summary>
        [Display(Name = "KeywordSource_Source", ResourceType = typeof(ApiResources))]
        [XmlEnumValue(0)]
        Source,

        /// <summary>
        /// Url
        /// </summary>

        [Display(Name = "KeywordSource_Url", ResourceType = typeof(ApiResources))]
        [XmlEnumValue(1)]
        Url
    }
}

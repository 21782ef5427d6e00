using System.ComponentModel.DataAnnotations;
using Common.Res;

namespace Prirodor.Libraries.Web.Minification
{
    /// <summary>
    /// Code language types for minifying (HTML, JavaScript, CSS)
    /// </summary>
    public enum CodeMinifyLanguage
    {
        /// <summary>
        /// Unknown
        /// </summary>
        [Display(Name = "CodeMinifyLanguage_Unknown", ResourceType = typeof(CommonResources))]
        Unknown = 0,

        /// <summary>
        /// HTML
        /// </summary>
        [Display(Name = "CodeMinifyLanguage_Html", ResourceType = typeof(CommonResources))]
        Html = 1,

        /// <summary>
        /// JavaScript
        /// </summary>
        [Display(Name = "CodeMinifyLanguage_JavaScript", ResourceType = typeof(CommonResources))]
        JavaScript = 2,

        /// <summary>
        /// CSS
        /// </summary>
        [Display(Name = "CodeMinifyLanguage_Css", ResourceType = typeof(CommonResources))]
        Css = 3
    }
}

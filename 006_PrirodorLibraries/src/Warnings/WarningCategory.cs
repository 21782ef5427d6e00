/*
 * Lists the categories that warnings are grouped under, each with a localized display name.
 */
using System.ComponentModel.DataAnnotations;
using CR = Common.Res;

namespace Prirodor.Libraries.Warnings
{
    /// <summary>
    /// Numbering starts at 1, so General is 1 and each later member counts up to Content at 6. The
    /// enum's default value of 0 therefore matches no member, and an unset field holds a value
    /// outside the list.
    /// </summary>
    public enum WarningCategory
    {
        /// <summary>
        /// General
        /// </summary>
        [Display(ResourceType = typeof(CR.CommonResources), Name = "WarningCategory_General")]
        General = 1,
        /// <summary>
        /// Website-related
        /// </summary>
        [Display(ResourceType = typeof(CR.CommonResources), Name = "WarningCategory_Website")]
        Website,
        /// <summary>
        /// HTTP-related
        /// </summary>
        [Display(ResourceType = typeof(CR.CommonResources), Name = "WarningCategory_Http")]
        Http,
        /// <summary>
        /// Performance-related
        /// </summary>
        [Display(ResourceType = typeof(CR.CommonResources), Name = "WarningCategory_Performance")]
        Performance,
        /// <summary>
        /// HTML-related
        /// </summary>
        [Display(ResourceType = typeof(CR.CommonResources), Name = "WarningCategory_Html")]
        Html,
        /// <summary>
        /// Content-related
        /// </summary>
        [Display(ResourceType = typeof(CR.CommonResources), Name = "WarningCategory_Content")]
        Content
    }
}

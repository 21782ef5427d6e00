/*
 * Lists the sections of the application options, each with a display name looked up in
 * CommonResources through the property named in its Display attribute.
 */
using System.ComponentModel.DataAnnotations;
using Common.Res;

namespace Prirodor.Base.Options {
    public enum AppOptionsPart {
        /// <summary>
        /// Values follow declaration order, from General as 0 to Miscellaneous as 6, so inserting a
        /// member renumbers every member after it.
        /// </summary>
        [Display(Name = nameof(CommonResources.AppOptionsPart_General), ResourceType = typeof(CommonResources))]
        General,
        [Display(Name = nameof(CommonResources.AppOptionsPart_Analysis), ResourceType = typeof(CommonResources))]
        Analysis,
        [Display(Name = nameof(CommonResources.AppOptionsPart_Export), ResourceType = typeof(CommonResources))]
        Export,
        [Display(Name = nameof(CommonResources.AppOptionsPart_Connection), ResourceType = typeof(CommonResources))]
        Connection,
        [Display(Name = nameof(CommonResources.AppOptionsPart_History), ResourceType = typeof(CommonResources))]
        History,
        [Display(Name = nameof(CommonResources.AppOptionsPart_Optimization), ResourceType = typeof(CommonResources))]
        Optimization,
        [Display(Name = nameof(CommonResources.AppOptionsPart_Miscellaneous), ResourceType = typeof(CommonResources))]
        Miscellaneous
    }
}

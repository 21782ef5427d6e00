/*
 * Ways a text filter matches a value; implicit values run from Contains = 0 to EndsWith = 3, so
 * Contains is the default, and Display names are CommonResources keys.
 */
using System.ComponentModel.DataAnnotations;
using Common.Res;

namespace Prirodor.Base.DataFilters
{
    public enum TextFilterMode
    {
        [Display(Name = "TextFilterMode_Contains", ResourceType = typeof(CommonResources))]
        Contains,

        [Display(Name = "TextFilterMode_Equals", ResourceType = typeof(CommonResources))]
        Equals,

        [Display(Name = "TextFilterMode_StartsWith", ResourceType = typeof(CommonResources))]
        StartsWith,

        [Display(Name = "TextFilterMode_EndsWith", ResourceType = typeof(CommonResources))]
        EndsWith
    }
}

/*
 * License states with implicit values Trial = 0, Free = 1 and Premium = 2, so Trial is the default
 * and reordering changes the numbers.
 */
using System.ComponentModel.DataAnnotations;
using Common.Res;

namespace Prirodor.Base.Licensing
{
    public enum LicenseStatus
    {
        [Display(Name = "LicenseStatus_Trial", ResourceType = typeof(CommonResources))]
        Trial,

        [Display(Name = "LicenseStatus_Free", ResourceType = typeof(CommonResources))]
        Free,

        [Display(Name = "LicenseStatus_Premium", ResourceType = typeof(CommonResources))]
        Premium
    }
}

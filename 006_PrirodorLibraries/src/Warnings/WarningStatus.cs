using System;
using System.ComponentModel.DataAnnotations;
using Common.Res;

namespace Prirodor.Libraries.Warnings
{
    /// <summary>
    /// Status of a web warning
    /// </summary>
    [Flags]
    public enum WarningStatus
    {
        /// <summary>
        /// Active
        /// </summary>
        None = 0,

        /// <summary>
        /// Partly disabled
        /// </summary>
        [Display(Name = "WarningStatus_PartlyDisabled", ResourceType = typeof(CommonResources))]
        PartlyDisabled = 1,

        /// <summary>
        /// Completly disabled
        /// </summary>
        [Display(Name = "WarningStatus_Disabled", ResourceType = typeof(CommonResources))]
        Disabled = 2
    }
}

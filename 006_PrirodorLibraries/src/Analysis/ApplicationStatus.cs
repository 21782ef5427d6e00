using System.ComponentModel.DataAnnotations;
using Common.Res;

namespace Prirodor.Libraries.Analysis
{
    /// <summary>
    /// The state an application log entry records.
    /// </summary>
    public enum ApplicationStatus
    {
        [Display(Name = nameof(CommonResources.ApplicationStatus_Idle), ResourceType = typeof(CommonResources))]
        Idle,
        [Display(Name = nameof(CommonResources.ApplicationStatus_Starting), ResourceType = typeof(CommonResources))]
        Starting,
        [Display(Name = nameof(CommonResources.ApplicationStatus_Running), ResourceType = typeof(CommonResources))]
        Running,
        [Display(Name = nameof(CommonResources.ApplicationStatus_Finishing), ResourceType = typeof(CommonResources))]
        Finished
    }
}

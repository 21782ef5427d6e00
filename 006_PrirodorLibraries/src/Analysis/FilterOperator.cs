using System.ComponentModel.DataAnnotations;
using Common.Res;

namespace Prirodor.Libraries.Analysis
{
    /// <summary>
    /// How the chosen data filters combine.
    /// </summary>
    public enum FilterOperator
    {
        [Display(Name = nameof(CommonResources.FilterOperator_And), ResourceType = typeof(CommonResources))]
        And,
        [Display(Name = nameof(CommonResources.FilterOperator_Or), ResourceType = typeof(CommonResources))]
        Or
    }
}

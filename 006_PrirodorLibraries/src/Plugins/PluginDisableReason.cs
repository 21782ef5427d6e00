/*
 * Lists why a plugin can be disabled: an empty name, an invalid id, or incompatibility, each with
 * a localized display name.
 */
using System.ComponentModel.DataAnnotations;
using CR = Common.Res;

namespace Prirodor.Libraries.Plugins
{
    public enum PluginDisableReason
    {
        [Display(ResourceType = typeof(CR.CommonResources), Name = "PluginDisableReason_EmptyName")]
        EmptyName,
        [Display(ResourceType = typeof(CR.CommonResources), Name = "PluginDisableReason_InvalidId")]
        InvalidId,
        [Display(ResourceType = typeof(CR.CommonResources), Name = "PluginDisableReason_NotCompatible")]
        NotCompatible
    }
}

using System.ComponentModel.DataAnnotations;
using System.Windows.Controls;
using System.ComponentModel.Composition;
using Common;
using Common.Res;
using DevComponents.WpfRibbon;
using Prirodor.API;

namespace Prirodor.Extensions.LinksChecker
{
    /// <summary>
    /// Checker data option enumerator
    /// </summary>
    public enum CheckerDataOption
    {
        /// <summary>
        /// All data option
        /// </summary>
        [Display(Name = "CheckerDataOption_All", ResourceType = typeof(CommonResources))]
        All,

        /// <summary>
        /// Failed data option
        /// </summary>
        [Display(Name = "CheckerDataOption_Failed", ResourceType = typeof(CommonResources))]
        Failed
    }
}

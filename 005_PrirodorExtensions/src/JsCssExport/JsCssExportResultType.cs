using System.ComponentModel.DataAnnotations;
using System.Windows.Controls;
using System.ComponentModel.Composition;
using Common;
using Common.Res;
using DevComponents.WpfRibbon;
using Prirodor.API;

namespace Prirodor.Extensions.JsCssExport
{
    /// <summary>
    /// Javascript and CSS export result types enumerator
    /// </summary>
    public enum JsCssExportResultType
    {
        /// <summary>
        /// Javascript result type
        /// </summary>
        [Display(Name = "JsCssExportResultType_Js", ResourceType = typeof(CommonResources))]
        Js = 0,

        /// <summary>
        /// CSS result type
        /// </summary>
        [Display(Name = "JsCssExportResultType_Css", ResourceType = typeof(CommonResources))]
        Css = 1
    }
}

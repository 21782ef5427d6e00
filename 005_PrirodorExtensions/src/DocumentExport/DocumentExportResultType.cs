using System.ComponentModel.DataAnnotations;
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Common;
using Common.Res;
using DevComponents.WpfRibbon;
using Prirodor.API;

namespace Prirodor.Extensions.DocumentExport
{
    /// <summary>
    /// Document export result types enumerator
    /// </summary>
    public enum DocumentExportResultType
    {
        /// <summary>
        /// Pdf result type
        /// </summary>
        [Display(Name = "DocumentExportResultType_Pdf", ResourceType = typeof(CommonResources))]
        Pdf,

        /// <summary>
        /// Word document result type
        /// </summary>
        [Display(Name = "DocumentExportResultType_Word", ResourceType = typeof(CommonResources))]
        Word,

        /// <summary>
        /// Excel data result type
        /// </summary>
        [Display(Name = "DocumentExportResultType_Excel", ResourceType = typeof(CommonResources))]
        Excel
    }
}

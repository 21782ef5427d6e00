using System.ComponentModel.DataAnnotations;
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Common.Res;
using Common;
using DevComponents.WpfRibbon;
using Prirodor.API;

namespace Prirodor.Extensions.MediaExport
{
    /// <summary>
    /// Media export result types enumerator
    /// </summary>
    public enum MediaExportResultType
    {
        /// <summary>
        /// Image result type
        /// </summary>
        [Display(Name = "MediaExportResultType_Image", ResourceType = typeof(CommonResources))]
        Image,

        /// <summary>
        /// Video result type
        /// </summary>
        [Display(Name = "MediaExportResultType_Video", ResourceType = typeof(CommonResources))]
        Video,

        /// <summary>
        /// Audio result type
        /// </summary>
        [Display(Name = "MediaExportResultType_Audio", ResourceType = typeof(CommonResources))]
        Audio
    }
}

/*
 * Action after an export: do nothing, open the file, or open the file explorer. Explicit values 0
 * to 2 match each XmlEnumValue, and DoNothing is the default.
 */
using System.ComponentModel.DataAnnotations;
using Prirodor.API;
using Common.Res;

namespace Prirodor.Base.Export
{
    public enum AfterExportOption
    {
        [XmlEnumValue(0)]
        [Display(Name = "AfterExportOption_DoNothing", ResourceType = typeof(CommonResources))]
        DoNothing = 0,

        [XmlEnumValue(1)]
        [Display(Name = "AfterExportOption_OpenFile", ResourceType = typeof(CommonResources))]
        OpenFile = 1,

        [XmlEnumValue(2)]
        [Display(Name = "AfterExportOption_OpenFileExplorer", ResourceType = typeof(CommonResources))]
        OpenFileExplorer = 2,
    }
}

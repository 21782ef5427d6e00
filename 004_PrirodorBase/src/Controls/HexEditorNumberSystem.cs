/*
 * Picks decimal or hexadecimal display in the hex editor; the Description letters D and X match
 * the .NET standard numeric format specifiers, and the values 0 and 1 are repeated in
 * XmlEnumValue.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Prirodor.API;
using Common.Res;

namespace Prirodor.Base.Controls
{
    public enum HexEditorNumberSystem
    {
        [XmlEnumValue(0)]
        [Description("D")]
        [Display(Name = "HexEditorNumberSystem_Decimal", ResourceType = typeof(CommonResources))]
        Decimal = 0,

        [XmlEnumValue(1)]
        [Description("X")]
        [Display(Name = "HexEditorNumberSystem_Hexadecimal", ResourceType = typeof(CommonResources))]
        Hexadecimal = 1,
    }
}

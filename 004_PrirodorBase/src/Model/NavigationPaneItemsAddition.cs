/*
 * Where new navigation pane items go, Top = 0 or Bottom = 1, each repeated in XmlEnumValue.
 */
using System.ComponentModel.DataAnnotations;
using Prirodor.API;
using Common.Res;

namespace Prirodor.Base.Model
{
    public enum NavigationPaneItemsAddition
    {
        [XmlEnumValue(0)]
        [Display(Name = "NavigationPaneItemsAddition_Top", ResourceType = typeof(CommonResources))]
        Top = 0,
        [XmlEnumValue(1)]
        [Display(Name = "NavigationPaneItemsAddition_Bottom", ResourceType = typeof(CommonResources))]
        Bottom = 1
    }
}

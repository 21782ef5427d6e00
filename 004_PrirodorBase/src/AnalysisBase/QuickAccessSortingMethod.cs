/*
 * Two sort orders for quick-access lists, alphabetical or by item count. Each has a localized
 * display name and an XmlEnumValue equal to its position.
 */
using System.ComponentModel.DataAnnotations;
using Prirodor.API;
using Common.Res;

namespace Prirodor.Base.AnalysisBase
{
    public enum QuickAccessSortingMethod
    {
        [Display(ResourceType = typeof(CommonResources), Name = "QuickAccessSortingMethod_Alphabetically"), XmlEnumValue(0)]
        Alphabetically,
        [Display(ResourceType = typeof(CommonResources), Name = "QuickAccessSortingMethod_ByItemsCount"), XmlEnumValue(1)]
        ByItemsCount
    }
}

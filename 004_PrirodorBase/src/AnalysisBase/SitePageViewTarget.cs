/*
 * Four targets for viewing a page: source, DOM, hex or browser. Each member carries two labels, a
 * fixed English Description from ConstResources and a localized Display name looked up in
 * CommonResources. Each also has an explicit XmlEnumValue from 0 to 3 that matches its position.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Prirodor.API;
using Prirodor.Base.App;
using Common.Res;

namespace Prirodor.Base.AnalysisBase
{
    public enum SitePageViewTarget
    {
        [Description(ConstResources.SitePageViewTarget_Source)]
        [Display(ResourceType = typeof(CommonResources), Name = "SitePageViewTarget_Source"), XmlEnumValue(0)]
        Source,
        [Description(ConstResources.SitePageViewTarget_Dom)]
        [Display(ResourceType = typeof(CommonResources), Name = "SitePageViewTarget_Dom"), XmlEnumValue(1)]
        Dom,
        [Description(ConstResources.SitePageViewTarget_Hex)]
        [Display(ResourceType = typeof(CommonResources), Name = "SitePageViewTarget_Hex"), XmlEnumValue(2)]
        Hex,
        [Description(ConstResources.SitePageViewTarget_Browser)]
        [Display(ResourceType = typeof(CommonResources), Name = "SitePageViewTarget_Browser"), XmlEnumValue(3)]
        Browser
    }
}

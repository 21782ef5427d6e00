/*
 * Four ways to supply URLs to an analysis: XML sitemap, auto-crawler, text file or manual input.
 * Each member carries an English Description from ConstResources, a localized Display name and an
 * XmlEnumValue from 0 to 3.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Prirodor.API;
using Prirodor.Base.App;
using Common.Res;

namespace Prirodor.Base.AnalysisBase
{
    /// <summary>
    /// The Description constants use the InputUrlType_ prefix, while the Display keys use
    /// UrlSourceType_.
    /// </summary>
    public enum UrlSourceType
    {
        // SITEMAP
        [Description(ConstResources.InputUrlType_Sitemap)]
        [Display(ResourceType = typeof(CommonResources), Name = "UrlSourceType_Sitemap"), XmlEnumValue(0)]
        Sitemap,
        [Description(ConstResources.InputUrlType_Crawler)]
        [Display(ResourceType = typeof(CommonResources), Name = "UrlSourceType_Crawler"), XmlEnumValue(1)]
        Crawler,
        [Description(ConstResources.InputUrlType_File)]
        [Display(ResourceType = typeof(CommonResources), Name = "UrlSourceType_File"), XmlEnumValue(2)]
        File,
        [Description(ConstResources.InputUrlType_Text)]
        [Display(ResourceType = typeof(CommonResources), Name = "UrlSourceType_Text"), XmlEnumValue(3)]
        Text
    }
}

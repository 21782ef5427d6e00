/*
 * Lists the summarized views of an analysis, 31 in all. Each has a display name under a
 * SummarizedView_ key in CommonResources and an XmlEnumValue from 0 to 30 that equals its
 * declaration position. Several names match DetailedView members, but the two enums number
 * independently: Errors is 2 here and 1 there, and Headers is 5 here and 7 there. An integer cast
 * from SummarizedView.Errors therefore yields DetailedView.Sitemap, so conversion between them has
 * to go by name.
 */
using System.ComponentModel.DataAnnotations;
using Prirodor.API;
using Prirodor.Base.App;
using Common.Res;

namespace Prirodor.Base.AnalysisBase
{
    /// <summary>
    /// The XmlEnumValue numbers and the implicit values agree only while members stay in order;
    /// moving a member keeps its XmlEnumValue but changes its integer value.
    /// </summary>
    public enum SummarizedView
    {
        /// <summary>
        /// Dashboard is 0, so it is the default value of any SummarizedView field.
        /// </summary>
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_Dashboard"), XmlEnumValue(0)]
        Dashboard,// DASHBOARD
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_StatusCodes"), XmlEnumValue(1)]
        StatusCodes,
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_Errors"), XmlEnumValue(2)]
        Errors,
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_Warnings"), XmlEnumValue(3)]
        Warnings,
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_ContentTypes"), XmlEnumValue(4)]
        ContentTypes,
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_Headers"), XmlEnumValue(5)]
        Headers,
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_Cookies"), XmlEnumValue(6)]
        Cookies,
        /// <summary>
        /// Some names here are plural where DetailedView uses the singular, for example
        /// Certificates against Certificate and Doctypes against Doctype, so matching the two enums
        /// by name has to allow for that.
        /// </summary>
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_Certificates"), XmlEnumValue(7)]
        Certificates,
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_LinksChecker"), XmlEnumValue(8)]
        LinksChecker,
        /// <summary>
        /// ContentSize and ContentSizeByPage are separate views with separate numbers, 9 and 10.
        /// </summary>
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_ContentSize"), XmlEnumValue(9)]
        ContentSize,
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_ContentSizeByPage"), XmlEnumValue(10)]
        ContentSizeByPage,
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_SkippedUrls"), XmlEnumValue(11)]
        SkippedUrls,
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_MetaTags"), XmlEnumValue(12)]
        MetaTags,
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_Headings"), XmlEnumValue(13)]
        Headings,
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_DataExtraction"), XmlEnumValue(14)]
        DataExtraction,
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_Doctypes"), XmlEnumValue(15)]
        Doctypes,
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_Links"), XmlEnumValue(16)]
        Links,
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_Spellcheck"), XmlEnumValue(17)]
        Spellcheck,
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_Emails"), XmlEnumValue(18)]
        Emails,
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_Images"), XmlEnumValue(19)]
        Images,
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_ResourceLinks"), XmlEnumValue(20)]
        ResourceLinks,
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_Scripts"), XmlEnumValue(21)]
        Scripts,
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_Styles"), XmlEnumValue(22)]
        Styles,
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_EmbeddedContent"), XmlEnumValue(23)]
        EmbeddedContent,
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_Forms"), XmlEnumValue(24)]
        Forms,
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_SeoTips"), XmlEnumValue(25)]
        SeoTips,
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_Keywords"), XmlEnumValue(26)]
        Keywords,
        /// <summary>
        /// DuplicateContent, DataUrls and Domains have no DetailedView member of the same name.
        /// </summary>
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_DuplicateContent"), XmlEnumValue(27)]
        DuplicateContent,
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_Dtd"), XmlEnumValue(28)]
        Dtd,
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_DataUrls"), XmlEnumValue(29)]
        DataUrls,
        /// <summary>
        /// Domains is last at 30; a member appended after it continues the pattern with
        /// XmlEnumValue(31).
        /// </summary>
        [Display(ResourceType = typeof(CommonResources), Name = "SummarizedView_Domains"), XmlEnumValue(30)]
        Domains
    }
}

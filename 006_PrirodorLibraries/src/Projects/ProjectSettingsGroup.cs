/*
 * Lists the groups that project settings fall into. Each member is persisted as an XML value equal
 * to its ordinal, and most members also have a localized display name.
 */
using Prirodor.API;
using System.ComponentModel.DataAnnotations;
using CR = Common.Res;

namespace Prirodor.Libraries.Projects
{
    public enum ProjectSettingsGroup
    {
        /// <summary>
        /// None has no Display attribute, and as the first member its XML value is 0.
        /// </summary>
        [XmlEnumValue((int)ProjectSettingsGroup.None)]
        None,
        /// <summary>
        /// Each XML value is the member's own ordinal, so inserting or reordering members changes
        /// the value of every member after that point, and stored values would then name different
        /// groups; new groups belong at the end.
        /// </summary>
        [XmlEnumValue((int)ProjectSettingsGroup.SEO)]
        [Display(ResourceType = typeof(CR.CommonResources), Name = "ProjectSettingsGroup_SEO")]
        SEO,
        [XmlEnumValue((int)ProjectSettingsGroup.Spellcheck)]
        [Display(ResourceType = typeof(CR.CommonResources), Name = "ProjectSettingsGroup_Spellcheck")]
        Spellcheck,
        [XmlEnumValue((int)ProjectSettingsGroup.DataExtraction)]
        [Display(ResourceType = typeof(CR.CommonResources), Name = "ProjectSettingsGroup_DataExtraction")]
        DataExtraction,
        [XmlEnumValue((int)ProjectSettingsGroup.Html)]
        [Display(ResourceType = typeof(CR.CommonResources), Name = "ProjectSettingsGroup_Html")]
        Html,
        /// <summary>
        /// LinksChecker is the sixth member, so its ordinal and XML value are both 5.
        /// </summary>
        [XmlEnumValue((int)ProjectSettingsGroup.LinksChecker)]
        [Display(ResourceType = typeof(CR.CommonResources), Name = "ProjectSettingsGroup_LinksChecker")]
        LinksChecker,
        [XmlEnumValue((int)ProjectSettingsGroup.UrlNormalization)]
        [Display(ResourceType = typeof(CR.CommonResources), Name = "ProjectSettingsGroup_UrlNormalization")]
        UrlNormalization,
        [XmlEnumValue((int)ProjectSettingsGroup.HttpHeaders)]
        [Display(ResourceType = typeof(CR.CommonResources), Name = "ProjectSettingsGroup_HttpHeaders")]
        HttpHeaders,
        [XmlEnumValue((int)ProjectSettingsGroup.Features)]
        [Display(ResourceType = typeof(CR.CommonResources), Name = "ProjectSettingsGroup_Features")]
        Features,
        [XmlEnumValue((int)ProjectSettingsGroup.Warnings)]
        [Display(ResourceType = typeof(CR.CommonResources), Name = "ProjectSettingsGroup_Warnings")]
        Warnings,
        [XmlEnumValue((int)ProjectSettingsGroup.ContentTypes)]
        [Display(ResourceType = typeof(CR.CommonResources), Name = "ProjectSettingsGroup_ContentTypes")]
        ContentTypes,
        [XmlEnumValue((int)ProjectSettingsGroup.AnalyzerSetup)]
        [Display(ResourceType = typeof(CR.CommonResources), Name = "ProjectSettingsGroup_AnalyzerSetup")]
        AnalyzerSetup,
        [XmlEnumValue((int)ProjectSettingsGroup.Advanced)]
        [Display(ResourceType = typeof(CR.CommonResources), Name = "ProjectSettingsGroup_Advanced")]
        Advanced,
        [XmlEnumValue((int)ProjectSettingsGroup.Plugins)]
        [Display(ResourceType = typeof(CR.CommonResources), Name = "ProjectSettingsGroup_Plugins")]
        Plugins,
        /// <summary>
        /// Like None, UrlSource has no Display attribute and so no localized name. As the last of
        /// fifteen members, its XML value is 14.
        /// </summary>
        [XmlEnumValue((int)ProjectSettingsGroup.UrlSource)]
        UrlSource
    }
}

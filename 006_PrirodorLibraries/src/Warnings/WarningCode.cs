using System;
using System.Linq;
using System.Text;
using System.ComponentModel.DataAnnotations;
using Common.Res;
using Prirodor.Base.Model;
using Prirodor.API;

namespace Prirodor.Libraries.Warnings
{
    /// <summary>
    /// Warning code
    /// </summary>
    public enum WarningCode
    {
        /// <summary>
        /// Plugin warning
        /// </summary>
        [Display(Name = "WarningCode_PluginWarning", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(BasicAnalysisWarningSetting))]
        [XmlEnumValue(10101)]
        [WarningCategory(WarningCategory.General, WarningSubcategory.General.Uncategorized)]
        PluginWarning = 10101,


        // general website

        /// <summary>
        /// Missing robots.txt
        /// </summary>
        [Display(Name = "WarningCode_MissingRobotsTxt", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.Medium)]
        [XmlEnumValue(20101)]
        [WarningCategory(WarningCategory.Website, WarningSubcategory.Website.RobotsTxt)]
        MissingRobotsTxt = 20101,

        /// <summary>
        /// Robots.txt parsing errors
        /// </summary>
        [Display(Name = "WarningCode_RobotsTxtParsingErrors", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.Medium)]
        [XmlEnumValue(20102)]
        [WarningCategory(WarningCategory.Website, WarningSubcategory.Website.RobotsTxt)]
        RobotsTxtParsingErrors = 20102,

        /// <summary>
        /// Missing or wrong sitemap.xml
        /// </summary>
        [Display(Name = "WarningCode_MissingSitemapXml", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.Medium)]
        [XmlEnumValue(20201)]
        [WarningCategory(WarningCategory.Website, WarningSubcategory.Website.SitemapXml)]
        MissingSitemapXml = 20201,

        /// <summary>
        /// Sitemap.xml is unrecognized
        /// </summary>
        [Display(Name = "WarningCode_CantParseSitemapXml", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.Medium)]
        [XmlEnumValue(20202)]
        [WarningCategory(WarningCategory.Website, WarningSubcategory.Website.SitemapXml)]
        CantParseSitemapXml = 20202,

        /// <summary>
        /// Sitemap.xsd validation result
        /// </summary>
        [Display(Name = "WarningCode_SitemapXsdValidationResult", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(20203)]
        [WarningCategory(WarningCategory.Website, WarningSubcategory.Website.SitemapXml)]
        SitemapXsdValidationResult = 20203,

        /// <summary>
        /// Url disallowed in robots.txt
        /// </summary>
        [Display(Name = "WarningCode_UrlDisallowedInRobotsTxt", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.Medium)]
        [XmlEnumValue(20301)]
        [WarningCategory(WarningCategory.Website, WarningSubcategory.Website.CrawlingRestrictions)]
        UrlDisallowedInRobotsTxt = 20301,

        /// <summary>
        /// Redirected url disallowed in robots.txt
        /// </summary>
        [Display(Name = "WarningCode_RedirectedUrlDisallowedInRobotsTxt", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.Medium)]
        [XmlEnumValue(20302)]
        [WarningCategory(WarningCategory.Website, WarningSubcategory.Website.CrawlingRestrictions)]
        RedirectedUrlDisallowedInRobotsTxt = 20302,

        /// <summary>
        /// Url disallowed in meta tags
        /// </summary>
        [Display(Name = "WarningCode_UrlDisallowedInMetaTags", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.Medium)]
        [XmlEnumValue(20303)]
        [WarningCategory(WarningCategory.Website, WarningSubcategory.Website.CrawlingRestrictions)]
        UrlDisallowedInMetaTags = 20303,

        /// <summary>
        /// Url disallowed in http headers
        /// </summary>
        [Display(Name = "WarningCode_UrlDisallowedInHttpHeaders", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.Medium)]
        [XmlEnumValue(20304)]
        [WarningCategory(WarningCategory.Website, WarningSubcategory.Website.CrawlingRestrictions)]
        UrlDisallowedInHttpHeaders = 20304,

        /// <summary>
        /// Domain expires after days
        /// </summary>
        [Display(Name = "WarningCode_DomainExpiresAfterDays", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(DaysLimitAnalysisWarningSetting), (int)AnalysisPriority.Medium, 60)]
        [XmlEnumValue(20401)]
        [WarningCategory(WarningCategory.Website, WarningSubcategory.Website.Domain)]
        DomainExpiresAfterDays = 20401,

        /// <summary>
        /// Hostname or ip address blacklisted
        /// </summary>
        [Display(Name = "WarningCode_HostnameOrIpAddressBlacklisted", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.High)]
        [XmlEnumValue(20402)]
        [WarningCategory(WarningCategory.Website, WarningSubcategory.Website.Domain)]
        HostnameOrIpAddressBlacklisted = 20402,

        /// <summary>
        /// Obsolete DNS record
        /// </summary>
        [Display(Name = "WarningCode_ObsoleteDnsRecordType", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.Medium)]
        [XmlEnumValue(20501)]
        [WarningCategory(WarningCategory.Website, WarningSubcategory.Website.Dns)]
        ObsoleteDnsRecordType = 20501,


        // http

        /// <summary>
        /// Url path contains unwanted characters
        /// </summary>
        [Display(Name = "WarningCode_UrlPathContainsUnsafeCharacters", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.High)]
        [XmlEnumValue(30101)]
        [WarningCategory(WarningCategory.Http, WarningSubcategory.Http.Url)]
        UrlPathContainsUnsafeCharacters = 30101,

        /// <summary>
        /// Url query contains unsafe characters
        /// </summary>
        [Display(Name = "WarningCode_UrlQueryContainsUnsafeCharacters", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.High)]
        [XmlEnumValue(30102)]
        [WarningCategory(WarningCategory.Http, WarningSubcategory.Http.Url)]
        UrlQueryContainsUnsafeCharacters = 30102,

        /// <summary>
        /// Certificate not valid
        /// </summary>
        [Display(Name = "WarningCode_CertificateNotValid", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.High)]
        [XmlEnumValue(30201)]
        [WarningCategory(WarningCategory.Http, WarningSubcategory.Http.Ssl)]
        CertificateNotValid = 30201,

        /// <summary>
        /// Certificate is self signed
        /// </summary>
        [Display(Name = "WarningCode_CertificateIsSelfSigned", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.Medium)]
        [XmlEnumValue(30202)]
        [WarningCategory(WarningCategory.Http, WarningSubcategory.Http.Ssl)]
        CertificateIsSelfSigned = 30202,

        /// <summary>
        /// Certificate has weak signature algorithm
        /// </summary>
        [Display(Name = "WarningCode_CertificateHasWeakSignatureAlgorithm", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.Medium)]
        [XmlEnumValue(30203)]
        [WarningCategory(WarningCategory.Http, WarningSubcategory.Http.Ssl)]
        CertificateHasWeakSignatureAlgorithm = 30203,

        /// <summary>
        /// Certificate expires before
        /// </summary>
        [Display(Name = "WarningCode_CertificateExpiresAfterDays", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(DaysLimitAnalysisWarningSetting), (int)AnalysisPriority.Medium, 30)]
        [XmlEnumValue(30204)]
        [WarningCategory(WarningCategory.Http, WarningSubcategory.Http.Ssl)]
        CertificateExpiresAfterDays = 30204,
        

        // performance

        /// <summary>
        /// Long loading time
        /// </summary>
        [Display(Name = "WarningCode_LongLoadingTime", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(TimeLimitAnalysisWarningSetting), (int)AnalysisPriority.Medium, 5000)]
        [XmlEnumValue(40101)]
        [WarningCategory(WarningCategory.Performance, WarningSubcategory.Performance.Load)]
        LongLoadingTime = 40101,

        /// <summary>
        /// Redirect from landing page
        /// </summary>
        [Display(Name = "WarningCode_RedirectFromLandingPage", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.Medium)]
        [XmlEnumValue(40102)]
        [WarningCategory(WarningCategory.Performance, WarningSubcategory.Performance.Load)]
        RedirectFromLandingPage = 40102,

        /// <summary>
        /// Duplicate page
        /// </summary>
        [Display(Name = "WarningCode_DuplicatePage", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.High)]
        [XmlEnumValue(40103)]
        [NotPublished]
        [WarningCategory(WarningCategory.Performance, WarningSubcategory.Performance.Load)]
        DuplicatePage = 40103,

        /// <summary>
        /// Duplicate resource
        /// </summary>
        [Display(Name = "WarningCode_DuplicateResource", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.High)]
        [XmlEnumValue(40104)]
        [NotPublished]
        [WarningCategory(WarningCategory.Performance, WarningSubcategory.Performance.Load)]
        DuplicateResource = 40104,

        /// <summary>
        /// Html code exceeds size limit
        /// </summary>
        [Display(Name = "WarningCode_HtmlCodeExceedsSizeLimit", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(SizeLimitAnalysisWarningSetting), (int)AnalysisPriority.Medium, 200 * 1000)]
        [XmlEnumValue(40201)]
        [WarningCategory(WarningCategory.Performance, WarningSubcategory.Performance.ContentSize)]
        HtmlCodeExceedsSizeLimit = 40201,

        /// <summary>
        /// Complete Html page with all resources exceeds size limit
        /// </summary>
        [Display(Name = "WarningCode_CompleteHtmlPageExceedsSizeLimit", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(SizeLimitAnalysisWarningSetting), (int)AnalysisPriority.Medium, 1000 * 1000)]
        [XmlEnumValue(40202)]
        [WarningCategory(WarningCategory.Performance, WarningSubcategory.Performance.ContentSize)]
        CompleteHtmlPageExceedsSizeLimit = 40202,

        /// <summary>
        /// Imported resources exceed size limit
        /// </summary>
        [Display(Name = "WarningCode_ImportedResourcesExceedSizeLimit", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(SizeLimitAnalysisWarningSetting), (int)AnalysisPriority.Medium, 800 * 1000)]
        [XmlEnumValue(40203)]
        [WarningCategory(WarningCategory.Performance, WarningSubcategory.Performance.ContentSize)]
        ImportedResourcesExceedSizeLimit = 40203,

        /// <summary>
        /// Imported resource exceeds size limit
        /// </summary>
        [Display(Name = "WarningCode_ImportedResourceLinkExceedsSizeLimit", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(SizeLimitAnalysisWarningSetting), (int)AnalysisPriority.Medium, 200 * 1000)]
        [XmlEnumValue(40204)]
        [WarningCategory(WarningCategory.Performance, WarningSubcategory.Performance.ContentSize)]
        ImportedResourceLinkExceedsSizeLimit = 40204,

        /// <summary>
        /// Imported resources on on page exceed size limit
        /// </summary>
        [Display(Name = "WarningCode_ImportedResourceLinksOnPageExceedSizeLimit", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(SizeLimitAnalysisWarningSetting), (int)AnalysisPriority.Medium, 800 * 1000)]
        [XmlEnumValue(40205)]
        [WarningCategory(WarningCategory.Performance, WarningSubcategory.Performance.ContentSize)]
        ImportedResourceLinksOnPageExceedSizeLimit = 40205,

        /// <summary>
        /// Imported script exceeds size limit
        /// </summary>
        [Display(Name = "WarningCode_ImportedScriptExceedsSizeLimit", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(SizeLimitAnalysisWarningSetting), (int)AnalysisPriority.Medium, 200 * 1000)]
        [XmlEnumValue(40206)]
        [WarningCategory(WarningCategory.Performance, WarningSubcategory.Performance.ContentSize)]
        ImportedScriptExceedsSizeLimit = 40206,

        /// <summary>
        /// Imported scripts on on page exceed size limit
        /// </summary>
        [Display(Name = "WarningCode_ImportedScriptsOnPageExceedSizeLimit", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(SizeLimitAnalysisWarningSetting), (int)AnalysisPriority.Medium, 800 * 1000)]
        [XmlEnumValue(40207)]
        [WarningCategory(WarningCategory.Performance, WarningSubcategory.Performance.ContentSize)]
        ImportedScriptsOnPageExceedSizeLimit = 40207,

        /// <summary>
        /// Image exceeds size limit
        /// </summary>
        [Display(Name = "WarningCode_ImageExceedsSizeLimit", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(SizeLimitAnalysisWarningSetting), (int)AnalysisPriority.Medium, 200 * 1000)]
        [XmlEnumValue(40208)]
        [WarningCategory(WarningCategory.Performance, WarningSubcategory.Performance.ContentSize)]
        ImageExceedsSizeLimit = 40208,

        /// <summary>
        /// Images on page exceed size limit
        /// </summary>
        [Display(Name = "WarningCode_ImagesOnPageExceedSizeLimit", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(SizeLimitAnalysisWarningSetting), (int)AnalysisPriority.Medium, 800 * 1000)]
        [XmlEnumValue(40209)]
        [WarningCategory(WarningCategory.Performance, WarningSubcategory.Performance.ContentSize)]
        ImagesOnPageExceedSizeLimit = 40209,

        /// <summary>
        /// Data url exceed size limit
        /// </summary>
        [Display(Name = "WarningCode_DataUrlExceedsSizeLimit", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(SizeLimitAnalysisWarningSetting), (int)AnalysisPriority.Medium, 4 * 1024)]
        [XmlEnumValue(40210)]
        [WarningCategory(WarningCategory.Performance, WarningSubcategory.Performance.ContentSize)]
        DataUrlExceedsSizeLimit = 40210,

        /// <summary>
        /// Data url parse exception
        /// </summary>
        [Display(Name = "WarningCode_DataUrlParseException", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.Medium)]
        [XmlEnumValue(40211)]
        [WarningCategory(WarningCategory.Performance, WarningSubcategory.Performance.ContentSize)]
        DataUrlParseException = 40211,

        /// <summary>
        /// Image is not cacheable
        /// </summary>
        [Display(Name = "WarningCode_ImageNotCacheable", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.Medium)]
        [XmlEnumValue(40301)]
        [WarningCategory(WarningCategory.Performance, WarningSubcategory.Performance.Cache)]
        ImageNotCacheable = 40301,

        /// <summary>
        /// Resource link is not cacheable
        /// </summary>
        [Display(Name = "WarningCode_ResourceLinkNotCacheable", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.Medium)]
        [XmlEnumValue(40302)]
        [WarningCategory(WarningCategory.Performance, WarningSubcategory.Performance.Cache)]
        ResourceLinkNotCacheable = 40302,

        /// <summary>
        /// Script is not cacheable
        /// </summary>
        [Display(Name = "WarningCode_ScriptNotCacheable", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.Medium)]
        [XmlEnumValue(40303)]
        [WarningCategory(WarningCategory.Performance, WarningSubcategory.Performance.Cache)]
        ScriptNotCacheable = 40303,

        /// <summary>
        /// Embedded resource is not cacheable
        /// </summary>
        [Display(Name = "WarningCode_EmbeddedResourceNotCacheable", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.Medium)]
        [XmlEnumValue(40304)]
        [WarningCategory(WarningCategory.Performance, WarningSubcategory.Performance.Cache)]
        EmbeddedResourceNotCacheable = 40304,

        /// <summary>
        /// Image cache duration is below limit
        /// </summary>
        [Display(Name = "WarningCode_ImageCacheDurationIsBelowLimit", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(SecondsLimitAnalysisWarningSetting), (int)AnalysisPriority.Medium, 7 * 24 * 3600)]
        [XmlEnumValue(40305)]
        [WarningCategory(WarningCategory.Performance, WarningSubcategory.Performance.Cache)]
        ImageCacheDurationIsBelowLimit = 40305,

        /// <summary>
        /// Linked resource cache duration is below limit
        /// </summary>
        [Display(Name = "WarningCode_ResourceLinkCacheDurationIsBelowLimit", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(SecondsLimitAnalysisWarningSetting), (int)AnalysisPriority.Medium, 7 * 24 * 3600)]
        [XmlEnumValue(40306)]
        [WarningCategory(WarningCategory.Performance, WarningSubcategory.Performance.Cache)]
        ResourceLinkCacheDurationIsBelowLimit = 40306,

        /// <summary>
        /// Script cache duration is below limit
        /// </summary>
        [Display(Name = "WarningCode_ScriptCacheDurationIsBelowLimit", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(SecondsLimitAnalysisWarningSetting), (int)AnalysisPriority.Medium, 7 * 24 * 3600)]
        [XmlEnumValue(40307)]
        [WarningCategory(WarningCategory.Performance, WarningSubcategory.Performance.Cache)]
        ScriptCacheDurationIsBelowLimit = 40307,

        /// <summary>
        /// Embedded resource cache duration is below limit
        /// </summary>
        [Display(Name = "WarningCode_EmbeddedResourceCacheDurationIsBelowLimit", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(SecondsLimitAnalysisWarningSetting), (int)AnalysisPriority.Medium, 7 * 24 * 3600)]
        [XmlEnumValue(40308)]
        [WarningCategory(WarningCategory.Performance, WarningSubcategory.Performance.Cache)]
        EmbeddedResourceCacheDurationIsBelowLimit = 40308,

        /// <summary>
        /// Cacheable resource is missing ETag
        /// </summary>
        [Display(Name = "WarningCode_CacheableResourceMissingETag", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(SecondsLimitAnalysisWarningSetting), (int)AnalysisPriority.Medium, 7 * 24 * 3600)]
        [XmlEnumValue(40309)]
        [WarningCategory(WarningCategory.Performance, WarningSubcategory.Performance.Cache)]
        CacheableResourceMissingETag = 40309,

        /// <summary>
        /// Html is not minified
        /// </summary>
        [Display(Name = "WarningCode_HtmlNotMinified", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.Medium, false)]
        [XmlEnumValue(40401)]
        [WarningCategory(WarningCategory.Performance, WarningSubcategory.Performance.Minification)]
        HtmlNotMinified = 40401,

        /// <summary>
        /// Javascript is not minified
        /// </summary>
        [Display(Name = "WarningCode_JavaScriptNotMinified", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.Medium)]
        [XmlEnumValue(40402)]
        [WarningCategory(WarningCategory.Performance, WarningSubcategory.Performance.Minification)]
        JavaScriptNotMinified = 40402,

        /// <summary>
        /// Cascading style sheets are not minified
        /// </summary>
        [Display(Name = "WarningCode_StyleSheetNotMinified", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.Medium)]
        [XmlEnumValue(40403)]
        [WarningCategory(WarningCategory.Performance, WarningSubcategory.Performance.Minification)]
        StyleSheetNotMinified = 40403,


        // html

        /// <summary>
        /// Page missing favicon
        /// </summary>
        [Display(Name = "WarningCode_PageMissingFavicon", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50101)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.General)]
        PageMissingFavicon = 50101,

        /// <summary>
        /// Expected resource links not found
        /// </summary>
        [Display(Name = "WarningCode_ResourceLinksNotFound", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50102)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.General)]
        ResourceLinksNotFound = 50102,

        /// <summary>
        /// Parser open tag unexpectedly not found
        /// </summary>
        [Display(Name = "WarningCode_OpenTagNotFound", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.High)]
        [XmlEnumValue(50201)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.ParsingTags)]
        OpenTagNotFound = 50201,

        /// <summary>
        /// Parser close tag unexpectedly not found
        /// </summary>
        [Display(Name = "WarningCode_CloseTagNotFound", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.High)]
        [XmlEnumValue(50202)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.ParsingTags)]
        CloseTagNotFound = 50202,

        /// <summary>
        /// Unknown tag
        /// </summary>
        [Display(Name = "WarningCode_UnknownTag", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50203)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.ParsingTags)]
        UnknownTag = 50203,

        /// <summary>
        /// Tag cannot be inside parent
        /// </summary>
        [Display(Name = "WarningCode_TagCannotBeInsideParent", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50204)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.ParsingTags)]
        TagCannotBeInsideParent = 50204,

        /// <summary>
        /// Tag is empty
        /// </summary>
        [Display(Name = "WarningCode_TagIsEmpty", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50205)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.ParsingTags)]
        TagIsEmpty = 50205,

        /// <summary>
        /// Duplicate tag
        /// </summary>
        [Display(Name = "WarningCode_DuplicateTag", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50206)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.ParsingTags)]
        DuplicateTag = 50206,

        /// <summary>
        /// Unknown tag attribute
        /// </summary>
        [Display(Name = "WarningCode_UnknownAttribute", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50301)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.ParsingAttributes)]
        UnknownAttribute = 50301,

        /// <summary>
        /// Invalid tag attribute value
        /// </summary>
        [Display(Name = "WarningCode_InvalidAttributeValue", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50302)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.ParsingAttributes)]
        InvalidAttributeValue = 50302,

        /// <summary>
        /// Event attribute is missing value
        /// </summary>
        [Display(Name = "WarningCode_EmptyEventValue", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50303)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.ParsingAttributes)]
        EmptyEventValue = 50303,

        /// <summary>
        /// Duplicate tag attribute
        /// </summary>
        [Display(Name = "WarningCode_DuplicateAttribute", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50304)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.ParsingAttributes)]
        DuplicateAttribute = 50304,

        /// <summary>
        /// Duplicate id
        /// </summary>
        [Display(Name = "WarningCode_DuplicateId", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50305)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.ParsingAttributes)]
        DuplicateId = 50305,

        /// <summary>
        /// Empty id
        /// </summary>
        [Display(Name = "WarningCode_EmptyId", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50306)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.ParsingAttributes)]
        EmptyId = 50306,

        /// <summary>
        /// Declared and stream encoding don't match
        /// </summary>
        [Display(Name = "WarningCode_DeclaredAndStreamEncodingDontMatch", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50401)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.Encoding)]
        DeclaredAndStreamEncodingDontMatch = 50401,

        /// <summary>
        /// Start tag sign not encoded
        /// </summary>
        [Display(Name = "WarningCode_StartTagSignNotEncoded", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50402)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.Encoding)]
        StartTagSignNotEncoded = 50402,

        /// <summary>
        /// End tag sign not encoded
        /// </summary>
        [Display(Name = "WarningCode_EndTagSignNotEncoded", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50403)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.Encoding)]
        EndTagSignNotEncoded = 50403,

        /// <summary>
        /// Ampersand not encoded
        /// </summary>
        [Display(Name = "WarningCode_AmpersandNotEncoded", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50404)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.Encoding)]
        AmpersandNotEncoded = 50404,

        /// <summary>
        /// File upload form has incorrect encoding
        /// </summary>
        [Display(Name = "WarningCode_FileUploadFormHasIncorrectEncoding", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.High)]
        [XmlEnumValue(50501)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.Forms)]
        FileUploadFormHasIncorrectEncoding = 50501,

        /// <summary>
        /// Form has no inputs
        /// </summary>
        [Display(Name = "WarningCode_FormHasNoInputs", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50502)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.Forms)]
        FormHasNoInputs = 50502,

        /// <summary>
        /// Secured (https) page contains unsecured resources
        /// </summary>
        [Display(Name = "WarningCode_SecuredPageContainsUnsecuredResources", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.Medium)]
        [XmlEnumValue(50601)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.Security)]
        SecuredPageContainsUnsecuredResources = 50601,

        /// <summary>
        /// Page contains embedded Flash animation
        /// </summary>
        [Display(Name = "WarningCode_PageContainsFlash", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50602)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.Security)]
        PageContainsFlash = 50602,

        /// <summary>
        /// Page contains unencrypted e-mail address
        /// </summary>
        [Display(Name = "WarningCode_PageContainsUnencryptedEmailAddress", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50603)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.Security)]
        PageContainsUnencryptedEmailAddress = 50603,

        /// <summary>
        /// Image tag is missing alt attribute
        /// </summary>
        [Display(Name = "WarningCode_ImageTagMissingAltAttribute", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50701)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.Seo)]
        ImageTagMissingAltAttribute = 50701,

        /// <summary>
        /// Page title is missing
        /// </summary>
        [Display(Name = "WarningCode_PageTitleMissing", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.High)]
        [XmlEnumValue(50702)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.Seo)]
        PageTitleMissing = 50702,

        /// <summary>
        /// Dtd validation warning
        /// </summary>
        [Display(Name = "WarningCode_DtdValidationWarning", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50801)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.Dtd)]
        DtdValidationWarning = 50801,

        /// <summary>
        /// Dtd validation error
        /// </summary>
        [Display(Name = "WarningCode_DtdValidationError", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50802)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.Dtd)]
        DtdValidationError = 50802,

        /// <summary>
        /// Dtd validation exception
        /// </summary>
        [Display(Name = "WarningCode_DtdValidationException", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50803)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.Dtd)]
        DtdValidationException = 50803,

        /// <summary>
        /// Cant validate dtd
        /// </summary>
        [Display(Name = "WarningCode_CantValidateDtd", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50804)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.Dtd)]
        CantValidateDtd = 50804,

        /// <summary>
        /// Tag is new in Html5
        /// </summary>
        [Display(Name = "WarningCode_TagIsNewInHtml5", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50901)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.SupportHtml5)]
        TagIsNewInHtml5 = 50901,

        /// <summary>
        /// Attribute is new in Html5
        /// </summary>
        [Display(Name = "WarningCode_AttributeIsNewInHtml5", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50902)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.SupportHtml5)]
        AttributeIsNewInHtml5 = 50902,

        /// <summary>
        /// Event is new in Html5
        /// </summary>
        [Display(Name = "WarningCode_EventIsNewInHtml5", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50903)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.SupportHtml5)]
        EventIsNewInHtml5 = 50903,

        /// <summary>
        /// Tag is not supported in Html5
        /// </summary>
        [Display(Name = "WarningCode_TagIsNotSupportedInHtml5", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50904)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.SupportHtml5)]
        TagIsNotSupportedInHtml5 = 50904,

        /// <summary>
        /// Attribute is not supported in Html5
        /// </summary>
        [Display(Name = "WarningCode_AttributeIsNotSupportedInHtml5", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50905)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.SupportHtml5)]
        AttributeIsNotSupportedInHtml5 = 50905,

        /// <summary>
        /// Event is not supported in Html5
        /// </summary>
        [Display(Name = "WarningCode_EventIsNotSupportedInHtml5", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(50906)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.SupportHtml5)]
        EventIsNotSupportedInHtml5 = 50906,

        /// <summary>
        /// Tag is not supported in all browsers
        /// </summary>
        [Display(Name = "WarningCode_TagIsNotSupportedInAllBrowsers", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.High)]
        [XmlEnumValue(51001)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.SupportBrowsers)]
        TagIsNotSupportedInAllBrowsers = 51001,

        /// <summary>
        /// Attribute is not supported in all browsers
        /// </summary>
        [Display(Name = "WarningCode_AttributeIsNotSupportedInAllBrowsers", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.High)]
        [XmlEnumValue(51002)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.SupportBrowsers)]
        AttributeIsNotSupportedInAllBrowsers = 51002,

        /// <summary>
        /// Event is not supported in all browsers
        /// </summary>
        [Display(Name = "WarningCode_EventIsNotSupportedInAllBrowsers", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.High)]
        [XmlEnumValue(51003)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.SupportBrowsers)]
        EventIsNotSupportedInAllBrowsers = 51003,

        /// <summary>
        /// Tag, attribute or event not supported in Google Chrome
        /// </summary>
        [Display(Name = "WarningCode_TagAttributeOrEventIsNotSupportedInGoogleChrome", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), false)]
        [XmlEnumValue(51004)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.SupportBrowsers)]
        TagAttributeOrEventIsNotSupportedInGoogleChrome = 51004,

        /// <summary>
        /// Tag, attribute or event not supported in Internet Explorer
        /// </summary>
        [Display(Name = "WarningCode_TagAttributeOrEventIsNotSupportedInInternetExplorer", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), false)]
        [XmlEnumValue(51005)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.SupportBrowsers)]
        TagAttributeOrEventIsNotSupportedInInternetExplorer = 51005,

        /// <summary>
        /// Tag, attribute or event not supported in Firefox 
        /// </summary>
        [Display(Name = "WarningCode_TagAttributeOrEventIsNotSupportedInFirefox", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), false)]
        [XmlEnumValue(51006)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.SupportBrowsers)]
        TagAttributeOrEventIsNotSupportedInFirefox = 51006,

        /// <summary>
        /// Tag, attribute or event not supported in Safari
        /// </summary>
        [Display(Name = "WarningCode_TagAttributeOrEventIsNotSupportedInSafari", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), false)]
        [XmlEnumValue(51007)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.SupportBrowsers)]
        TagAttributeOrEventIsNotSupportedInSafari = 51007,

        /// <summary>
        /// Tag, attribute or event not supported in Opera
        /// </summary>
        [Display(Name = "WarningCode_TagAttributeOrEventIsNotSupportedInOpera", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), false)]
        [XmlEnumValue(51008)]
        [WarningCategory(WarningCategory.Html, WarningSubcategory.Html.SupportBrowsers)]
        TagAttributeOrEventIsNotSupportedInOpera = 51008,

        /// <summary>
        /// Link check failed
        /// </summary>
        [Display(Name = "WarningCode_LinkCheckFailed", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.High)]
        [XmlEnumValue(60101)]
        [WarningCategory(WarningCategory.Content, WarningSubcategory.Content.Links)]
        LinkCheckFailed = 60101,

        /// <summary>
        /// Url has no internal backlinks
        /// </summary>
        [Display(Name = "WarningCode_UrlHasNoInternalBacklinks", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.Low)]
        [XmlEnumValue(60102)]
        [WarningCategory(WarningCategory.Content, WarningSubcategory.Content.Links)]
        UrlHasNoInternalBacklinks = 60102,

        /// <summary>
        /// Link content is empty
        /// </summary>
        [Display(Name = "WarningCode_LinkContentIsEmpty", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.Medium)]
        [XmlEnumValue(60103)]
        [WarningCategory(WarningCategory.Content, WarningSubcategory.Content.Links)]
        LinkContentIsEmpty = 60103,

        /// <summary>
        /// Missing doctype in html page
        /// </summary>
        [Display(Name = "WarningCode_MissingDoctypeInHtmlPage", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.High)]
        [XmlEnumValue(60201)]
        [WarningCategory(WarningCategory.Content, WarningSubcategory.Content.Doctype)]
        MissingDoctypeInHtmlPage = 60201,

        /// <summary>
        /// Multiple doctype declarations
        /// </summary>
        [Display(Name = "WarningCode_MultipleDoctypeDeclarations", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.High)]
        [XmlEnumValue(60202)]
        [WarningCategory(WarningCategory.Content, WarningSubcategory.Content.Doctype)]
        MultipleDoctypeDeclarations = 60202,

        /// <summary>
        /// Invalid doctype position
        /// </summary>
        [Display(Name = "WarningCode_InvalidDoctypePosition", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.High)]
        [XmlEnumValue(60203)]
        [WarningCategory(WarningCategory.Content, WarningSubcategory.Content.Doctype)]
        InvalidDoctypePosition = 60203,

        /// <summary>
        /// Can't parse doctype
        /// </summary>
        [Display(Name = "WarningCode_CantParseDoctype", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting), (int)AnalysisPriority.High)]
        [XmlEnumValue(60204)]
        [WarningCategory(WarningCategory.Content, WarningSubcategory.Content.Doctype)]
        CantParseDoctype = 60204,

        /// <summary>
        /// Doctype formal public identifier is empty
        /// </summary>
        [Display(Name = "WarningCode_DoctypeFormalPublicIdentifierIsEmpty", ResourceType = typeof(CommonResources))]
        [WarningSetting(typeof(AnalysisWarningSetting))]
        [XmlEnumValue(60205)]
        [WarningCategory(WarningCategory.Content, WarningSubcategory.Content.Doctype)]
        DoctypeFormalPublicIdentifierIsEmpty = 60205,
    }
}

namespace Common.Res {
    public partial class CommonResources {
        
        public static string SeoTipText_TagNotExists {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SeoTipText_TagNotExists", resourceCulture);
            }
        }
        
        public static string SeoTipText_UrlContainsUpperCaseCharacters {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SeoTipText_UrlContainsUpperCaseCharacters", resourceCulture);
            }
        }
        
        public static string SeoTipText_UrlIsNotSemantic {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SeoTipText_UrlIsNotSemantic", resourceCulture);
            }
        }
        
        public static string SeoTipText_UrlMaxDirectoryLevels {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SeoTipText_UrlMaxDirectoryLevels", resourceCulture);
            }
        }
        
        public static string SeoTipText_UrlTooLong {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SeoTipText_UrlTooLong", resourceCulture);
            }
        }
        
        public static string SeoTipWindow_Text_NoAdditionalDetails {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SeoTipWindow_Text_NoAdditionalDetails", resourceCulture);
            }
        }
        
        public static string SettingsWindow_Text_NoResults {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SettingsWindow_Text_NoResults", resourceCulture);
            }
        }
        
        public static string SgmlDataExtractionDefinition_DataFormat {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SgmlDataExtractionDefinition_DataFormat", resourceCulture);
            }
        }
        
        public static string SgmlDataExtractionDefinition_Targets {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SgmlDataExtractionDefinition_Targets", resourceCulture);
            }
        }
        
        public static string SimilarityAlgorithm_Levenshtein {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SimilarityAlgorithm_Levenshtein", resourceCulture);
            }
        }
        
        public static string SiteAnalyzer_Text_SitemapFileIsEmpty {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteAnalyzer_Text_SitemapFileIsEmpty", resourceCulture);
            }
        }
        
        public static string SiteAnalyzer_Text_WaitingForDomains {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteAnalyzer_Text_WaitingForDomains", resourceCulture);
            }
        }
        
        public static string SiteAnalyzer_Text_WaitingForLinksChecker {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteAnalyzer_Text_WaitingForLinksChecker", resourceCulture);
            }
        }
        
        public static string SiteCertificate_Certificate {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteCertificate_Certificate", resourceCulture);
            }
        }
        
        public static string SiteContentSize_Detail {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteContentSize_Detail", resourceCulture);
            }
        }
        
        public static string SiteContentSize_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteContentSize_Name", resourceCulture);
            }
        }
        
        public static string SiteContentType_ContentType {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteContentType_ContentType", resourceCulture);
            }
        }
        
        public static string SiteCookie_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteCookie_Name", resourceCulture);
            }
        }
        
        public static string SiteDataExtraction_Definition {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteDataExtraction_Definition", resourceCulture);
            }
        }
        
        public static string SiteDataExtraction_Results {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteDataExtraction_Results", resourceCulture);
            }
        }
        
        public static string SiteDataUrl_DataUrl {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteDataUrl_DataUrl", resourceCulture);
            }
        }
        
        public static string SiteDoctype_Doctype {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteDoctype_Doctype", resourceCulture);
            }
        }
        
        public static string SiteDuplicateContent_Area {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteDuplicateContent_Area", resourceCulture);
            }
        }
        
        public static string SiteDuplicateContent_Content {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteDuplicateContent_Content", resourceCulture);
            }
        }
        
        public static string SiteDuplicateContent_TagName {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteDuplicateContent_TagName", resourceCulture);
            }
        }
        
        public static string SiteEmail_DomainName {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteEmail_DomainName", resourceCulture);
            }
        }
        
        public static string SiteEmail_Email {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteEmail_Email", resourceCulture);
            }
        }
        
        public static string SiteEmail_ExportEmail {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteEmail_ExportEmail", resourceCulture);
            }
        }
        
        public static string SiteEmbeddedContent_Tag {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteEmbeddedContent_Tag", resourceCulture);
            }
        }
        
        public static string SiteForm_Method {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteForm_Method", resourceCulture);
            }
        }
        
        public static string SiteForm_Url {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteForm_Url", resourceCulture);
            }
        }
        
        public static string SiteHeader_Key {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteHeader_Key", resourceCulture);
            }
        }
        
        public static string SiteHeader_UniqueCount {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteHeader_UniqueCount", resourceCulture);
            }
        }
        
        public static string SiteHeader_Values {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteHeader_Values", resourceCulture);
            }
        }
        
        public static string SiteHeading_HeadingLevel {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteHeading_HeadingLevel", resourceCulture);
            }
        }
        
        public static string SiteHeading_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteHeading_Text", resourceCulture);
            }
        }
        
        public static string SiteItem_Count {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteItem_Count", resourceCulture);
            }
        }
        
        public static string SiteItem_Urls {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteItem_Urls", resourceCulture);
            }
        }
        
        public static string SiteKeyword_Count {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteKeyword_Count", resourceCulture);
            }
        }
        
        public static string SiteKeyword_Density {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteKeyword_Density", resourceCulture);
            }
        }
        
        public static string SiteKeyword_IsTargetKeyword {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteKeyword_IsTargetKeyword", resourceCulture);
            }
        }
        
        public static string SiteKeyword_Keyword {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteKeyword_Keyword", resourceCulture);
            }
        }
        
        public static string SiteKeyword_Urls {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteKeyword_Urls", resourceCulture);
            }
        }
        
        public static string SiteKeyword_Variations {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteKeyword_Variations", resourceCulture);
            }
        }
        
        public static string SiteLink_Url {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteLink_Url", resourceCulture);
            }
        }
        
        public static string SiteLinkItem_LinkCheck {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteLinkItem_LinkCheck", resourceCulture);
            }
        }
        
        public static string SiteLinkItem_UnicodeUrl {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteLinkItem_UnicodeUrl", resourceCulture);
            }
        }
        
        public static string SiteLinkItem_Url {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteLinkItem_Url", resourceCulture);
            }
        }
        
        public static string Sitemap_Items {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Sitemap_Items", resourceCulture);
            }
        }
        
        public static string SitemapChangeTarget_All {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SitemapChangeTarget_All", resourceCulture);
            }
        }
        
        public static string SitemapChangeTarget_Empty {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SitemapChangeTarget_Empty", resourceCulture);
            }
        }
        
        public static string SitemapChangeTarget_NotEmpty {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SitemapChangeTarget_NotEmpty", resourceCulture);
            }
        }
        
        public static string SitemapGeneratorPane_Text_ApplyTo {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SitemapGeneratorPane_Text_ApplyTo", resourceCulture);
            }
        }
        
        public static string SitemapGeneratorPane_Text_BulkChanges {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SitemapGeneratorPane_Text_BulkChanges", resourceCulture);
            }
        }
    }
}

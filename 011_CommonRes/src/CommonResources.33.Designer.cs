namespace Common.Res {
    public partial class CommonResources {
        
        public static string SeoTipText_TagNotExists {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SeoTipText_TagNotExists", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SeoTipText_UrlContainsUpperCaseCharacters {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SeoTipText_UrlContainsUpperCaseCharacters", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SeoTipText_UrlIsNotSemantic {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SeoTipText_UrlIsNotSemantic", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SeoTipText_UrlMaxDirectoryLevels {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SeoTipText_UrlMaxDirectoryLevels", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SeoTipText_UrlTooLong {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SeoTipText_UrlTooLong", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SeoTipWindow_Text_NoAdditionalDetails {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SeoTipWindow_Text_NoAdditionalDetails", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SettingsWindow_Text_NoResults {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SettingsWindow_Text_NoResults", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SgmlDataExtractionDefinition_DataFormat {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SgmlDataExtractionDefinition_DataFormat", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SgmlDataExtractionDefinition_Targets {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SgmlDataExtractionDefinition_Targets", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SimilarityAlgorithm_Levenshtein {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SimilarityAlgorithm_Levenshtein", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteAnalyzer_Text_SitemapFileIsEmpty {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteAnalyzer_Text_SitemapFileIsEmpty", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteAnalyzer_Text_WaitingForDomains {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteAnalyzer_Text_WaitingForDomains", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteAnalyzer_Text_WaitingForLinksChecker {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteAnalyzer_Text_WaitingForLinksChecker", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteCertificate_Certificate {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteCertificate_Certificate", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteContentSize_Detail {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteContentSize_Detail", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteContentSize_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteContentSize_Name", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteContentType_ContentType {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteContentType_ContentType", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteCookie_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteCookie_Name", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteDataExtraction_Definition {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteDataExtraction_Definition", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteDataExtraction_Results {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteDataExtraction_Results", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteDataUrl_DataUrl {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteDataUrl_DataUrl", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteDoctype_Doctype {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteDoctype_Doctype", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteDuplicateContent_Area {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteDuplicateContent_Area", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteDuplicateContent_Content {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteDuplicateContent_Content", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteDuplicateContent_TagName {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteDuplicateContent_TagName", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteEmail_DomainName {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteEmail_DomainName", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteEmail_Email {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteEmail_Email", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteEmail_ExportEmail {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteEmail_ExportEmail", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteEmbeddedContent_Tag {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteEmbeddedContent_Tag", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteForm_Method {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteForm_Method", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteForm_Url {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteForm_Url", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteHeader_Key {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteHeader_Key", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteHeader_UniqueCount {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteHeader_UniqueCount", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteHeader_Values {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteHeader_Values", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteHeading_HeadingLevel {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteHeading_HeadingLevel", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteHeading_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteHeading_Text", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteItem_Count {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteItem_Count", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteItem_Urls {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteItem_Urls", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteKeyword_Count {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteKeyword_Count", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteKeyword_Density {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteKeyword_Density", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteKeyword_IsTargetKeyword {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteKeyword_IsTargetKeyword", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteKeyword_Keyword {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteKeyword_Keyword", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteKeyword_Urls {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteKeyword_Urls", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteKeyword_Variations {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteKeyword_Variations", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteLink_Url {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteLink_Url", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteLinkItem_LinkCheck {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteLinkItem_LinkCheck", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteLinkItem_UnicodeUrl {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteLinkItem_UnicodeUrl", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SiteLinkItem_Url {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteLinkItem_Url", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Sitemap_Items {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Sitemap_Items", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SitemapChangeTarget_All {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SitemapChangeTarget_All", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SitemapChangeTarget_Empty {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SitemapChangeTarget_Empty", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SitemapChangeTarget_NotEmpty {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SitemapChangeTarget_NotEmpty", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SitemapGeneratorPane_Text_ApplyTo {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SitemapGeneratorPane_Text_ApplyTo", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string SitemapGeneratorPane_Text_BulkChanges {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SitemapGeneratorPane_Text_BulkChanges", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
    }
}

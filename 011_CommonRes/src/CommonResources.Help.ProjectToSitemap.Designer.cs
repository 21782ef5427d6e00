namespace Common.Res {
    public partial class CommonResources {
        
        public static string Help_ProjectSettings_SkipAnalysisForDuplicates {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_SkipAnalysisForDuplicates", resourceCulture);
            }
        }
        
        public static string Help_ProjectSettings_SkipAnalysisForErrorPages {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_SkipAnalysisForErrorPages", resourceCulture);
            }
        }
        
        public static string Help_ProjectSettings_SkipAnalysisForOutsideRedirects {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_SkipAnalysisForOutsideRedirects", resourceCulture);
            }
        }
        
        public static string Help_ProjectSettings_SkipAnalysisForUnsupportedContentTypes {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_SkipAnalysisForUnsupportedContentTypes", resourceCulture);
            }
        }
        
        public static string Help_ProjectSettings_SkipWarningsForLinksFromDifferentDomains {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_SkipWarningsForLinksFromDifferentDomains", resourceCulture);
            }
        }
        
        public static string Help_ProjectSettings_SourceUrlsNormalization {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_SourceUrlsNormalization", resourceCulture);
            }
        }
        
        public static string Help_ProjectSettings_SpellcheckDictionaries {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_SpellcheckDictionaries", resourceCulture);
            }
        }
        
        public static string Help_ProjectSettings_SpellcheckOmittedWords {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_SpellcheckOmittedWords", resourceCulture);
            }
        }
        
        public static string Help_ProjectSettings_SpellcheckTagExclusions {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_SpellcheckTagExclusions", resourceCulture);
            }
        }
        
        public static string Help_ProjectSettings_TargetKeywords {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_TargetKeywords", resourceCulture);
            }
        }
        
        public static string Help_ProjectSettings_UrlModification {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_UrlModification", resourceCulture);
            }
        }
        
        public static string Help_ProjectSettings_UrlNormalizationChangeSemantics {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_UrlNormalizationChangeSemantics", resourceCulture);
            }
        }
        
        public static string Help_ProjectSettings_UrlNormalizationDirectoryIndexes {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_UrlNormalizationDirectoryIndexes", resourceCulture);
            }
        }
        
        public static string Help_ProjectSettings_UrlNormalizationRemovedVariables {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_UrlNormalizationRemovedVariables", resourceCulture);
            }
        }
        
        public static string Help_ProjectSettings_UrlNormalizationUsuallyPreserveSemantics {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_UrlNormalizationUsuallyPreserveSemantics", resourceCulture);
            }
        }
        
        public static string Help_ProjectSettings_UrlsLimit {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_UrlsLimit", resourceCulture);
            }
        }
        
        public static string Help_PublicSuffixList {
            get {
                return ResourceManager.GetString("Help_PublicSuffixList", resourceCulture);
            }
        }
        
        public static string Help_QuickAccess {
            get {
                return ResourceManager.GetString("Help_QuickAccess", resourceCulture);
            }
        }
        
        public static string Help_RecheckUrl {
            get {
                return ResourceManager.GetString("Help_RecheckUrl", resourceCulture);
            }
        }
        
        public static string Help_RedirectAnalyzer {
            get {
                return ResourceManager.GetString("Help_RedirectAnalyzer", resourceCulture);
            }
        }
        
        public static string Help_RedirectAnalyzerPane_Analyze {
            get {
                return ResourceManager.GetString("Help_RedirectAnalyzerPane_Analyze", resourceCulture);
            }
        }
        
        public static string Help_RedirectAnalyzerPane_Stop {
            get {
                return ResourceManager.GetString("Help_RedirectAnalyzerPane_Stop", resourceCulture);
            }
        }
        
        public static string Help_Redo {
            get {
                return ResourceManager.GetString("Help_Redo", resourceCulture);
            }
        }
        
        public static string Help_RefreshReport {
            get {
                return ResourceManager.GetString("Help_RefreshReport", resourceCulture);
            }
        }
        
        public static string Help_RemovePluginFromAnalysis {
            get {
                return ResourceManager.GetString("Help_RemovePluginFromAnalysis", resourceCulture);
            }
        }
        
        public static string Help_RemoveTargetKeyword {
            get {
                return ResourceManager.GetString("Help_RemoveTargetKeyword", resourceCulture);
            }
        }
        
        public static string Help_Reports {
            get {
                return ResourceManager.GetString("Help_Reports", resourceCulture);
            }
        }
        
        public static string Help_ResetAll {
            get {
                return ResourceManager.GetString("Help_ResetAll", resourceCulture);
            }
        }
        
        public static string Help_ResetReportSettings {
            get {
                return ResourceManager.GetString("Help_ResetReportSettings", resourceCulture);
            }
        }
        
        public static string Help_ResponseUrlAlreadyExistsInAnalysis {
            get {
                return ResourceManager.GetString("Help_ResponseUrlAlreadyExistsInAnalysis", resourceCulture);
            }
        }
        
        public static string Help_SaveAsProject {
            get {
                return ResourceManager.GetString("Help_SaveAsProject", resourceCulture);
            }
        }
        
        public static string Help_SaveAsTemplate {
            get {
                return ResourceManager.GetString("Help_SaveAsTemplate", resourceCulture);
            }
        }
        
        public static string Help_SaveDnsLists {
            get {
                return ResourceManager.GetString("Help_SaveDnsLists", resourceCulture);
            }
        }
        
        public static string Help_SaveProject {
            get {
                return ResourceManager.GetString("Help_SaveProject", resourceCulture);
            }
        }
        
        public static string Help_SaveReport {
            get {
                return ResourceManager.GetString("Help_SaveReport", resourceCulture);
            }
        }
        
        public static string Help_SaveSearchEngines {
            get {
                return ResourceManager.GetString("Help_SaveSearchEngines", resourceCulture);
            }
        }
        
        public static string Help_SaveSource {
            get {
                return ResourceManager.GetString("Help_SaveSource", resourceCulture);
            }
        }
        
        public static string Help_SearchEngines {
            get {
                return ResourceManager.GetString("Help_SearchEngines", resourceCulture);
            }
        }
        
        public static string Help_SearchEnginesPane_Remove {
            get {
                return ResourceManager.GetString("Help_SearchEnginesPane_Remove", resourceCulture);
            }
        }
        
        public static string Help_SearchKeywordAt {
            get {
                return ResourceManager.GetString("Help_SearchKeywordAt", resourceCulture);
            }
        }
        
        public static string Help_SearchNext {
            get {
                return ResourceManager.GetString("Help_SearchNext", resourceCulture);
            }
        }
        
        public static string Help_SearchOnWeb {
            get {
                return ResourceManager.GetString("Help_SearchOnWeb", resourceCulture);
            }
        }
        
        public static string Help_SearchPrevious {
            get {
                return ResourceManager.GetString("Help_SearchPrevious", resourceCulture);
            }
        }
        
        public static string Help_SearchText {
            get {
                return ResourceManager.GetString("Help_SearchText", resourceCulture);
            }
        }
        
        public static string Help_ShowCertificate {
            get {
                return ResourceManager.GetString("Help_ShowCertificate", resourceCulture);
            }
        }
        
        public static string Help_ShowHelpForPane {
            get {
                return ResourceManager.GetString("Help_ShowHelpForPane", resourceCulture);
            }
        }
        
        public static string Help_ShowSettingsForPane {
            get {
                return ResourceManager.GetString("Help_ShowSettingsForPane", resourceCulture);
            }
        }
        
        public static string Help_SitemapGenerator {
            get {
                return ResourceManager.GetString("Help_SitemapGenerator", resourceCulture);
            }
        }
        
        public static string Help_SitemapGenerator_Add {
            get {
                return ResourceManager.GetString("Help_SitemapGenerator_Add", resourceCulture);
            }
        }
        
        public static string Help_SitemapGenerator_Load {
            get {
                return ResourceManager.GetString("Help_SitemapGenerator_Load", resourceCulture);
            }
        }
        
        public static string Help_SitemapGenerator_Remove {
            get {
                return ResourceManager.GetString("Help_SitemapGenerator_Remove", resourceCulture);
            }
        }
        
        public static string Help_SitemapGenerator_SaveAs {
            get {
                return ResourceManager.GetString("Help_SitemapGenerator_SaveAs", resourceCulture);
            }
        }
        
        public static string Help_SitemapUrlSource_LoadUrls {
            get {
                return ResourceManager.GetString("Help_SitemapUrlSource_LoadUrls", resourceCulture);
            }
        }
    }
}

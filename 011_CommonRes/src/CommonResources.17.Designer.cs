namespace Common.Res {
    public partial class CommonResources {
        
        public static string Help_ProjectSettings_SkipAnalysisForDuplicates {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_SkipAnalysisForDuplicates", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ProjectSettings_SkipAnalysisForErrorPages {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_SkipAnalysisForErrorPages", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ProjectSettings_SkipAnalysisForOutsideRedirects {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_SkipAnalysisForOutsideRedirects", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ProjectSettings_SkipAnalysisForUnsupportedContentTypes {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_SkipAnalysisForUnsupportedContentTypes", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ProjectSettings_SkipWarningsForLinksFromDifferentDomains {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_SkipWarningsForLinksFromDifferentDomains", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ProjectSettings_SourceUrlsNormalization {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_SourceUrlsNormalization", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ProjectSettings_SpellcheckDictionaries {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_SpellcheckDictionaries", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ProjectSettings_SpellcheckOmittedWords {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_SpellcheckOmittedWords", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ProjectSettings_SpellcheckTagExclusions {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_SpellcheckTagExclusions", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ProjectSettings_TargetKeywords {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_TargetKeywords", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ProjectSettings_UrlModification {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_UrlModification", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ProjectSettings_UrlNormalizationChangeSemantics {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_UrlNormalizationChangeSemantics", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ProjectSettings_UrlNormalizationDirectoryIndexes {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_UrlNormalizationDirectoryIndexes", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ProjectSettings_UrlNormalizationRemovedVariables {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_UrlNormalizationRemovedVariables", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ProjectSettings_UrlNormalizationUsuallyPreserveSemantics {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_UrlNormalizationUsuallyPreserveSemantics", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ProjectSettings_UrlsLimit {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_UrlsLimit", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_PublicSuffixList {
            get {
                return ResourceManager.GetString("Help_PublicSuffixList", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_QuickAccess {
            get {
                return ResourceManager.GetString("Help_QuickAccess", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_RecheckUrl {
            get {
                return ResourceManager.GetString("Help_RecheckUrl", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_RedirectAnalyzer {
            get {
                return ResourceManager.GetString("Help_RedirectAnalyzer", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_RedirectAnalyzerPane_Analyze {
            get {
                return ResourceManager.GetString("Help_RedirectAnalyzerPane_Analyze", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_RedirectAnalyzerPane_Stop {
            get {
                return ResourceManager.GetString("Help_RedirectAnalyzerPane_Stop", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_Redo {
            get {
                return ResourceManager.GetString("Help_Redo", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_RefreshReport {
            get {
                return ResourceManager.GetString("Help_RefreshReport", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_RemovePluginFromAnalysis {
            get {
                return ResourceManager.GetString("Help_RemovePluginFromAnalysis", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_RemoveTargetKeyword {
            get {
                return ResourceManager.GetString("Help_RemoveTargetKeyword", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_Reports {
            get {
                return ResourceManager.GetString("Help_Reports", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ResetAll {
            get {
                return ResourceManager.GetString("Help_ResetAll", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ResetReportSettings {
            get {
                return ResourceManager.GetString("Help_ResetReportSettings", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ResponseUrlAlreadyExistsInAnalysis {
            get {
                return ResourceManager.GetString("Help_ResponseUrlAlreadyExistsInAnalysis", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_SaveAsProject {
            get {
                return ResourceManager.GetString("Help_SaveAsProject", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_SaveAsTemplate {
            get {
                return ResourceManager.GetString("Help_SaveAsTemplate", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_SaveDnsLists {
            get {
                return ResourceManager.GetString("Help_SaveDnsLists", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_SaveProject {
            get {
                return ResourceManager.GetString("Help_SaveProject", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_SaveReport {
            get {
                return ResourceManager.GetString("Help_SaveReport", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_SaveSearchEngines {
            get {
                return ResourceManager.GetString("Help_SaveSearchEngines", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_SaveSource {
            get {
                return ResourceManager.GetString("Help_SaveSource", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_SearchEngines {
            get {
                return ResourceManager.GetString("Help_SearchEngines", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_SearchEnginesPane_Remove {
            get {
                return ResourceManager.GetString("Help_SearchEnginesPane_Remove", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_SearchKeywordAt {
            get {
                return ResourceManager.GetString("Help_SearchKeywordAt", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_SearchNext {
            get {
                return ResourceManager.GetString("Help_SearchNext", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_SearchOnWeb {
            get {
                return ResourceManager.GetString("Help_SearchOnWeb", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_SearchPrevious {
            get {
                return ResourceManager.GetString("Help_SearchPrevious", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_SearchText {
            get {
                return ResourceManager.GetString("Help_SearchText", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ShowCertificate {
            get {
                return ResourceManager.GetString("Help_ShowCertificate", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ShowHelpForPane {
            get {
                return ResourceManager.GetString("Help_ShowHelpForPane", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ShowSettingsForPane {
            get {
                return ResourceManager.GetString("Help_ShowSettingsForPane", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_SitemapGenerator {
            get {
                return ResourceManager.GetString("Help_SitemapGenerator", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_SitemapGenerator_Add {
            get {
                return ResourceManager.GetString("Help_SitemapGenerator_Add", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_SitemapGenerator_Load {
            get {
                return ResourceManager.GetString("Help_SitemapGenerator_Load", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_SitemapGenerator_Remove {
            get {
                return ResourceManager.GetString("Help_SitemapGenerator_Remove", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_SitemapGenerator_SaveAs {
            get {
                return ResourceManager.GetString("Help_SitemapGenerator_SaveAs", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_SitemapUrlSource_LoadUrls {
            get {
                return ResourceManager.GetString("Help_SitemapUrlSource_LoadUrls", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
    }
}

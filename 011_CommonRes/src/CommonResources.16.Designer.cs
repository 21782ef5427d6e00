namespace Common.Res {
    public partial class CommonResources {
        
        public static string Help_InstallDictionary {
            get {
                return ResourceManager.GetString("Help_InstallDictionary", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_InstallPackage {
            get {
                return ResourceManager.GetString("Help_InstallPackage", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_JsCssExport_ImportedCss {
            get {
                return ResourceManager.GetString("Help_JsCssExport_ImportedCss", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_JsCssExport_ImportedJs {
            get {
                return ResourceManager.GetString("Help_JsCssExport_ImportedJs", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_JsCssExport_Save {
            get {
                return ResourceManager.GetString("Help_JsCssExport_Save", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_JsCssExport_ScriptTags {
            get {
                return ResourceManager.GetString("Help_JsCssExport_ScriptTags", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_JsCssExport_StyleTags {
            get {
                return ResourceManager.GetString("Help_JsCssExport_StyleTags", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_KeywordsAnalyzer {
            get {
                return ResourceManager.GetString("Help_KeywordsAnalyzer", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_KeywordsAnalyzerPane_Browse {
            get {
                return ResourceManager.GetString("Help_KeywordsAnalyzerPane_Browse", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_KeywordsAnalyzerPane_ExtractedPlainText {
            get {
                return ResourceManager.GetString("Help_KeywordsAnalyzerPane_ExtractedPlainText", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_KeywordsAnalyzerPane_Keywords {
            get {
                return ResourceManager.GetString("Help_KeywordsAnalyzerPane_Keywords", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_KeywordsAnalyzerPane_Load {
            get {
                return ResourceManager.GetString("Help_KeywordsAnalyzerPane_Load", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_MediaExport_Save {
            get {
                return ResourceManager.GetString("Help_MediaExport_Save", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_MinimizeAll {
            get {
                return ResourceManager.GetString("Help_MinimizeAll", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_Navigate {
            get {
                return ResourceManager.GetString("Help_Navigate", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_NavigateBack {
            get {
                return ResourceManager.GetString("Help_NavigateBack", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_NavigateForward {
            get {
                return ResourceManager.GetString("Help_NavigateForward", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_NoHistory {
            get {
                return ResourceManager.GetString("Help_NoHistory", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_NoResults_Empty {
            get {
                return ResourceManager.GetString("Help_NoResults_Empty", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_NoResults_NoResults {
            get {
                return ResourceManager.GetString("Help_NoResults_NoResults", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_NoResults_Running {
            get {
                return ResourceManager.GetString("Help_NoResults_Running", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ObjectExcelExportSettings_GenerateHeaders {
            get {
                return ResourceManager.GetString("Help_ObjectExcelExportSettings_GenerateHeaders", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ObjectExcelExportSettings_PutCollectionsIntoSeparateSheets {
            get {
                return ResourceManager.GetString("Help_ObjectExcelExportSettings_PutCollectionsIntoSeparateSheets", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ObjectExportDialog_ExportProperties {
            get {
                return ResourceManager.GetString("Help_ObjectExportDialog_ExportProperties", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ObjectExportDialog_Format {
            get {
                return ResourceManager.GetString("Help_ObjectExportDialog_Format", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ObjectXmlExportSettings_Encoding {
            get {
                return ResourceManager.GetString("Help_ObjectXmlExportSettings_Encoding", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ObjectXmlExportSettings_FormatOutput {
            get {
                return ResourceManager.GetString("Help_ObjectXmlExportSettings_FormatOutput", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ObjectXmlExportSettings_ItemName {
            get {
                return ResourceManager.GetString("Help_ObjectXmlExportSettings_ItemName", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ObjectXmlExportSettings_RootName {
            get {
                return ResourceManager.GetString("Help_ObjectXmlExportSettings_RootName", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_OpenIn {
            get {
                return ResourceManager.GetString("Help_OpenIn", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_OpenInAllBrowsers {
            get {
                return ResourceManager.GetString("Help_OpenInAllBrowsers", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_OpenInBrowser {
            get {
                return ResourceManager.GetString("Help_OpenInBrowser", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_OpenInWindow {
            get {
                return ResourceManager.GetString("Help_OpenInWindow", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_OpenKnowledgeBase {
            get {
                return ResourceManager.GetString("Help_OpenKnowledgeBase", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_OpenProject {
            get {
                return ResourceManager.GetString("Help_OpenProject", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_OpenUrlInBrowser {
            get {
                return ResourceManager.GetString("Help_OpenUrlInBrowser", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_Options {
            get {
                return ResourceManager.GetString("Help_Options", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_PageWidth {
            get {
                return ResourceManager.GetString("Help_PageWidth", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_PasteFromClipboard {
            get {
                return ResourceManager.GetString("Help_PasteFromClipboard", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_PluginErrors {
            get {
                return ResourceManager.GetString("Help_PluginErrors", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_Plugins {
            get {
                return ResourceManager.GetString("Help_Plugins", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_Progress {
            get {
                return ResourceManager.GetString("Help_Progress", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_Project_UrlSource {
            get {
                return ResourceManager.GetString("Help_Project_UrlSource", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ProjectSettings_Accept {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_Accept", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ProjectSettings_AcceptEncoding {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_AcceptEncoding", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ProjectSettings_AcceptLanguage {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_AcceptLanguage", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ProjectSettings_AllowAutoRedirect {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_AllowAutoRedirect", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ProjectSettings_AnalysisUrlsNormalization {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_AnalysisUrlsNormalization", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ProjectSettings_AnalyzeContentType {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_AnalyzeContentType", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ProjectSettings_AvailablePlugins {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_AvailablePlugins", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ProjectSettings_CachePolicyLevel {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_CachePolicyLevel", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ProjectSettings_CheckSemanticUrl {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_CheckSemanticUrl", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Help_ProjectSettings_CustomHeaders {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_CustomHeaders", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
    }
}

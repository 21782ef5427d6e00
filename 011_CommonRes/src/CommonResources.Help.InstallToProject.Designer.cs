namespace Common.Res {
    public partial class CommonResources {
        
        public static string Help_InstallDictionary {
            get {
                return ResourceManager.GetString("Help_InstallDictionary", resourceCulture);
            }
        }
        
        public static string Help_InstallPackage {
            get {
                return ResourceManager.GetString("Help_InstallPackage", resourceCulture);
            }
        }
        
        public static string Help_JsCssExport_ImportedCss {
            get {
                return ResourceManager.GetString("Help_JsCssExport_ImportedCss", resourceCulture);
            }
        }
        
        public static string Help_JsCssExport_ImportedJs {
            get {
                return ResourceManager.GetString("Help_JsCssExport_ImportedJs", resourceCulture);
            }
        }
        
        public static string Help_JsCssExport_Save {
            get {
                return ResourceManager.GetString("Help_JsCssExport_Save", resourceCulture);
            }
        }
        
        public static string Help_JsCssExport_ScriptTags {
            get {
                return ResourceManager.GetString("Help_JsCssExport_ScriptTags", resourceCulture);
            }
        }
        
        public static string Help_JsCssExport_StyleTags {
            get {
                return ResourceManager.GetString("Help_JsCssExport_StyleTags", resourceCulture);
            }
        }
        
        public static string Help_KeywordsAnalyzer {
            get {
                return ResourceManager.GetString("Help_KeywordsAnalyzer", resourceCulture);
            }
        }
        
        public static string Help_KeywordsAnalyzerPane_Browse {
            get {
                return ResourceManager.GetString("Help_KeywordsAnalyzerPane_Browse", resourceCulture);
            }
        }
        
        public static string Help_KeywordsAnalyzerPane_ExtractedPlainText {
            get {
                return ResourceManager.GetString("Help_KeywordsAnalyzerPane_ExtractedPlainText", resourceCulture);
            }
        }
        
        public static string Help_KeywordsAnalyzerPane_Keywords {
            get {
                return ResourceManager.GetString("Help_KeywordsAnalyzerPane_Keywords", resourceCulture);
            }
        }
        
        public static string Help_KeywordsAnalyzerPane_Load {
            get {
                return ResourceManager.GetString("Help_KeywordsAnalyzerPane_Load", resourceCulture);
            }
        }
        
        public static string Help_MediaExport_Save {
            get {
                return ResourceManager.GetString("Help_MediaExport_Save", resourceCulture);
            }
        }
        
        public static string Help_MinimizeAll {
            get {
                return ResourceManager.GetString("Help_MinimizeAll", resourceCulture);
            }
        }
        
        public static string Help_Navigate {
            get {
                return ResourceManager.GetString("Help_Navigate", resourceCulture);
            }
        }
        
        public static string Help_NavigateBack {
            get {
                return ResourceManager.GetString("Help_NavigateBack", resourceCulture);
            }
        }
        
        public static string Help_NavigateForward {
            get {
                return ResourceManager.GetString("Help_NavigateForward", resourceCulture);
            }
        }
        
        public static string Help_NoHistory {
            get {
                return ResourceManager.GetString("Help_NoHistory", resourceCulture);
            }
        }
        
        public static string Help_NoResults_Empty {
            get {
                return ResourceManager.GetString("Help_NoResults_Empty", resourceCulture);
            }
        }
        
        public static string Help_NoResults_NoResults {
            get {
                return ResourceManager.GetString("Help_NoResults_NoResults", resourceCulture);
            }
        }
        
        public static string Help_NoResults_Running {
            get {
                return ResourceManager.GetString("Help_NoResults_Running", resourceCulture);
            }
        }
        
        public static string Help_ObjectExcelExportSettings_GenerateHeaders {
            get {
                return ResourceManager.GetString("Help_ObjectExcelExportSettings_GenerateHeaders", resourceCulture);
            }
        }
        
        public static string Help_ObjectExcelExportSettings_PutCollectionsIntoSeparateSheets {
            get {
                return ResourceManager.GetString("Help_ObjectExcelExportSettings_PutCollectionsIntoSeparateSheets", resourceCulture);
            }
        }
        
        public static string Help_ObjectExportDialog_ExportProperties {
            get {
                return ResourceManager.GetString("Help_ObjectExportDialog_ExportProperties", resourceCulture);
            }
        }
        
        public static string Help_ObjectExportDialog_Format {
            get {
                return ResourceManager.GetString("Help_ObjectExportDialog_Format", resourceCulture);
            }
        }
        
        public static string Help_ObjectXmlExportSettings_Encoding {
            get {
                return ResourceManager.GetString("Help_ObjectXmlExportSettings_Encoding", resourceCulture);
            }
        }
        
        public static string Help_ObjectXmlExportSettings_FormatOutput {
            get {
                return ResourceManager.GetString("Help_ObjectXmlExportSettings_FormatOutput", resourceCulture);
            }
        }
        
        public static string Help_ObjectXmlExportSettings_ItemName {
            get {
                return ResourceManager.GetString("Help_ObjectXmlExportSettings_ItemName", resourceCulture);
            }
        }
        
        public static string Help_ObjectXmlExportSettings_RootName {
            get {
                return ResourceManager.GetString("Help_ObjectXmlExportSettings_RootName", resourceCulture);
            }
        }
        
        public static string Help_OpenIn {
            get {
                return ResourceManager.GetString("Help_OpenIn", resourceCulture);
            }
        }
        
        public static string Help_OpenInAllBrowsers {
            get {
                return ResourceManager.GetString("Help_OpenInAllBrowsers", resourceCulture);
            }
        }
        
        public static string Help_OpenInBrowser {
            get {
                return ResourceManager.GetString("Help_OpenInBrowser", resourceCulture);
            }
        }
        
        public static string Help_OpenInWindow {
            get {
                return ResourceManager.GetString("Help_OpenInWindow", resourceCulture);
            }
        }
        
        public static string Help_OpenKnowledgeBase {
            get {
                return ResourceManager.GetString("Help_OpenKnowledgeBase", resourceCulture);
            }
        }
        
        public static string Help_OpenProject {
            get {
                return ResourceManager.GetString("Help_OpenProject", resourceCulture);
            }
        }
        
        public static string Help_OpenUrlInBrowser {
            get {
                return ResourceManager.GetString("Help_OpenUrlInBrowser", resourceCulture);
            }
        }
        
        public static string Help_Options {
            get {
                return ResourceManager.GetString("Help_Options", resourceCulture);
            }
        }
        
        public static string Help_PageWidth {
            get {
                return ResourceManager.GetString("Help_PageWidth", resourceCulture);
            }
        }
        
        public static string Help_PasteFromClipboard {
            get {
                return ResourceManager.GetString("Help_PasteFromClipboard", resourceCulture);
            }
        }
        
        public static string Help_PluginErrors {
            get {
                return ResourceManager.GetString("Help_PluginErrors", resourceCulture);
            }
        }
        
        public static string Help_Plugins {
            get {
                return ResourceManager.GetString("Help_Plugins", resourceCulture);
            }
        }
        
        public static string Help_Progress {
            get {
                return ResourceManager.GetString("Help_Progress", resourceCulture);
            }
        }
        
        public static string Help_Project_UrlSource {
            get {
                return ResourceManager.GetString("Help_Project_UrlSource", resourceCulture);
            }
        }
        
        public static string Help_ProjectSettings_Accept {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_Accept", resourceCulture);
            }
        }
        
        public static string Help_ProjectSettings_AcceptEncoding {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_AcceptEncoding", resourceCulture);
            }
        }
        
        public static string Help_ProjectSettings_AcceptLanguage {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_AcceptLanguage", resourceCulture);
            }
        }
        
        public static string Help_ProjectSettings_AllowAutoRedirect {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_AllowAutoRedirect", resourceCulture);
            }
        }
        
        public static string Help_ProjectSettings_AnalysisUrlsNormalization {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_AnalysisUrlsNormalization", resourceCulture);
            }
        }
        
        public static string Help_ProjectSettings_AnalyzeContentType {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_AnalyzeContentType", resourceCulture);
            }
        }
        
        public static string Help_ProjectSettings_AvailablePlugins {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_AvailablePlugins", resourceCulture);
            }
        }
        
        public static string Help_ProjectSettings_CachePolicyLevel {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_CachePolicyLevel", resourceCulture);
            }
        }
        
        public static string Help_ProjectSettings_CheckSemanticUrl {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_CheckSemanticUrl", resourceCulture);
            }
        }
        
        public static string Help_ProjectSettings_CustomHeaders {
            get {
                return ResourceManager.GetString("Help_ProjectSettings_CustomHeaders", resourceCulture);
            }
        }
    }
}

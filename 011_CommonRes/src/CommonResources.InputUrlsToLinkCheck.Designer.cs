namespace Common.Res {
    using System;
    
    
    public partial class CommonResources {
        
        /// <summary>
        ///   Looks up a localized string similar to Text file .
        /// </summary>
        public static string InputUrlsWizardPart_Text_File {
            get {
                return ResourceManager.GetString("InputUrlsWizardPart_Text_File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load URLs from:.
        /// </summary>
        public static string InputUrlsWizardPart_Text_LoadUrls {
            get {
                return ResourceManager.GetString("InputUrlsWizardPart_Text_LoadUrls", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to robots.txt file.
        /// </summary>
        public static string InputUrlsWizardPart_Text_Robot {
            get {
                return ResourceManager.GetString("InputUrlsWizardPart_Text_Robot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sitemap XML .
        /// </summary>
        public static string InputUrlsWizardPart_Text_Sitemap {
            get {
                return ResourceManager.GetString("InputUrlsWizardPart_Text_Sitemap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input text .
        /// </summary>
        public static string InputUrlsWizardPart_Text_Text {
            get {
                return ResourceManager.GetString("InputUrlsWizardPart_Text_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Count.
        /// </summary>
        public static string InternalBacklink_Count {
            get {
                return ResourceManager.GetString("InternalBacklink_Count", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source URL.
        /// </summary>
        public static string InternalBacklink_Url {
            get {
                return ResourceManager.GetString("InternalBacklink_Url", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You have to enable URL analysis in Keys Options window to view this page..
        /// </summary>
        public static string InternalBacklinksPageControl_Text_LinksAnalysisDisabled {
            get {
                return ResourceManager.GetString("InternalBacklinksPageControl_Text_LinksAnalysisDisabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notation.
        /// </summary>
        public static string IPInfo_Notation {
            get {
                return ResourceManager.GetString("IPInfo_Notation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reverse DNS.
        /// </summary>
        public static string IPInfo_ReverseName {
            get {
                return ResourceManager.GetString("IPInfo_ReverseName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extractor can&apos;t be started..
        /// </summary>
        public static string JsCssExport_SetupWindow_CantRun {
            get {
                return ResourceManager.GetString("JsCssExport_SetupWindow_CantRun", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extract Css from:.
        /// </summary>
        public static string JsCssExport_SetupWindow_ExtractCssFrom {
            get {
                return ResourceManager.GetString("JsCssExport_SetupWindow_ExtractCssFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extract Js from:.
        /// </summary>
        public static string JsCssExport_SetupWindow_ExtractJsFrom {
            get {
                return ResourceManager.GetString("JsCssExport_SetupWindow_ExtractJsFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Css files.
        /// </summary>
        public static string JsCssExport_SetupWindow_ImportedCss {
            get {
                return ResourceManager.GetString("JsCssExport_SetupWindow_ImportedCss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Js files.
        /// </summary>
        public static string JsCssExport_SetupWindow_ImportedJs {
            get {
                return ResourceManager.GetString("JsCssExport_SetupWindow_ImportedJs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Script tags.
        /// </summary>
        public static string JsCssExport_SetupWindow_ScriptTags {
            get {
                return ResourceManager.GetString("JsCssExport_SetupWindow_ScriptTags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Style tags.
        /// </summary>
        public static string JsCssExport_SetupWindow_StyleTags {
            get {
                return ResourceManager.GetString("JsCssExport_SetupWindow_StyleTags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Css files have been created..
        /// </summary>
        public static string JsCssExport_SetupWindow_Text_NoCss {
            get {
                return ResourceManager.GetString("JsCssExport_SetupWindow_Text_NoCss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Js files have been created..
        /// </summary>
        public static string JsCssExport_SetupWindow_Text_NoJs {
            get {
                return ResourceManager.GetString("JsCssExport_SetupWindow_Text_NoJs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export Css and Js files.
        /// </summary>
        public static string JsCssExportExtension_Description {
            get {
                return ResourceManager.GetString("JsCssExportExtension_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extract Css Js.
        /// </summary>
        public static string JsCssExportExtension_Name {
            get {
                return ResourceManager.GetString("JsCssExportExtension_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string JsCssExportResult_DisplayName {
            get {
                return ResourceManager.GetString("JsCssExportResult_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size.
        /// </summary>
        public static string JsCssExportResult_Size {
            get {
                return ResourceManager.GetString("JsCssExportResult_Size", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        public static string JsCssExportResult_Type {
            get {
                return ResourceManager.GetString("JsCssExportResult_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Url.
        /// </summary>
        public static string JsCssExportResult_Url {
            get {
                return ResourceManager.GetString("JsCssExportResult_Url", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Css.
        /// </summary>
        public static string JsCssExportResultType_Css {
            get {
                return ResourceManager.GetString("JsCssExportResultType_Css", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Js.
        /// </summary>
        public static string JsCssExportResultType_Js {
            get {
                return ResourceManager.GetString("JsCssExportResultType_Js", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attribute.
        /// </summary>
        public static string KeywordPosition_Attribute {
            get {
                return ResourceManager.GetString("KeywordPosition_Attribute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Context.
        /// </summary>
        public static string KeywordPosition_Context {
            get {
                return ResourceManager.GetString("KeywordPosition_Context", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source.
        /// </summary>
        public static string KeywordPosition_Source {
            get {
                return ResourceManager.GetString("KeywordPosition_Source", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source position.
        /// </summary>
        public static string KeywordPosition_SourcePosition {
            get {
                return ResourceManager.GetString("KeywordPosition_SourcePosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag.
        /// </summary>
        public static string KeywordPosition_Tag {
            get {
                return ResourceManager.GetString("KeywordPosition_Tag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extracted plain text:.
        /// </summary>
        public static string KeywordsAnalyzerPane_Text_ExtractedPlainText {
            get {
                return ResourceManager.GetString("KeywordsAnalyzerPane_Text_ExtractedPlainText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exclude lists.
        /// </summary>
        public static string KeywordsExcludeList {
            get {
                return ResourceManager.GetString("KeywordsExcludeList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are no keywords matching input options..
        /// </summary>
        public static string KeywordsReport_Text_NoKeywords {
            get {
                return ResourceManager.GetString("KeywordsReport_Text_NoKeywords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analysis in progress....
        /// </summary>
        public static string Label_AnalysisInProgress {
            get {
                return ResourceManager.GetString("Label_AnalysisInProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select URL first please..
        /// </summary>
        public static string Label_EmptySelection {
            get {
                return ResourceManager.GetString("Label_EmptySelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are no results..
        /// </summary>
        public static string Label_NoResults {
            get {
                return ResourceManager.GetString("Label_NoResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Free.
        /// </summary>
        public static string LicenseStatus_Free {
            get {
                return ResourceManager.GetString("LicenseStatus_Free", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Premium.
        /// </summary>
        public static string LicenseStatus_Premium {
            get {
                return ResourceManager.GetString("LicenseStatus_Premium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trial.
        /// </summary>
        public static string LicenseStatus_Trial {
            get {
                return ResourceManager.GetString("LicenseStatus_Trial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Commercial.
        /// </summary>
        public static string LicenseType_Commercial {
            get {
                return ResourceManager.GetString("LicenseType_Commercial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Free.
        /// </summary>
        public static string LicenseType_Free {
            get {
                return ResourceManager.GetString("LicenseType_Free", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Personal.
        /// </summary>
        public static string LicenseType_Personal {
            get {
                return ResourceManager.GetString("LicenseType_Personal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Premium.
        /// </summary>
        public static string LicenseType_Premium {
            get {
                return ResourceManager.GetString("LicenseType_Premium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Absolute Url.
        /// </summary>
        public static string Link_AbsoluteUrl {
            get {
                return ResourceManager.GetString("Link_AbsoluteUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Content Length.
        /// </summary>
        public static string Link_ContentLength {
            get {
                return ResourceManager.GetString("Link_ContentLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Normalized Url.
        /// </summary>
        public static string Link_DataUrl {
            get {
                return ResourceManager.GetString("Link_DataUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Destination Type.
        /// </summary>
        public static string Link_DestinationType {
            get {
                return ResourceManager.GetString("Link_DestinationType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link Check.
        /// </summary>
        public static string Link_LinkCheck {
            get {
                return ResourceManager.GetString("Link_LinkCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Content Type.
        /// </summary>
        public static string Link_ResourceType {
            get {
                return ResourceManager.GetString("Link_ResourceType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unicode Absolute Url.
        /// </summary>
        public static string Link_UnicodeAbsoluteUrl {
            get {
                return ResourceManager.GetString("Link_UnicodeAbsoluteUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check Duration.
        /// </summary>
        public static string LinkCheck_CacheDuration {
            get {
                return ResourceManager.GetString("LinkCheck_CacheDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Checked On.
        /// </summary>
        public static string LinkCheck_CheckDateTime {
            get {
                return ResourceManager.GetString("LinkCheck_CheckDateTime", resourceCulture);
            }
        }
    }
}

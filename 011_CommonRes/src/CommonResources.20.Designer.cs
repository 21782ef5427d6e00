namespace Common.Res {
    using System;
    
    
    public partial class CommonResources {
        
        /// <summary>
        ///   Looks up a localized string similar to Text file .
        /// </summary>
        public static string InputUrlsWizardPart_Text_File {
            get {
                return ResourceManager.GetString("InputUrlsWizardPart_Text_File", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load URLs from:.
        /// </summary>
        public static string InputUrlsWizardPart_Text_LoadUrls {
            get {
                return ResourceManager.GetString("InputUrlsWizardPart_Text_LoadUrls", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to robots.txt file.
        /// </summary>
        public static string InputUrlsWizardPart_Text_Robot {
            get {
                return ResourceManager.GetString("InputUrlsWizardPart_Text_Robot", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sitemap XML .
        /// </summary>
        public static string InputUrlsWizardPart_Text_Sitemap {
            get {
                return ResourceManager.GetString("InputUrlsWizardPart_Text_Sitemap", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input text .
        /// </summary>
        public static string InputUrlsWizardPart_Text_Text {
            get {
                return ResourceManager.GetString("InputUrlsWizardPart_Text_Text", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Count.
        /// </summary>
        public static string InternalBacklink_Count {
            get {
                return ResourceManager.GetString("InternalBacklink_Count", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source URL.
        /// </summary>
        public static string InternalBacklink_Url {
            get {
                return ResourceManager.GetString("InternalBacklink_Url", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You have to enable URL analysis in Keys Options window to view this page..
        /// </summary>
        public static string InternalBacklinksPageControl_Text_LinksAnalysisDisabled {
            get {
                return ResourceManager.GetString("InternalBacklinksPageControl_Text_LinksAnalysisDisabled", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notation.
        /// </summary>
        public static string IPInfo_Notation {
            get {
                return ResourceManager.GetString("IPInfo_Notation", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reverse DNS.
        /// </summary>
        public static string IPInfo_ReverseName {
            get {
                return ResourceManager.GetString("IPInfo_ReverseName", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extractor can&apos;t be started..
        /// </summary>
        public static string JsCssExport_SetupWindow_CantRun {
            get {
                return ResourceManager.GetString("JsCssExport_SetupWindow_CantRun", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extract Css from:.
        /// </summary>
        public static string JsCssExport_SetupWindow_ExtractCssFrom {
            get {
                return ResourceManager.GetString("JsCssExport_SetupWindow_ExtractCssFrom", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extract Js from:.
        /// </summary>
        public static string JsCssExport_SetupWindow_ExtractJsFrom {
            get {
                return ResourceManager.GetString("JsCssExport_SetupWindow_ExtractJsFrom", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Css files.
        /// </summary>
        public static string JsCssExport_SetupWindow_ImportedCss {
            get {
                return ResourceManager.GetString("JsCssExport_SetupWindow_ImportedCss", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Js files.
        /// </summary>
        public static string JsCssExport_SetupWindow_ImportedJs {
            get {
                return ResourceManager.GetString("JsCssExport_SetupWindow_ImportedJs", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Script tags.
        /// </summary>
        public static string JsCssExport_SetupWindow_ScriptTags {
            get {
                return ResourceManager.GetString("JsCssExport_SetupWindow_ScriptTags", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Style tags.
        /// </summary>
        public static string JsCssExport_SetupWindow_StyleTags {
            get {
                return ResourceManager.GetString("JsCssExport_SetupWindow_StyleTags", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Css files have been created..
        /// </summary>
        public static string JsCssExport_SetupWindow_Text_NoCss {
            get {
                return ResourceManager.GetString("JsCssExport_SetupWindow_Text_NoCss", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Js files have been created..
        /// </summary>
        public static string JsCssExport_SetupWindow_Text_NoJs {
            get {
                return ResourceManager.GetString("JsCssExport_SetupWindow_Text_NoJs", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export Css and Js files.
        /// </summary>
        public static string JsCssExportExtension_Description {
            get {
                return ResourceManager.GetString("JsCssExportExtension_Description", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extract Css Js.
        /// </summary>
        public static string JsCssExportExtension_Name {
            get {
                return ResourceManager.GetString("JsCssExportExtension_Name", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string JsCssExportResult_DisplayName {
            get {
                return ResourceManager.GetString("JsCssExportResult_DisplayName", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size.
        /// </summary>
        public static string JsCssExportResult_Size {
            get {
                return ResourceManager.GetString("JsCssExportResult_Size", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        public static string JsCssExportResult_Type {
            get {
                return ResourceManager.GetString("JsCssExportResult_Type", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Url.
        /// </summary>
        public static string JsCssExportResult_Url {
            get {
                return ResourceManager.GetString("JsCssExportResult_Url", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Css.
        /// </summary>
        public static string JsCssExportResultType_Css {
            get {
                return ResourceManager.GetString("JsCssExportResultType_Css", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Js.
        /// </summary>
        public static string JsCssExportResultType_Js {
            get {
                return ResourceManager.GetString("JsCssExportResultType_Js", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attribute.
        /// </summary>
        public static string KeywordPosition_Attribute {
            get {
                return ResourceManager.GetString("KeywordPosition_Attribute", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Context.
        /// </summary>
        public static string KeywordPosition_Context {
            get {
                return ResourceManager.GetString("KeywordPosition_Context", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source.
        /// </summary>
        public static string KeywordPosition_Source {
            get {
                return ResourceManager.GetString("KeywordPosition_Source", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source position.
        /// </summary>
        public static string KeywordPosition_SourcePosition {
            get {
                return ResourceManager.GetString("KeywordPosition_SourcePosition", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag.
        /// </summary>
        public static string KeywordPosition_Tag {
            get {
                return ResourceManager.GetString("KeywordPosition_Tag", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extracted plain text:.
        /// </summary>
        public static string KeywordsAnalyzerPane_Text_ExtractedPlainText {
            get {
                return ResourceManager.GetString("KeywordsAnalyzerPane_Text_ExtractedPlainText", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exclude lists.
        /// </summary>
        public static string KeywordsExcludeList {
            get {
                return ResourceManager.GetString("KeywordsExcludeList", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are no keywords matching input options..
        /// </summary>
        public static string KeywordsReport_Text_NoKeywords {
            get {
                return ResourceManager.GetString("KeywordsReport_Text_NoKeywords", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analysis in progress....
        /// </summary>
        public static string Label_AnalysisInProgress {
            get {
                return ResourceManager.GetString("Label_AnalysisInProgress", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select URL first please..
        /// </summary>
        public static string Label_EmptySelection {
            get {
                return ResourceManager.GetString("Label_EmptySelection", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are no results..
        /// </summary>
        public static string Label_NoResults {
            get {
                return ResourceManager.GetString("Label_NoResults", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Free.
        /// </summary>
        public static string LicenseStatus_Free {
            get {
                return ResourceManager.GetString("LicenseStatus_Free", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Premium.
        /// </summary>
        public static string LicenseStatus_Premium {
            get {
                return ResourceManager.GetString("LicenseStatus_Premium", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trial.
        /// </summary>
        public static string LicenseStatus_Trial {
            get {
                return ResourceManager.GetString("LicenseStatus_Trial", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Commercial.
        /// </summary>
        public static string LicenseType_Commercial {
            get {
                return ResourceManager.GetString("LicenseType_Commercial", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Free.
        /// </summary>
        public static string LicenseType_Free {
            get {
                return ResourceManager.GetString("LicenseType_Free", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Personal.
        /// </summary>
        public static string LicenseType_Personal {
            get {
                return ResourceManager.GetString("LicenseType_Personal", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Premium.
        /// </summary>
        public static string LicenseType_Premium {
            get {
                return ResourceManager.GetString("LicenseType_Premium", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Absolute Url.
        /// </summary>
        public static string Link_AbsoluteUrl {
            get {
                return ResourceManager.GetString("Link_AbsoluteUrl", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Content Length.
        /// </summary>
        public static string Link_ContentLength {
            get {
                return ResourceManager.GetString("Link_ContentLength", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Normalized Url.
        /// </summary>
        public static string Link_DataUrl {
            get {
                return ResourceManager.GetString("Link_DataUrl", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Destination Type.
        /// </summary>
        public static string Link_DestinationType {
            get {
                return ResourceManager.GetString("Link_DestinationType", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link Check.
        /// </summary>
        public static string Link_LinkCheck {
            get {
                return ResourceManager.GetString("Link_LinkCheck", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Content Type.
        /// </summary>
        public static string Link_ResourceType {
            get {
                return ResourceManager.GetString("Link_ResourceType", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unicode Absolute Url.
        /// </summary>
        public static string Link_UnicodeAbsoluteUrl {
            get {
                return ResourceManager.GetString("Link_UnicodeAbsoluteUrl", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check Duration.
        /// </summary>
        public static string LinkCheck_CacheDuration {
            get {
                return ResourceManager.GetString("LinkCheck_CacheDuration", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Checked On.
        /// </summary>
        public static string LinkCheck_CheckDateTime {
            get {
                return ResourceManager.GetString("LinkCheck_CheckDateTime", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
    }
}

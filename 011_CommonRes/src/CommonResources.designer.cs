namespace Common.Res {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class CommonResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CommonResources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Common.Res.CommonResources", typeof(CommonResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All rights reserved.
        /// </summary>
        public static string AboutWindow_Text_AllRightsReserved {
            get {
                return ResourceManager.GetString("AboutWindow_Text_AllRightsReserved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copyright © {0} {1}.
        /// </summary>
        public static string AboutWindow_Text_Copyright {
            get {
                return ResourceManager.GetString("AboutWindow_Text_Copyright", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last update: {0}.
        /// </summary>
        public static string AboutWindow_Text_LastUpdate {
            get {
                return ResourceManager.GetString("AboutWindow_Text_LastUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Licensed to: {0}.
        /// </summary>
        public static string AboutWindow_Text_LicensedTo {
            get {
                return ResourceManager.GetString("AboutWindow_Text_LicensedTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plugins Installed: {0}.
        /// </summary>
        public static string AboutWindow_Text_PluginsInstalled {
            get {
                return ResourceManager.GetString("AboutWindow_Text_PluginsInstalled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Runs on: {0} {1} Processors.
        /// </summary>
        public static string AboutWindow_Text_RunsOn {
            get {
                return ResourceManager.GetString("AboutWindow_Text_RunsOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unlicensed.
        /// </summary>
        public static string AboutWindow_Text_Unlicensed {
            get {
                return ResourceManager.GetString("AboutWindow_Text_Unlicensed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version: {0} {1}.
        /// </summary>
        public static string AboutWindow_Text_Version {
            get {
                return ResourceManager.GetString("AboutWindow_Text_Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Advanced Settings.
        /// </summary>
        public static string AdvancedSettingsPanel_Text_AdvancedSettings {
            get {
                return ResourceManager.GetString("AdvancedSettingsPanel_Text_AdvancedSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to URL Modification.
        /// </summary>
        public static string AdvancedSettingsPanel_Text_UrlModification {
            get {
                return ResourceManager.GetString("AdvancedSettingsPanel_Text_UrlModification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do Nothing.
        /// </summary>
        public static string AfterExportOption_DoNothing {
            get {
                return ResourceManager.GetString("AfterExportOption_DoNothing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open the File.
        /// </summary>
        public static string AfterExportOption_OpenFile {
            get {
                return ResourceManager.GetString("AfterExportOption_OpenFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open file explorer.
        /// </summary>
        public static string AfterExportOption_OpenFileExplorer {
            get {
                return ResourceManager.GetString("AfterExportOption_OpenFileExplorer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average Size KB:.
        /// </summary>
        public static string AnalysisDataSummary_AverageSizeKb {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_AverageSizeKb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average Speed:.
        /// </summary>
        public static string AnalysisDataSummary_AverageSpeed {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_AverageSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Certificates.
        /// </summary>
        public static string AnalysisDataSummary_Certificates {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_Certificates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Content Size:.
        /// </summary>
        public static string AnalysisDataSummary_ContentSize {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_ContentSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Content Size By Page.
        /// </summary>
        public static string AnalysisDataSummary_ContentSizeByPage {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_ContentSizeByPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Content Types.
        /// </summary>
        public static string AnalysisDataSummary_ContentTypes {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_ContentTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cookies.
        /// </summary>
        public static string AnalysisDataSummary_Cookies {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_Cookies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Extraction.
        /// </summary>
        public static string AnalysisDataSummary_DataExtraction {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_DataExtraction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data URLs.
        /// </summary>
        public static string AnalysisDataSummary_DataUrls {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_DataUrls", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Doctypes.
        /// </summary>
        public static string AnalysisDataSummary_Doctypes {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_Doctypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Domains Info.
        /// </summary>
        public static string AnalysisDataSummary_DomainsInfo {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_DomainsInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downloaded:.
        /// </summary>
        public static string AnalysisDataSummary_Downloaded {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_Downloaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downloaded Bytes:.
        /// </summary>
        public static string AnalysisDataSummary_DownloadedBytes {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_DownloadedBytes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dtd.
        /// </summary>
        public static string AnalysisDataSummary_Dtd {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_Dtd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicate Content.
        /// </summary>
        public static string AnalysisDataSummary_DuplicateContent {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_DuplicateContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Elapsed Time:.
        /// </summary>
        public static string AnalysisDataSummary_ElapsedTime {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_ElapsedTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Emails.
        /// </summary>
        public static string AnalysisDataSummary_Emails {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_Emails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Embedded Content.
        /// </summary>
        public static string AnalysisDataSummary_EmbeddedContent {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_EmbeddedContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Errors:.
        /// </summary>
        public static string AnalysisDataSummary_Errors {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_Errors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Forms.
        /// </summary>
        public static string AnalysisDataSummary_Forms {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_Forms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Headers.
        /// </summary>
        public static string AnalysisDataSummary_Headers {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_Headers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Headings.
        /// </summary>
        public static string AnalysisDataSummary_Headings {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_Headings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Images.
        /// </summary>
        public static string AnalysisDataSummary_Images {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_Images", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keywords.
        /// </summary>
        public static string AnalysisDataSummary_Keywords {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_Keywords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Links.
        /// </summary>
        public static string AnalysisDataSummary_Links {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_Links", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Links Checker.
        /// </summary>
        public static string AnalysisDataSummary_LinksChecker {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_LinksChecker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MetaTags.
        /// </summary>
        public static string AnalysisDataSummary_MetaTags {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_MetaTags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resource Links.
        /// </summary>
        public static string AnalysisDataSummary_ResourceLinks {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_ResourceLinks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scripts.
        /// </summary>
        public static string AnalysisDataSummary_Scripts {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_Scripts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SEO Tips.
        /// </summary>
        public static string AnalysisDataSummary_SeoTips {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_SeoTips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skipped URLs.
        /// </summary>
        public static string AnalysisDataSummary_SkippedUrls {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_SkippedUrls", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spellcheck.
        /// </summary>
        public static string AnalysisDataSummary_Spellcheck {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_Spellcheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status Codes.
        /// </summary>
        public static string AnalysisDataSummary_StatusCodes {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_StatusCodes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Styles.
        /// </summary>
        public static string AnalysisDataSummary_Styles {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_Styles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Content Combined.
        /// </summary>
        public static string AnalysisDataSummary_Text_AllTypes {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_Text_AllTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to URLs Count:.
        /// </summary>
        public static string AnalysisDataSummary_UrlsCount {
            get {
                return ResourceManager.GetString("AnalysisDataSummary_UrlsCount", resourceCulture);
            }
        }
    }
}

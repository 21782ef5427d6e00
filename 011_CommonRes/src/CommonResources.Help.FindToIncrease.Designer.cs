#pragma warning disable 1591

namespace Common.Res {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    public partial class CommonResources {
        
        public static string Help_FindSimilarPagesSetupItem_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_FindSimilarPagesSetupItem_Description", resourceCulture);
            }
        }
        
        public static string Help_FindSimilarPagesSetupItem_Limit {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_FindSimilarPagesSetupItem_Limit", resourceCulture);
            }
        }
        
        public static string Help_FindSimilarPagesSetupItem_Operator {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_FindSimilarPagesSetupItem_Operator", resourceCulture);
            }
        }
        
        public static string Help_FindSimilarPagesSetupItem_Source {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_FindSimilarPagesSetupItem_Source", resourceCulture);
            }
        }
        
        public static string Help_GoToSummarizedResults {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_GoToSummarizedResults", resourceCulture);
            }
        }
        
        public static string Help_HexViewer {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_HexViewer", resourceCulture);
            }
        }
        
        public static string Help_HexViewer_Columns {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_HexViewer_Columns", resourceCulture);
            }
        }
        
        public static string Help_HexViewer_Encoding {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_HexViewer_Encoding", resourceCulture);
            }
        }
        
        public static string Help_HexViewer_Offset {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_HexViewer_Offset", resourceCulture);
            }
        }
        
        public static string Help_HexViewerPanel_Browse {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_HexViewerPanel_Browse", resourceCulture);
            }
        }
        
        public static string Help_HexViewerPanel_Load {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_HexViewerPanel_Load", resourceCulture);
            }
        }
        
        public static string Help_HexViewerPanel_PasteFromClipboard {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_HexViewerPanel_PasteFromClipboard", resourceCulture);
            }
        }
        
        public static string Help_HighlightExtractedPlainText {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_HighlightExtractedPlainText", resourceCulture);
            }
        }
        
        public static string Help_HtmlInfo {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_HtmlInfo", resourceCulture);
            }
        }
        
        public static string Help_HtmlInfoPanel_Go {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_HtmlInfoPanel_Go", resourceCulture);
            }
        }
        
        public static string Help_ImportAnalysis {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_ImportAnalysis", resourceCulture);
            }
        }
        
        public static string Help_ImportKeywords {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_ImportKeywords", resourceCulture);
            }
        }
        
        public static string Help_ImportReportSettings {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_ImportReportSettings", resourceCulture);
            }
        }
        
        public static string Help_ImportTemplate {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_ImportTemplate", resourceCulture);
            }
        }
        
        public static string Help_IncludeCertificates {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeCertificates", resourceCulture);
            }
        }
        
        public static string Help_IncludeChecksum {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeChecksum", resourceCulture);
            }
        }
        
        public static string Help_IncludeContentSize {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeContentSize", resourceCulture);
            }
        }
        
        public static string Help_IncludeContentTypes {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeContentTypes", resourceCulture);
            }
        }
        
        public static string Help_IncludeCookies {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeCookies", resourceCulture);
            }
        }
        
        public static string Help_IncludeDns {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeDns", resourceCulture);
            }
        }
        
        public static string Help_IncludeDnsLists {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeDnsLists", resourceCulture);
            }
        }
        
        public static string Help_IncludeDoctype {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeDoctype", resourceCulture);
            }
        }
        
        public static string Help_IncludeDtdValidation {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeDtdValidation", resourceCulture);
            }
        }
        
        public static string Help_IncludeDuplicateContent {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeDuplicateContent", resourceCulture);
            }
        }
        
        public static string Help_IncludeEmails {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeEmails", resourceCulture);
            }
        }
        
        public static string Help_IncludeEmbeddedContent {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeEmbeddedContent", resourceCulture);
            }
        }
        
        public static string Help_IncludeForms {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeForms", resourceCulture);
            }
        }
        
        public static string Help_IncludeHandledUrls {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeHandledUrls", resourceCulture);
            }
        }
        
        public static string Help_IncludeHeaders {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeHeaders", resourceCulture);
            }
        }
        
        public static string Help_IncludeHeadings {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeHeadings", resourceCulture);
            }
        }
        
        public static string Help_IncludeHtmlSource {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeHtmlSource", resourceCulture);
            }
        }
        
        public static string Help_IncludeImages {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeImages", resourceCulture);
            }
        }
        
        public static string Help_IncludeInternalBacklinks {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeInternalBacklinks", resourceCulture);
            }
        }
        
        public static string Help_IncludeKeywords {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeKeywords", resourceCulture);
            }
        }
        
        public static string Help_IncludeLinks {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeLinks", resourceCulture);
            }
        }
        
        public static string Help_IncludeLinksChecker {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeLinksChecker", resourceCulture);
            }
        }
        
        public static string Help_IncludeLoadingTime {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeLoadingTime", resourceCulture);
            }
        }
        
        public static string Help_IncludeMetaTags {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeMetaTags", resourceCulture);
            }
        }
        
        public static string Help_IncludeMinification {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeMinification", resourceCulture);
            }
        }
        
        public static string Help_IncludePlugins {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludePlugins", resourceCulture);
            }
        }
        
        public static string Help_IncludeResourceLinks {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeResourceLinks", resourceCulture);
            }
        }
        
        public static string Help_IncludeScripts {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeScripts", resourceCulture);
            }
        }
        
        public static string Help_IncludeSeoTips {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeSeoTips", resourceCulture);
            }
        }
        
        public static string Help_IncludeSpellcheck {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeSpellcheck", resourceCulture);
            }
        }
        
        public static string Help_IncludeStyles {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeStyles", resourceCulture);
            }
        }
        
        public static string Help_IncludeTargetKeywords {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeTargetKeywords", resourceCulture);
            }
        }
        
        public static string Help_IncludeWarnings {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeWarnings", resourceCulture);
            }
        }
        
        public static string Help_IncludeWhois {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncludeWhois", resourceCulture);
            }
        }
        
        public static string Help_IncreaseContentSize {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Help_IncreaseContentSize", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591

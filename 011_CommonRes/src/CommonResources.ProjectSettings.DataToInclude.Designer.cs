namespace Common.Res {
    public partial class CommonResources {
        
        public static string ProjectSettings_DataExtractionPosition {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_DataExtractionPosition", resourceCulture);
            }
        }
        
        public static string ProjectSettings_DataExtractionRegexDefinitions {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_DataExtractionRegexDefinitions", resourceCulture);
            }
        }
        
        public static string ProjectSettings_DataExtractionTagDefinitions {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_DataExtractionTagDefinitions", resourceCulture);
            }
        }
        
        public static string ProjectSettings_DataExtractionXPathDefinitions {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_DataExtractionXPathDefinitions", resourceCulture);
            }
        }
        
        public static string ProjectSettings_Date {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_Date", resourceCulture);
            }
        }
        
        public static string ProjectSettings_DefaultEncodingCodePage {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_DefaultEncodingCodePage", resourceCulture);
            }
        }
        
        public static string ProjectSettings_DownloadBytesLimit {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_DownloadBytesLimit", resourceCulture);
            }
        }
        
        public static string ProjectSettings_DownloadSpeedLimit {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_DownloadSpeedLimit", resourceCulture);
            }
        }
        
        public static string ProjectSettings_DuplicateContentAreas {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_DuplicateContentAreas", resourceCulture);
            }
        }
        
        public static string ProjectSettings_Error_AcceptEncoding {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_Error_AcceptEncoding", resourceCulture);
            }
        }
        
        public static string ProjectSettings_Error_CustomHeaders {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_Error_CustomHeaders", resourceCulture);
            }
        }
        
        public static string ProjectSettings_Error_DataEmptyChunked {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_Error_DataEmptyChunked", resourceCulture);
            }
        }
        
        public static string ProjectSettings_Error_GetMethodChunked {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_Error_GetMethodChunked", resourceCulture);
            }
        }
        
        public static string ProjectSettings_Error_MethodGetData {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_Error_MethodGetData", resourceCulture);
            }
        }
        
        public static string ProjectSettings_Error_MethodPostData {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_Error_MethodPostData", resourceCulture);
            }
        }
        
        public static string ProjectSettings_Error_Query {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_Error_Query", resourceCulture);
            }
        }
        
        public static string ProjectSettings_Error_SemanticUrlLettersAndDigits {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_Error_SemanticUrlLettersAndDigits", resourceCulture);
            }
        }
        
        public static string ProjectSettings_Error_SemanticUrlSlash {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_Error_SemanticUrlSlash", resourceCulture);
            }
        }
        
        public static string ProjectSettings_ExcludedKeywords {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_ExcludedKeywords", resourceCulture);
            }
        }
        
        public static string ProjectSettings_Expect {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_Expect", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IdleTime {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IdleTime", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IfModifiedSince {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IfModifiedSince", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IgnoredGlobalAttributesAndEvents {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IgnoredGlobalAttributesAndEvents", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IgnoredTagsAndAttributes {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IgnoredTagsAndAttributes", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludeCertificates {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeCertificates", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludeChecksum {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeChecksum", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludeContentSize {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeContentSize", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludeContentTypes {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeContentTypes", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludeCookies {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeCookies", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludeDns {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeDns", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludeDnsLists {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeDnsLists", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludeDoctypes {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeDoctypes", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludeDtd {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeDtd", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludeDuplicateContent {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeDuplicateContent", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludeEmails {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeEmails", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludeEmbeddedContent {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeEmbeddedContent", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludeForms {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeForms", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludeHeaders {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeHeaders", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludeHeadings {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeHeadings", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludeHtmlSource {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeHtmlSource", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludeImages {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeImages", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludeInternalBacklinks {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeInternalBacklinks", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludeKeywords {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeKeywords", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludeLinks {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeLinks", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludeLinksChecker {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeLinksChecker", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludeLoadingTime {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeLoadingTime", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludeMetaTags {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeMetaTags", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludeMinification {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeMinification", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludePlugins {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludePlugins", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludeRegexDataExtraction {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeRegexDataExtraction", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludeResourceLinks {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeResourceLinks", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludeScripts {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeScripts", resourceCulture);
            }
        }
        
        public static string ProjectSettings_IncludeSeoTips {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeSeoTips", resourceCulture);
            }
        }
    }
}

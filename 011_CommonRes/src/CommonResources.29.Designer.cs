namespace Common.Res {
    public partial class CommonResources {
        
        public static string ProjectSettings_DataExtractionPosition {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_DataExtractionPosition", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_DataExtractionRegexDefinitions {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_DataExtractionRegexDefinitions", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_DataExtractionTagDefinitions {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_DataExtractionTagDefinitions", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_DataExtractionXPathDefinitions {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_DataExtractionXPathDefinitions", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_Date {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_Date", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_DefaultEncodingCodePage {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_DefaultEncodingCodePage", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_DownloadBytesLimit {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_DownloadBytesLimit", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_DownloadSpeedLimit {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_DownloadSpeedLimit", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_DuplicateContentAreas {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_DuplicateContentAreas", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_Error_AcceptEncoding {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_Error_AcceptEncoding", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_Error_CustomHeaders {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_Error_CustomHeaders", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_Error_DataEmptyChunked {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_Error_DataEmptyChunked", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_Error_GetMethodChunked {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_Error_GetMethodChunked", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_Error_MethodGetData {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_Error_MethodGetData", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_Error_MethodPostData {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_Error_MethodPostData", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_Error_Query {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_Error_Query", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_Error_SemanticUrlLettersAndDigits {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_Error_SemanticUrlLettersAndDigits", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_Error_SemanticUrlSlash {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_Error_SemanticUrlSlash", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_ExcludedKeywords {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_ExcludedKeywords", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_Expect {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_Expect", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IdleTime {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IdleTime", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IfModifiedSince {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IfModifiedSince", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IgnoredGlobalAttributesAndEvents {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IgnoredGlobalAttributesAndEvents", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IgnoredTagsAndAttributes {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IgnoredTagsAndAttributes", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludeCertificates {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeCertificates", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludeChecksum {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeChecksum", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludeContentSize {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeContentSize", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludeContentTypes {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeContentTypes", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludeCookies {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeCookies", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludeDns {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeDns", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludeDnsLists {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeDnsLists", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludeDoctypes {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeDoctypes", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludeDtd {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeDtd", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludeDuplicateContent {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeDuplicateContent", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludeEmails {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeEmails", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludeEmbeddedContent {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeEmbeddedContent", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludeForms {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeForms", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludeHeaders {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeHeaders", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludeHeadings {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeHeadings", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludeHtmlSource {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeHtmlSource", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludeImages {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeImages", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludeInternalBacklinks {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeInternalBacklinks", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludeKeywords {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeKeywords", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludeLinks {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeLinks", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludeLinksChecker {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeLinksChecker", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludeLoadingTime {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeLoadingTime", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludeMetaTags {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeMetaTags", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludeMinification {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeMinification", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludePlugins {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludePlugins", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludeRegexDataExtraction {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeRegexDataExtraction", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludeResourceLinks {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeResourceLinks", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludeScripts {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeScripts", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ProjectSettings_IncludeSeoTips {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectSettings_IncludeSeoTips", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
    }
}

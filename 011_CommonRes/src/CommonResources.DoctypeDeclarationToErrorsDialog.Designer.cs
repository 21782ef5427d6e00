#pragma warning disable 1591

namespace Common.Res {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class CommonResources {

        public static string DoctypeDeclaration_RegisteredOwner {
            get {
                return ResourceManager.GetString("DoctypeDeclaration_RegisteredOwner", resourceCulture);
            }
        }
        
        public static string DoctypeDeclaration_RootElement {
            get {
                return ResourceManager.GetString("DoctypeDeclaration_RootElement", resourceCulture);
            }
        }
        
        public static string DoctypeDeclaration_Text_Html5 {
            get {
                return ResourceManager.GetString("DoctypeDeclaration_Text_Html5", resourceCulture);
            }
        }
        
        public static string DoctypeDeclaration_Type {
            get {
                return ResourceManager.GetString("DoctypeDeclaration_Type", resourceCulture);
            }
        }
        
        public static string DoctypeDeclaration_Uri {
            get {
                return ResourceManager.GetString("DoctypeDeclaration_Uri", resourceCulture);
            }
        }
        
        public static string DoctypePageControl_Text_DoctypeMissing {
            get {
                return ResourceManager.GetString("DoctypePageControl_Text_DoctypeMissing", resourceCulture);
            }
        }
        
        public static string DoctypePageControl_Text_DoctypeParsingError {
            get {
                return ResourceManager.GetString("DoctypePageControl_Text_DoctypeParsingError", resourceCulture);
            }
        }
        
        public static string DocumentExport_SetupWindow_Text_CantRun {
            get {
                return ResourceManager.GetString("DocumentExport_SetupWindow_Text_CantRun", resourceCulture);
            }
        }
        
        public static string DocumentExport_SetupWindow_Text_NoExcel {
            get {
                return ResourceManager.GetString("DocumentExport_SetupWindow_Text_NoExcel", resourceCulture);
            }
        }
        
        public static string DocumentExport_SetupWindow_Text_NoPdf {
            get {
                return ResourceManager.GetString("DocumentExport_SetupWindow_Text_NoPdf", resourceCulture);
            }
        }
        
        public static string DocumentExport_SetupWindow_Text_NoWord {
            get {
                return ResourceManager.GetString("DocumentExport_SetupWindow_Text_NoWord", resourceCulture);
            }
        }
        
        public static string DocumentExport_SetupWindow_Text_SelectAll {
            get {
                return ResourceManager.GetString("DocumentExport_SetupWindow_Text_SelectAll", resourceCulture);
            }
        }
        
        public static string DocumentExportExtension_Description {
            get {
                return ResourceManager.GetString("DocumentExportExtension_Description", resourceCulture);
            }
        }
        
        public static string DocumentExportExtension_Name {
            get {
                return ResourceManager.GetString("DocumentExportExtension_Name", resourceCulture);
            }
        }
        
        public static string DocumentExportResult_Type {
            get {
                return ResourceManager.GetString("DocumentExportResult_Type", resourceCulture);
            }
        }
        
        public static string DocumentExportResultType_Excel {
            get {
                return ResourceManager.GetString("DocumentExportResultType_Excel", resourceCulture);
            }
        }
        
        public static string DocumentExportResultType_Pdf {
            get {
                return ResourceManager.GetString("DocumentExportResultType_Pdf", resourceCulture);
            }
        }
        
        public static string DocumentExportResultType_Word {
            get {
                return ResourceManager.GetString("DocumentExportResultType_Word", resourceCulture);
            }
        }
        
        public static string DomainInfo_CreationDate {
            get {
                return ResourceManager.GetString("DomainInfo_CreationDate", resourceCulture);
            }
        }
        
        public static string DomainInfo_DnsListLookups {
            get {
                return ResourceManager.GetString("DomainInfo_DnsListLookups", resourceCulture);
            }
        }
        
        public static string DomainInfo_DnsRecords {
            get {
                return ResourceManager.GetString("DomainInfo_DnsRecords", resourceCulture);
            }
        }
        
        public static string DomainInfo_ExpirationDate {
            get {
                return ResourceManager.GetString("DomainInfo_ExpirationDate", resourceCulture);
            }
        }
        
        public static string DomainInfo_Hosts {
            get {
                return ResourceManager.GetString("DomainInfo_Hosts", resourceCulture);
            }
        }
        
        public static string DomainInfo_Name {
            get {
                return ResourceManager.GetString("DomainInfo_Name", resourceCulture);
            }
        }
        
        public static string DomainInfo_Suffix {
            get {
                return ResourceManager.GetString("DomainInfo_Suffix", resourceCulture);
            }
        }
        
        public static string DomainInfo_UpdatedDate {
            get {
                return ResourceManager.GetString("DomainInfo_UpdatedDate", resourceCulture);
            }
        }
        
        public static string DomainInfo_Whois {
            get {
                return ResourceManager.GetString("DomainInfo_Whois", resourceCulture);
            }
        }
        
        public static string DomViewer_Text_Loading {
            get {
                return ResourceManager.GetString("DomViewer_Text_Loading", resourceCulture);
            }
        }
        
        public static string DownloadAnalyzerExtensionResult_ErrorMessage {
            get {
                return ResourceManager.GetString("DownloadAnalyzerExtensionResult_ErrorMessage", resourceCulture);
            }
        }
        
        public static string DownloadAnalyzerExtensionResult_Extension {
            get {
                return ResourceManager.GetString("DownloadAnalyzerExtensionResult_Extension", resourceCulture);
            }
        }
        
        public static string DownloadAnalyzerExtensionResult_MimeType {
            get {
                return ResourceManager.GetString("DownloadAnalyzerExtensionResult_MimeType", resourceCulture);
            }
        }
        
        public static string DownloadAnalyzerExtensionResult_Url {
            get {
                return ResourceManager.GetString("DownloadAnalyzerExtensionResult_Url", resourceCulture);
            }
        }
        
        public static string DtdValidationResult_Exception {
            get {
                return ResourceManager.GetString("DtdValidationResult_Exception", resourceCulture);
            }
        }
        
        public static string DtdValidationResult_Message {
            get {
                return ResourceManager.GetString("DtdValidationResult_Message", resourceCulture);
            }
        }
        
        public static string DtdValidationResult_Severity {
            get {
                return ResourceManager.GetString("DtdValidationResult_Severity", resourceCulture);
            }
        }
        
        public static string DtdValidationResult_SourcePosition {
            get {
                return ResourceManager.GetString("DtdValidationResult_SourcePosition", resourceCulture);
            }
        }
        
        public static string DuplicateContentDashboardPanel_Text_NoResults {
            get {
                return ResourceManager.GetString("DuplicateContentDashboardPanel_Text_NoResults", resourceCulture);
            }
        }
        
        public static string DuplicateContentDashboardPanel_Text_Title {
            get {
                return ResourceManager.GetString("DuplicateContentDashboardPanel_Text_Title", resourceCulture);
            }
        }
        
        public static string DuplicateContentReport_Text_NoRecords {
            get {
                return ResourceManager.GetString("DuplicateContentReport_Text_NoRecords", resourceCulture);
            }
        }
        
        public static string DuplicateUrl_Text_Reason {
            get {
                return ResourceManager.GetString("DuplicateUrl_Text_Reason", resourceCulture);
            }
        }
        
        public static string Engine_Text_LimitAnalysisUrls {
            get {
                return ResourceManager.GetString("Engine_Text_LimitAnalysisUrls", resourceCulture);
            }
        }
        
        public static string EqualsFilterConverter_Text_Empty {
            get {
                return ResourceManager.GetString("EqualsFilterConverter_Text_Empty", resourceCulture);
            }
        }
        
        public static string Error_AreRequired {
            get {
                return ResourceManager.GetString("Error_AreRequired", resourceCulture);
            }
        }
        
        public static string Error_InvalidFilePath {
            get {
                return ResourceManager.GetString("Error_InvalidFilePath", resourceCulture);
            }
        }
        
        public static string Error_InvalidHostnameOrIp {
            get {
                return ResourceManager.GetString("Error_InvalidHostnameOrIp", resourceCulture);
            }
        }
        
        public static string Error_InvalidUrl {
            get {
                return ResourceManager.GetString("Error_InvalidUrl", resourceCulture);
            }
        }
        
        public static string Error_InvalidUrlOrFilePath {
            get {
                return ResourceManager.GetString("Error_InvalidUrlOrFilePath", resourceCulture);
            }
        }
        
        public static string Error_IsRequired {
            get {
                return ResourceManager.GetString("Error_IsRequired", resourceCulture);
            }
        }
        
        public static string ErrorsDashboardPanel_Text_ChartName {
            get {
                return ResourceManager.GetString("ErrorsDashboardPanel_Text_ChartName", resourceCulture);
            }
        }
        
        public static string ErrorsDashboardPanel_Text_NoResults {
            get {
                return ResourceManager.GetString("ErrorsDashboardPanel_Text_NoResults", resourceCulture);
            }
        }
        
        public static string ErrorsDashboardPanel_Text_Title {
            get {
                return ResourceManager.GetString("ErrorsDashboardPanel_Text_Title", resourceCulture);
            }
        }
        
        public static string ErrorsDialog_Text_ConclusionText {
            get {
                return ResourceManager.GetString("ErrorsDialog_Text_ConclusionText", resourceCulture);
            }
        }
        
        public static string ErrorsDialog_Text_IncludeHandledUrls {
            get {
                return ResourceManager.GetString("ErrorsDialog_Text_IncludeHandledUrls", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591

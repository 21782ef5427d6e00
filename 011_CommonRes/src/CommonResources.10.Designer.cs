#pragma warning disable 1591

namespace Common.Res {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class CommonResources {

        public static string DoctypeDeclaration_RegisteredOwner {
            get {
                return ResourceManager.GetString("DoctypeDeclaration_RegisteredOwner", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DoctypeDeclaration_RootElement {
            get {
                return ResourceManager.GetString("DoctypeDeclaration_RootElement", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DoctypeDeclaration_Text_Html5 {
            get {
                return ResourceManager.GetString("DoctypeDeclaration_Text_Html5", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DoctypeDeclaration_Type {
            get {
                return ResourceManager.GetString("DoctypeDeclaration_Type", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DoctypeDeclaration_Uri {
            get {
                return ResourceManager.GetString("DoctypeDeclaration_Uri", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DoctypePageControl_Text_DoctypeMissing {
            get {
                return ResourceManager.GetString("DoctypePageControl_Text_DoctypeMissing", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DoctypePageControl_Text_DoctypeParsingError {
            get {
                return ResourceManager.GetString("DoctypePageControl_Text_DoctypeParsingError", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DocumentExport_SetupWindow_Text_CantRun {
            get {
                return ResourceManager.GetString("DocumentExport_SetupWindow_Text_CantRun", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DocumentExport_SetupWindow_Text_NoExcel {
            get {
                return ResourceManager.GetString("DocumentExport_SetupWindow_Text_NoExcel", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DocumentExport_SetupWindow_Text_NoPdf {
            get {
                return ResourceManager.GetString("DocumentExport_SetupWindow_Text_NoPdf", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DocumentExport_SetupWindow_Text_NoWord {
            get {
                return ResourceManager.GetString("DocumentExport_SetupWindow_Text_NoWord", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DocumentExport_SetupWindow_Text_SelectAll {
            get {
                return ResourceManager.GetString("DocumentExport_SetupWindow_Text_SelectAll", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DocumentExportExtension_Description {
            get {
                return ResourceManager.GetString("DocumentExportExtension_Description", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DocumentExportExtension_Name {
            get {
                return ResourceManager.GetString("DocumentExportExtension_Name", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DocumentExportResult_Type {
            get {
                return ResourceManager.GetString("DocumentExportResult_Type", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DocumentExportResultType_Excel {
            get {
                return ResourceManager.GetString("DocumentExportResultType_Excel", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DocumentExportResultType_Pdf {
            get {
                return ResourceManager.GetString("DocumentExportResultType_Pdf", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DocumentExportResultType_Word {
            get {
                return ResourceManager.GetString("DocumentExportResultType_Word", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DomainInfo_CreationDate {
            get {
                return ResourceManager.GetString("DomainInfo_CreationDate", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DomainInfo_DnsListLookups {
            get {
                return ResourceManager.GetString("DomainInfo_DnsListLookups", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DomainInfo_DnsRecords {
            get {
                return ResourceManager.GetString("DomainInfo_DnsRecords", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DomainInfo_ExpirationDate {
            get {
                return ResourceManager.GetString("DomainInfo_ExpirationDate", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DomainInfo_Hosts {
            get {
                return ResourceManager.GetString("DomainInfo_Hosts", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DomainInfo_Name {
            get {
                return ResourceManager.GetString("DomainInfo_Name", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DomainInfo_Suffix {
            get {
                return ResourceManager.GetString("DomainInfo_Suffix", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DomainInfo_UpdatedDate {
            get {
                return ResourceManager.GetString("DomainInfo_UpdatedDate", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DomainInfo_Whois {
            get {
                return ResourceManager.GetString("DomainInfo_Whois", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DomViewer_Text_Loading {
            get {
                return ResourceManager.GetString("DomViewer_Text_Loading", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DownloadAnalyzerExtensionResult_ErrorMessage {
            get {
                return ResourceManager.GetString("DownloadAnalyzerExtensionResult_ErrorMessage", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DownloadAnalyzerExtensionResult_Extension {
            get {
                return ResourceManager.GetString("DownloadAnalyzerExtensionResult_Extension", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DownloadAnalyzerExtensionResult_MimeType {
            get {
                return ResourceManager.GetString("DownloadAnalyzerExtensionResult_MimeType", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DownloadAnalyzerExtensionResult_Url {
            get {
                return ResourceManager.GetString("DownloadAnalyzerExtensionResult_Url", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DtdValidationResult_Exception {
            get {
                return ResourceManager.GetString("DtdValidationResult_Exception", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DtdValidationResult_Message {
            get {
                return ResourceManager.GetString("DtdValidationResult_Message", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DtdValidationResult_Severity {
            get {
                return ResourceManager.GetString("DtdValidationResult_Severity", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DtdValidationResult_SourcePosition {
            get {
                return ResourceManager.GetString("DtdValidationResult_SourcePosition", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DuplicateContentDashboardPanel_Text_NoResults {
            get {
                return ResourceManager.GetString("DuplicateContentDashboardPanel_Text_NoResults", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DuplicateContentDashboardPanel_Text_Title {
            get {
                return ResourceManager.GetString("DuplicateContentDashboardPanel_Text_Title", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DuplicateContentReport_Text_NoRecords {
            get {
                return ResourceManager.GetString("DuplicateContentReport_Text_NoRecords", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string DuplicateUrl_Text_Reason {
            get {
                return ResourceManager.GetString("DuplicateUrl_Text_Reason", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Engine_Text_LimitAnalysisUrls {
            get {
                return ResourceManager.GetString("Engine_Text_LimitAnalysisUrls", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string EqualsFilterConverter_Text_Empty {
            get {
                return ResourceManager.GetString("EqualsFilterConverter_Text_Empty", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Error_AreRequired {
            get {
                return ResourceManager.GetString("Error_AreRequired", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Error_InvalidFilePath {
            get {
                return ResourceManager.GetString("Error_InvalidFilePath", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Error_InvalidHostnameOrIp {
            get {
                return ResourceManager.GetString("Error_InvalidHostnameOrIp", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Error_InvalidUrl {
            get {
                return ResourceManager.GetString("Error_InvalidUrl", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Error_InvalidUrlOrFilePath {
            get {
                return ResourceManager.GetString("Error_InvalidUrlOrFilePath", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Error_IsRequired {
            get {
                return ResourceManager.GetString("Error_IsRequired", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ErrorsDashboardPanel_Text_ChartName {
            get {
                return ResourceManager.GetString("ErrorsDashboardPanel_Text_ChartName", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ErrorsDashboardPanel_Text_NoResults {
            get {
                return ResourceManager.GetString("ErrorsDashboardPanel_Text_NoResults", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ErrorsDashboardPanel_Text_Title {
            get {
                return ResourceManager.GetString("ErrorsDashboardPanel_Text_Title", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ErrorsDialog_Text_ConclusionText {
            get {
                return ResourceManager.GetString("ErrorsDialog_Text_ConclusionText", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string ErrorsDialog_Text_IncludeHandledUrls {
            get {
                return ResourceManager.GetString("ErrorsDialog_Text_IncludeHandledUrls", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
    }
}

#pragma warning restore 1591

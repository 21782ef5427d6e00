namespace Common.Res {
    public partial class CommonResources {
        
        public static string Title_CopyCodeToClipboard {
            get {
                return ResourceManager.GetString("Title_CopyCodeToClipboard", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CopyDecodedHtml {
            get {
                return ResourceManager.GetString("Title_CopyDecodedHtml", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CopyDoctypeToClipboard {
            get {
                return ResourceManager.GetString("Title_CopyDoctypeToClipboard", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CopyEmailToClipboard {
            get {
                return ResourceManager.GetString("Title_CopyEmailToClipboard", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CopyEncodedHtml {
            get {
                return ResourceManager.GetString("Title_CopyEncodedHtml", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CopyKeyToClipboard {
            get {
                return ResourceManager.GetString("Title_CopyKeyToClipboard", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CopyKeywordToClipboard {
            get {
                return ResourceManager.GetString("Title_CopyKeywordToClipboard", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CopyMessageToClipboard {
            get {
                return ResourceManager.GetString("Title_CopyMessageToClipboard", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CopyNameToClipboard {
            get {
                return ResourceManager.GetString("Title_CopyNameToClipboard", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CopyRecursively {
            get {
                return ResourceManager.GetString("Title_CopyRecursively", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CopySelectionToClipboard {
            get {
                return ResourceManager.GetString("Title_CopySelectionToClipboard", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CopyTextToClipboard {
            get {
                return ResourceManager.GetString("Title_CopyTextToClipboard", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CopyToClipboard {
            get {
                return ResourceManager.GetString("Title_CopyToClipboard", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CopyTypeToClipboard {
            get {
                return ResourceManager.GetString("Title_CopyTypeToClipboard", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CopyUrlToClipboard {
            get {
                return ResourceManager.GetString("Title_CopyUrlToClipboard", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CopyXPath {
            get {
                return ResourceManager.GetString("Title_CopyXPath", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Count {
            get {
                return ResourceManager.GetString("Title_Count", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Created {
            get {
                return ResourceManager.GetString("Title_Created", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CreateFilter {
            get {
                return ResourceManager.GetString("Title_CreateFilter", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CreateMinVersion {
            get {
                return ResourceManager.GetString("Title_CreateMinVersion", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CreateNewProject {
            get {
                return ResourceManager.GetString("Title_CreateNewProject", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Css {
            get {
                return ResourceManager.GetString("Title_Css", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CurrentPane {
            get {
                return ResourceManager.GetString("Title_CurrentPane", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Cut {
            get {
                return ResourceManager.GetString("Title_Cut", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Data {
            get {
                return ResourceManager.GetString("Title_Data", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_DataExport {
            get {
                return ResourceManager.GetString("Title_DataExport", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_DataExtraction {
            get {
                return ResourceManager.GetString("Title_DataExtraction", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_DataFilter {
            get {
                return ResourceManager.GetString("Title_DataFilter", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_DataRecovery {
            get {
                return ResourceManager.GetString("Title_DataRecovery", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_DataUrlMaker {
            get {
                return ResourceManager.GetString("Title_DataUrlMaker", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_DateTime {
            get {
                return ResourceManager.GetString("Title_DateTime", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Days {
            get {
                return ResourceManager.GetString("Title_Days", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Definition {
            get {
                return ResourceManager.GetString("Title_Definition", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Delete {
            get {
                return ResourceManager.GetString("Title_Delete", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_DeleteFilter {
            get {
                return ResourceManager.GetString("Title_DeleteFilter", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_DeleteTemplate {
            get {
                return ResourceManager.GetString("Title_DeleteTemplate", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Density {
            get {
                return ResourceManager.GetString("Title_Density", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Description {
            get {
                return ResourceManager.GetString("Title_Description", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_DetailedResults {
            get {
                return ResourceManager.GetString("Title_DetailedResults", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Details {
            get {
                return ResourceManager.GetString("Title_Details", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_DictionaryInstallation {
            get {
                return ResourceManager.GetString("Title_DictionaryInstallation", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_DictionaryNotInstalled {
            get {
                return ResourceManager.GetString("Title_DictionaryNotInstalled", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_DictionaryUninstallation {
            get {
                return ResourceManager.GetString("Title_DictionaryUninstallation", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_DisableWarning {
            get {
                return ResourceManager.GetString("Title_DisableWarning", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Dns {
            get {
                return ResourceManager.GetString("Title_Dns", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_DnsList {
            get {
                return ResourceManager.GetString("Title_DnsList", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_DnsListLookup {
            get {
                return ResourceManager.GetString("Title_DnsListLookup", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_DnsLists {
            get {
                return ResourceManager.GetString("Title_DnsLists", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_DnsLog {
            get {
                return ResourceManager.GetString("Title_DnsLog", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_DnsLookup {
            get {
                return ResourceManager.GetString("Title_DnsLookup", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_DockWindow {
            get {
                return ResourceManager.GetString("Title_DockWindow", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Document {
            get {
                return ResourceManager.GetString("Title_Document", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Domain {
            get {
                return ResourceManager.GetString("Title_Domain", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_DomViewer {
            get {
                return ResourceManager.GetString("Title_DomViewer", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Download {
            get {
                return ResourceManager.GetString("Title_Download", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
    }
}

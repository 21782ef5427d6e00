namespace Common.Res {
    public partial class CommonResources {
        
        public static string Title_CopyCodeToClipboard {
            get {
                return ResourceManager.GetString("Title_CopyCodeToClipboard", resourceCulture);
            }
        }
        
        public static string Title_CopyDecodedHtml {
            get {
                return ResourceManager.GetString("Title_CopyDecodedHtml", resourceCulture);
            }
        }
        
        public static string Title_CopyDoctypeToClipboard {
            get {
                return ResourceManager.GetString("Title_CopyDoctypeToClipboard", resourceCulture);
            }
        }
        
        public static string Title_CopyEmailToClipboard {
            get {
                return ResourceManager.GetString("Title_CopyEmailToClipboard", resourceCulture);
            }
        }
        
        public static string Title_CopyEncodedHtml {
            get {
                return ResourceManager.GetString("Title_CopyEncodedHtml", resourceCulture);
            }
        }
        
        public static string Title_CopyKeyToClipboard {
            get {
                return ResourceManager.GetString("Title_CopyKeyToClipboard", resourceCulture);
            }
        }
        
        public static string Title_CopyKeywordToClipboard {
            get {
                return ResourceManager.GetString("Title_CopyKeywordToClipboard", resourceCulture);
            }
        }
        
        public static string Title_CopyMessageToClipboard {
            get {
                return ResourceManager.GetString("Title_CopyMessageToClipboard", resourceCulture);
            }
        }
        
        public static string Title_CopyNameToClipboard {
            get {
                return ResourceManager.GetString("Title_CopyNameToClipboard", resourceCulture);
            }
        }
        
        public static string Title_CopyRecursively {
            get {
                return ResourceManager.GetString("Title_CopyRecursively", resourceCulture);
            }
        }
        
        public static string Title_CopySelectionToClipboard {
            get {
                return ResourceManager.GetString("Title_CopySelectionToClipboard", resourceCulture);
            }
        }
        
        public static string Title_CopyTextToClipboard {
            get {
                return ResourceManager.GetString("Title_CopyTextToClipboard", resourceCulture);
            }
        }
        
        public static string Title_CopyToClipboard {
            get {
                return ResourceManager.GetString("Title_CopyToClipboard", resourceCulture);
            }
        }
        
        public static string Title_CopyTypeToClipboard {
            get {
                return ResourceManager.GetString("Title_CopyTypeToClipboard", resourceCulture);
            }
        }
        
        public static string Title_CopyUrlToClipboard {
            get {
                return ResourceManager.GetString("Title_CopyUrlToClipboard", resourceCulture);
            }
        }
        
        public static string Title_CopyXPath {
            get {
                return ResourceManager.GetString("Title_CopyXPath", resourceCulture);
            }
        }
        
        public static string Title_Count {
            get {
                return ResourceManager.GetString("Title_Count", resourceCulture);
            }
        }
        
        public static string Title_Created {
            get {
                return ResourceManager.GetString("Title_Created", resourceCulture);
            }
        }
        
        public static string Title_CreateFilter {
            get {
                return ResourceManager.GetString("Title_CreateFilter", resourceCulture);
            }
        }
        
        public static string Title_CreateMinVersion {
            get {
                return ResourceManager.GetString("Title_CreateMinVersion", resourceCulture);
            }
        }
        
        public static string Title_CreateNewProject {
            get {
                return ResourceManager.GetString("Title_CreateNewProject", resourceCulture);
            }
        }
        
        public static string Title_Css {
            get {
                return ResourceManager.GetString("Title_Css", resourceCulture);
            }
        }
        
        public static string Title_CurrentPane {
            get {
                return ResourceManager.GetString("Title_CurrentPane", resourceCulture);
            }
        }
        
        public static string Title_Cut {
            get {
                return ResourceManager.GetString("Title_Cut", resourceCulture);
            }
        }
        
        public static string Title_Data {
            get {
                return ResourceManager.GetString("Title_Data", resourceCulture);
            }
        }
        
        public static string Title_DataExport {
            get {
                return ResourceManager.GetString("Title_DataExport", resourceCulture);
            }
        }
        
        public static string Title_DataExtraction {
            get {
                return ResourceManager.GetString("Title_DataExtraction", resourceCulture);
            }
        }
        
        public static string Title_DataFilter {
            get {
                return ResourceManager.GetString("Title_DataFilter", resourceCulture);
            }
        }
        
        public static string Title_DataRecovery {
            get {
                return ResourceManager.GetString("Title_DataRecovery", resourceCulture);
            }
        }
        
        public static string Title_DataUrlMaker {
            get {
                return ResourceManager.GetString("Title_DataUrlMaker", resourceCulture);
            }
        }
        
        public static string Title_DateTime {
            get {
                return ResourceManager.GetString("Title_DateTime", resourceCulture);
            }
        }
        
        public static string Title_Days {
            get {
                return ResourceManager.GetString("Title_Days", resourceCulture);
            }
        }
        
        public static string Title_Definition {
            get {
                return ResourceManager.GetString("Title_Definition", resourceCulture);
            }
        }
        
        public static string Title_Delete {
            get {
                return ResourceManager.GetString("Title_Delete", resourceCulture);
            }
        }
        
        public static string Title_DeleteFilter {
            get {
                return ResourceManager.GetString("Title_DeleteFilter", resourceCulture);
            }
        }
        
        public static string Title_DeleteTemplate {
            get {
                return ResourceManager.GetString("Title_DeleteTemplate", resourceCulture);
            }
        }
        
        public static string Title_Density {
            get {
                return ResourceManager.GetString("Title_Density", resourceCulture);
            }
        }
        
        public static string Title_Description {
            get {
                return ResourceManager.GetString("Title_Description", resourceCulture);
            }
        }
        
        public static string Title_DetailedResults {
            get {
                return ResourceManager.GetString("Title_DetailedResults", resourceCulture);
            }
        }
        
        public static string Title_Details {
            get {
                return ResourceManager.GetString("Title_Details", resourceCulture);
            }
        }
        
        public static string Title_DictionaryInstallation {
            get {
                return ResourceManager.GetString("Title_DictionaryInstallation", resourceCulture);
            }
        }
        
        public static string Title_DictionaryNotInstalled {
            get {
                return ResourceManager.GetString("Title_DictionaryNotInstalled", resourceCulture);
            }
        }
        
        public static string Title_DictionaryUninstallation {
            get {
                return ResourceManager.GetString("Title_DictionaryUninstallation", resourceCulture);
            }
        }
        
        public static string Title_DisableWarning {
            get {
                return ResourceManager.GetString("Title_DisableWarning", resourceCulture);
            }
        }
        
        public static string Title_Dns {
            get {
                return ResourceManager.GetString("Title_Dns", resourceCulture);
            }
        }
        
        public static string Title_DnsList {
            get {
                return ResourceManager.GetString("Title_DnsList", resourceCulture);
            }
        }
        
        public static string Title_DnsListLookup {
            get {
                return ResourceManager.GetString("Title_DnsListLookup", resourceCulture);
            }
        }
        
        public static string Title_DnsLists {
            get {
                return ResourceManager.GetString("Title_DnsLists", resourceCulture);
            }
        }
        
        public static string Title_DnsLog {
            get {
                return ResourceManager.GetString("Title_DnsLog", resourceCulture);
            }
        }
        
        public static string Title_DnsLookup {
            get {
                return ResourceManager.GetString("Title_DnsLookup", resourceCulture);
            }
        }
        
        public static string Title_DockWindow {
            get {
                return ResourceManager.GetString("Title_DockWindow", resourceCulture);
            }
        }
        
        public static string Title_Document {
            get {
                return ResourceManager.GetString("Title_Document", resourceCulture);
            }
        }
        
        public static string Title_Domain {
            get {
                return ResourceManager.GetString("Title_Domain", resourceCulture);
            }
        }
        
        public static string Title_DomViewer {
            get {
                return ResourceManager.GetString("Title_DomViewer", resourceCulture);
            }
        }
        
        public static string Title_Download {
            get {
                return ResourceManager.GetString("Title_Download", resourceCulture);
            }
        }
    }
}

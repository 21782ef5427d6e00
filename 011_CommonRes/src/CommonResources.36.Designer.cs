namespace Common.Res {
    public partial class CommonResources {

        public static string Title_AnotherInstanceRunning {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.AnotherInstanceRunning", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Append {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Append", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Application {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Application", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_ApplicationErrorReport {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ApplicationErrorReport", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_ApplicationExit {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ApplicationExit", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_ApplicationLog {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ApplicationLog", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Apply {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Apply", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_ApplyDD {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ApplyDD", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_ApplyTemplate {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ApplyTemplate", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_AskLater {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.AskLater", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Author {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Author", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_AutoComplete {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.AutoComplete", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Back {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Back", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_BackupFile {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.BackupFile", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Browse {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Browse", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_BrowseFile {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.BrowseFile", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Bulk {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Bulk", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Cancel {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Cancel", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CancelChanges {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.CancelChanges", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Certificate {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Certificate", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CertificateHierarchy {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.CertificateHierarchy", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CertificateInfo {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.CertificateInfo", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CertificateViewer {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.CertificateViewer", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_ChangeLicense {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ChangeLicense", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Check {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Check", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CheckAll {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.CheckAll", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CheckingForUpdates {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.CheckingForUpdates", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_ChoosePosition {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ChoosePosition", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_ChooseUrl {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ChooseUrl", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Clear {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Clear", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_ClearAnalysis {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ClearAnalysis", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_ClearHistory {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ClearHistory", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_ClearLog {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ClearLog", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_ClearRecentUrls {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ClearRecentUrls", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_ClearThisList {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ClearThisList", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Close {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Close", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CloseAll {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.CloseAll", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CloseFilter {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.CloseFilter", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_ClosePanes {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ClosePanes", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CodeMinifier {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.CodeMinifier", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Collapse {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Collapse", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CollapseAll {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.CollapseAll", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CollapseGroups {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.CollapseGroups", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CollapseParents {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.CollapseParents", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CompatiblePlugins {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.CompatiblePlugins", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_ConfirmException {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ConfirmException", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_ConfirmLicenseDetails {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ConfirmLicenseDetails", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_ConnectionErrors {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ConnectionErrors", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Content {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Content", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_ContentType {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ContentType", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_ContentTypes {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ContentTypes", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_ContentTypesFilter {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ContentTypesFilter", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Continue {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Continue", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_Copy {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Copy", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string Title_CopyAllToClipboard {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.CopyAllToClipboard", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
    }
}

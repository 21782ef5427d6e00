namespace Common.Res {
    public partial class CommonResources {

        public static string Title_AnotherInstanceRunning {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.AnotherInstanceRunning", resourceCulture);
            }
        }
        
        public static string Title_Append {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Append", resourceCulture);
            }
        }
        
        public static string Title_Application {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Application", resourceCulture);
            }
        }
        
        public static string Title_ApplicationErrorReport {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ApplicationErrorReport", resourceCulture);
            }
        }
        
        public static string Title_ApplicationExit {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ApplicationExit", resourceCulture);
            }
        }
        
        public static string Title_ApplicationLog {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ApplicationLog", resourceCulture);
            }
        }
        
        public static string Title_Apply {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Apply", resourceCulture);
            }
        }
        
        public static string Title_ApplyDD {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ApplyDD", resourceCulture);
            }
        }
        
        public static string Title_ApplyTemplate {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ApplyTemplate", resourceCulture);
            }
        }
        
        public static string Title_AskLater {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.AskLater", resourceCulture);
            }
        }
        
        public static string Title_Author {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Author", resourceCulture);
            }
        }
        
        public static string Title_AutoComplete {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.AutoComplete", resourceCulture);
            }
        }
        
        public static string Title_Back {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Back", resourceCulture);
            }
        }
        
        public static string Title_BackupFile {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.BackupFile", resourceCulture);
            }
        }
        
        public static string Title_Browse {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Browse", resourceCulture);
            }
        }
        
        public static string Title_BrowseFile {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.BrowseFile", resourceCulture);
            }
        }
        
        public static string Title_Bulk {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Bulk", resourceCulture);
            }
        }
        
        public static string Title_Cancel {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Cancel", resourceCulture);
            }
        }
        
        public static string Title_CancelChanges {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.CancelChanges", resourceCulture);
            }
        }
        
        public static string Title_Certificate {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Certificate", resourceCulture);
            }
        }
        
        public static string Title_CertificateHierarchy {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.CertificateHierarchy", resourceCulture);
            }
        }
        
        public static string Title_CertificateInfo {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.CertificateInfo", resourceCulture);
            }
        }
        
        public static string Title_CertificateViewer {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.CertificateViewer", resourceCulture);
            }
        }
        
        public static string Title_ChangeLicense {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ChangeLicense", resourceCulture);
            }
        }
        
        public static string Title_Check {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Check", resourceCulture);
            }
        }
        
        public static string Title_CheckAll {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.CheckAll", resourceCulture);
            }
        }
        
        public static string Title_CheckingForUpdates {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.CheckingForUpdates", resourceCulture);
            }
        }
        
        public static string Title_ChoosePosition {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ChoosePosition", resourceCulture);
            }
        }
        
        public static string Title_ChooseUrl {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ChooseUrl", resourceCulture);
            }
        }
        
        public static string Title_Clear {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Clear", resourceCulture);
            }
        }
        
        public static string Title_ClearAnalysis {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ClearAnalysis", resourceCulture);
            }
        }
        
        public static string Title_ClearHistory {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ClearHistory", resourceCulture);
            }
        }
        
        public static string Title_ClearLog {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ClearLog", resourceCulture);
            }
        }
        
        public static string Title_ClearRecentUrls {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ClearRecentUrls", resourceCulture);
            }
        }
        
        public static string Title_ClearThisList {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ClearThisList", resourceCulture);
            }
        }
        
        public static string Title_Close {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Close", resourceCulture);
            }
        }
        
        public static string Title_CloseAll {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.CloseAll", resourceCulture);
            }
        }
        
        public static string Title_CloseFilter {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.CloseFilter", resourceCulture);
            }
        }
        
        public static string Title_ClosePanes {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ClosePanes", resourceCulture);
            }
        }
        
        public static string Title_CodeMinifier {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.CodeMinifier", resourceCulture);
            }
        }
        
        public static string Title_Collapse {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Collapse", resourceCulture);
            }
        }
        
        public static string Title_CollapseAll {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.CollapseAll", resourceCulture);
            }
        }
        
        public static string Title_CollapseGroups {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.CollapseGroups", resourceCulture);
            }
        }
        
        public static string Title_CollapseParents {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.CollapseParents", resourceCulture);
            }
        }
        
        public static string Title_CompatiblePlugins {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.CompatiblePlugins", resourceCulture);
            }
        }
        
        public static string Title_ConfirmException {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ConfirmException", resourceCulture);
            }
        }
        
        public static string Title_ConfirmLicenseDetails {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ConfirmLicenseDetails", resourceCulture);
            }
        }
        
        public static string Title_ConnectionErrors {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ConnectionErrors", resourceCulture);
            }
        }
        
        public static string Title_Content {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Content", resourceCulture);
            }
        }
        
        public static string Title_ContentType {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ContentType", resourceCulture);
            }
        }
        
        public static string Title_ContentTypes {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ContentTypes", resourceCulture);
            }
        }
        
        public static string Title_ContentTypesFilter {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.ContentTypesFilter", resourceCulture);
            }
        }
        
        public static string Title_Continue {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Continue", resourceCulture);
            }
        }
        
        public static string Title_Copy {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.Copy", resourceCulture);
            }
        }
        
        public static string Title_CopyAllToClipboard {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title.CopyAllToClipboard", resourceCulture);
            }
        }
    }
}

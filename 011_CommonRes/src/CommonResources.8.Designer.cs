namespace Common.Res {
    public partial class CommonResources {
        public static string DialogText_NoDataToExport {
            get {
                return ResourceManager.GetString("DialogText_NoDataToExport", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_NodeNotFound {
            get {
                return ResourceManager.GetString("DialogText_NodeNotFound", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_NoItemsParsedFromFile {
            get {
                return ResourceManager.GetString("DialogText_NoItemsParsedFromFile", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_NoItemsSelected {
            get {
                return ResourceManager.GetString("DialogText_NoItemsSelected", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_NotKeywordsParsed {
            get {
                return ResourceManager.GetString("DialogText_NotKeywordsParsed", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_NoUpdatesAvailable {
            get {
                return ResourceManager.GetString("DialogText_NoUpdatesAvailable", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_NoUrlsAdded {
            get {
                return ResourceManager.GetString("DialogText_NoUrlsAdded", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_NoUrlsParsed {
            get {
                return ResourceManager.GetString("DialogText_NoUrlsParsed", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_NumberOfConnectionErrorsExceedsX {
            get {
                return ResourceManager.GetString("DialogText_NumberOfConnectionErrorsExceedsX", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_OperationCantRun {
            get {
                return ResourceManager.GetString("DialogText_OperationCantRun", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_OverwriteFiles {
            get {
                return ResourceManager.GetString("DialogText_OverwriteFiles", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_PackageInstalled {
            get {
                return ResourceManager.GetString("DialogText_PackageInstalled", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_PackageInstallFailed {
            get {
                return ResourceManager.GetString("DialogText_PackageInstallFailed", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_PackageReinstall {
            get {
                return ResourceManager.GetString("DialogText_PackageReinstall", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_PackageUninstalled {
            get {
                return ResourceManager.GetString("DialogText_PackageUninstalled", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_PluginWasSuccessfullyLoaded {
            get {
                return ResourceManager.GetString("DialogText_PluginWasSuccessfullyLoaded", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_ProjectSaveAfterWordIgnore {
            get {
                return ResourceManager.GetString("DialogText_ProjectSaveAfterWordIgnore", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_ProjectSettingsErrors {
            get {
                return ResourceManager.GetString("DialogText_ProjectSettingsErrors", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_ProjectWasMigrated {
            get {
                return ResourceManager.GetString("DialogText_ProjectWasMigrated", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_PublicSuffixListAlreadyUpdated {
            get {
                return ResourceManager.GetString("DialogText_PublicSuffixListAlreadyUpdated", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_RecoveryFail {
            get {
                return ResourceManager.GetString("DialogText_RecoveryFail", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_RecoveryPartly {
            get {
                return ResourceManager.GetString("DialogText_RecoveryPartly", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_RecoverySuccess {
            get {
                return ResourceManager.GetString("DialogText_RecoverySuccess", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_ReinstallDictionary {
            get {
                return ResourceManager.GetString("DialogText_ReinstallDictionary", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_RemoveAllItems {
            get {
                return ResourceManager.GetString("DialogText_RemoveAllItems", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_RemoveFilters {
            get {
                return ResourceManager.GetString("DialogText_RemoveFilters", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_RemoveWarningException {
            get {
                return ResourceManager.GetString("DialogText_RemoveWarningException", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_ResetAllOptions {
            get {
                return ResourceManager.GetString("DialogText_ResetAllOptions", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_ResetAllWarnings {
            get {
                return ResourceManager.GetString("DialogText_ResetAllWarnings", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_ResetPaneOptions {
            get {
                return ResourceManager.GetString("DialogText_ResetPaneOptions", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_RestartAfterOptionsImport {
            get {
                return ResourceManager.GetString("DialogText_RestartAfterOptionsImport", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_SendingErrorFailed {
            get {
                return ResourceManager.GetString("DialogText_SendingErrorFailed", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_SitemapItemsAlreadyExist {
            get {
                return ResourceManager.GetString("DialogText_SitemapItemsAlreadyExist", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_SkipWizardSteps {
            get {
                return ResourceManager.GetString("DialogText_SkipWizardSteps", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_SoftwareUpdated {
            get {
                return ResourceManager.GetString("DialogText_SoftwareUpdated", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_SpecifyUrlSource {
            get {
                return ResourceManager.GetString("DialogText_SpecifyUrlSource", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_StartOfDocument {
            get {
                return ResourceManager.GetString("DialogText_StartOfDocument", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_StartOfList {
            get {
                return ResourceManager.GetString("DialogText_StartOfList", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_TemplateOverwrite {
            get {
                return ResourceManager.GetString("DialogText_TemplateOverwrite", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_TextNotFound {
            get {
                return ResourceManager.GetString("DialogText_TextNotFound", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_ThanksSendingFeedback {
            get {
                return ResourceManager.GetString("DialogText_ThanksSendingFeedback", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_UnhandledErrorRecovery {
            get {
                return ResourceManager.GetString("DialogText_UnhandledErrorRecovery", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_UninstallAllPlugins {
            get {
                return ResourceManager.GetString("DialogText_UninstallAllPlugins", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_UninstallDictionary {
            get {
                return ResourceManager.GetString("DialogText_UninstallDictionary", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_UninstallPackage {
            get {
                return ResourceManager.GetString("DialogText_UninstallPackage", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_UnsavedProject {
            get {
                return ResourceManager.GetString("DialogText_UnsavedProject", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_UnsavedProjectOnExit {
            get {
                return ResourceManager.GetString("DialogText_UnsavedProjectOnExit", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_UnsuitableLicense {
            get {
                return ResourceManager.GetString("DialogText_UnsuitableLicense", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_UpdateError {
            get {
                return ResourceManager.GetString("DialogText_UpdateError", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_UpdateServiceUnavailable {
            get {
                return ResourceManager.GetString("DialogText_UpdateServiceUnavailable", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_UrlAlreadyExists {
            get {
                return ResourceManager.GetString("DialogText_UrlAlreadyExists", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_UrlsExportFinished {
            get {
                return ResourceManager.GetString("DialogText_UrlsExportFinished", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_WhoisRecordExported {
            get {
                return ResourceManager.GetString("DialogText_WhoisRecordExported", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        public static string DialogText_WindowContainsUnsavedItems {
            get {
                return ResourceManager.GetString("DialogText_WindowContainsUnsavedItems", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
    }
}

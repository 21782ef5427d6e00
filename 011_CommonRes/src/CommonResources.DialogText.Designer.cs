namespace Common.Res {
    public partial class CommonResources {
        public static string DialogText_NoDataToExport {
            get {
                return ResourceManager.GetString("DialogText_NoDataToExport", resourceCulture);
            }
        }
        public static string DialogText_NodeNotFound {
            get {
                return ResourceManager.GetString("DialogText_NodeNotFound", resourceCulture);
            }
        }
        public static string DialogText_NoItemsParsedFromFile {
            get {
                return ResourceManager.GetString("DialogText_NoItemsParsedFromFile", resourceCulture);
            }
        }
        public static string DialogText_NoItemsSelected {
            get {
                return ResourceManager.GetString("DialogText_NoItemsSelected", resourceCulture);
            }
        }
        public static string DialogText_NotKeywordsParsed {
            get {
                return ResourceManager.GetString("DialogText_NotKeywordsParsed", resourceCulture);
            }
        }
        public static string DialogText_NoUpdatesAvailable {
            get {
                return ResourceManager.GetString("DialogText_NoUpdatesAvailable", resourceCulture);
            }
        }
        public static string DialogText_NoUrlsAdded {
            get {
                return ResourceManager.GetString("DialogText_NoUrlsAdded", resourceCulture);
            }
        }
        public static string DialogText_NoUrlsParsed {
            get {
                return ResourceManager.GetString("DialogText_NoUrlsParsed", resourceCulture);
            }
        }
        public static string DialogText_NumberOfConnectionErrorsExceedsX {
            get {
                return ResourceManager.GetString("DialogText_NumberOfConnectionErrorsExceedsX", resourceCulture);
            }
        }
        public static string DialogText_OperationCantRun {
            get {
                return ResourceManager.GetString("DialogText_OperationCantRun", resourceCulture);
            }
        }
        public static string DialogText_OverwriteFiles {
            get {
                return ResourceManager.GetString("DialogText_OverwriteFiles", resourceCulture);
            }
        }
        public static string DialogText_PackageInstalled {
            get {
                return ResourceManager.GetString("DialogText_PackageInstalled", resourceCulture);
            }
        }
        public static string DialogText_PackageInstallFailed {
            get {
                return ResourceManager.GetString("DialogText_PackageInstallFailed", resourceCulture);
            }
        }
        public static string DialogText_PackageReinstall {
            get {
                return ResourceManager.GetString("DialogText_PackageReinstall", resourceCulture);
            }
        }
        public static string DialogText_PackageUninstalled {
            get {
                return ResourceManager.GetString("DialogText_PackageUninstalled", resourceCulture);
            }
        }
        public static string DialogText_PluginWasSuccessfullyLoaded {
            get {
                return ResourceManager.GetString("DialogText_PluginWasSuccessfullyLoaded", resourceCulture);
            }
        }
        public static string DialogText_ProjectSaveAfterWordIgnore {
            get {
                return ResourceManager.GetString("DialogText_ProjectSaveAfterWordIgnore", resourceCulture);
            }
        }
        public static string DialogText_ProjectSettingsErrors {
            get {
                return ResourceManager.GetString("DialogText_ProjectSettingsErrors", resourceCulture);
            }
        }
        public static string DialogText_ProjectWasMigrated {
            get {
                return ResourceManager.GetString("DialogText_ProjectWasMigrated", resourceCulture);
            }
        }
        public static string DialogText_PublicSuffixListAlreadyUpdated {
            get {
                return ResourceManager.GetString("DialogText_PublicSuffixListAlreadyUpdated", resourceCulture);
            }
        }
        public static string DialogText_RecoveryFail {
            get {
                return ResourceManager.GetString("DialogText_RecoveryFail", resourceCulture);
            }
        }
        public static string DialogText_RecoveryPartly {
            get {
                return ResourceManager.GetString("DialogText_RecoveryPartly", resourceCulture);
            }
        }
        public static string DialogText_RecoverySuccess {
            get {
                return ResourceManager.GetString("DialogText_RecoverySuccess", resourceCulture);
            }
        }
        public static string DialogText_ReinstallDictionary {
            get {
                return ResourceManager.GetString("DialogText_ReinstallDictionary", resourceCulture);
            }
        }
        public static string DialogText_RemoveAllItems {
            get {
                return ResourceManager.GetString("DialogText_RemoveAllItems", resourceCulture);
            }
        }
        public static string DialogText_RemoveFilters {
            get {
                return ResourceManager.GetString("DialogText_RemoveFilters", resourceCulture);
            }
        }
        public static string DialogText_RemoveWarningException {
            get {
                return ResourceManager.GetString("DialogText_RemoveWarningException", resourceCulture);
            }
        }
        public static string DialogText_ResetAllOptions {
            get {
                return ResourceManager.GetString("DialogText_ResetAllOptions", resourceCulture);
            }
        }
        public static string DialogText_ResetAllWarnings {
            get {
                return ResourceManager.GetString("DialogText_ResetAllWarnings", resourceCulture);
            }
        }
        public static string DialogText_ResetPaneOptions {
            get {
                return ResourceManager.GetString("DialogText_ResetPaneOptions", resourceCulture);
            }
        }
        public static string DialogText_RestartAfterOptionsImport {
            get {
                return ResourceManager.GetString("DialogText_RestartAfterOptionsImport", resourceCulture);
            }
        }
        public static string DialogText_SendingErrorFailed {
            get {
                return ResourceManager.GetString("DialogText_SendingErrorFailed", resourceCulture);
            }
        }
        public static string DialogText_SitemapItemsAlreadyExist {
            get {
                return ResourceManager.GetString("DialogText_SitemapItemsAlreadyExist", resourceCulture);
            }
        }
        public static string DialogText_SkipWizardSteps {
            get {
                return ResourceManager.GetString("DialogText_SkipWizardSteps", resourceCulture);
            }
        }
        public static string DialogText_SoftwareUpdated {
            get {
                return ResourceManager.GetString("DialogText_SoftwareUpdated", resourceCulture);
            }
        }
        public static string DialogText_SpecifyUrlSource {
            get {
                return ResourceManager.GetString("DialogText_SpecifyUrlSource", resourceCulture);
            }
        }
        public static string DialogText_StartOfDocument {
            get {
                return ResourceManager.GetString("DialogText_StartOfDocument", resourceCulture);
            }
        }
        public static string DialogText_StartOfList {
            get {
                return ResourceManager.GetString("DialogText_StartOfList", resourceCulture);
            }
        }
        public static string DialogText_TemplateOverwrite {
            get {
                return ResourceManager.GetString("DialogText_TemplateOverwrite", resourceCulture);
            }
        }
        public static string DialogText_TextNotFound {
            get {
                return ResourceManager.GetString("DialogText_TextNotFound", resourceCulture);
            }
        }
        public static string DialogText_ThanksSendingFeedback {
            get {
                return ResourceManager.GetString("DialogText_ThanksSendingFeedback", resourceCulture);
            }
        }
        public static string DialogText_UnhandledErrorRecovery {
            get {
                return ResourceManager.GetString("DialogText_UnhandledErrorRecovery", resourceCulture);
            }
        }
        public static string DialogText_UninstallAllPlugins {
            get {
                return ResourceManager.GetString("DialogText_UninstallAllPlugins", resourceCulture);
            }
        }
        public static string DialogText_UninstallDictionary {
            get {
                return ResourceManager.GetString("DialogText_UninstallDictionary", resourceCulture);
            }
        }
        public static string DialogText_UninstallPackage {
            get {
                return ResourceManager.GetString("DialogText_UninstallPackage", resourceCulture);
            }
        }
        public static string DialogText_UnsavedProject {
            get {
                return ResourceManager.GetString("DialogText_UnsavedProject", resourceCulture);
            }
        }
        public static string DialogText_UnsavedProjectOnExit {
            get {
                return ResourceManager.GetString("DialogText_UnsavedProjectOnExit", resourceCulture);
            }
        }
        public static string DialogText_UnsuitableLicense {
            get {
                return ResourceManager.GetString("DialogText_UnsuitableLicense", resourceCulture);
            }
        }
        public static string DialogText_UpdateError {
            get {
                return ResourceManager.GetString("DialogText_UpdateError", resourceCulture);
            }
        }
        public static string DialogText_UpdateServiceUnavailable {
            get {
                return ResourceManager.GetString("DialogText_UpdateServiceUnavailable", resourceCulture);
            }
        }
        public static string DialogText_UrlAlreadyExists {
            get {
                return ResourceManager.GetString("DialogText_UrlAlreadyExists", resourceCulture);
            }
        }
        public static string DialogText_UrlsExportFinished {
            get {
                return ResourceManager.GetString("DialogText_UrlsExportFinished", resourceCulture);
            }
        }
        public static string DialogText_WhoisRecordExported {
            get {
                return ResourceManager.GetString("DialogText_WhoisRecordExported", resourceCulture);
            }
        }
        public static string DialogText_WindowContainsUnsavedItems {
            get {
                return ResourceManager.GetString("DialogText_WindowContainsUnsavedItems", resourceCulture);
            }
        }
    }
}

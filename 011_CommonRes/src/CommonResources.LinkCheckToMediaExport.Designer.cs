namespace Common.Res {
    using System;
    
    
    public partial class CommonResources {

        /// <summary>
        ///   Looks up a localized string similar to Content-Length.
        /// </summary>
        public static string LinkCheck_ContentLength {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkCheck_ContentLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Content-Type.
        /// </summary>
        public static string LinkCheck_ContentType {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkCheck_ContentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Destination type.
        /// </summary>
        public static string LinkCheck_DestinationType {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkCheck_DestinationType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error message.
        /// </summary>
        public static string LinkCheck_ErrorMessage {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkCheck_ErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exception status.
        /// </summary>
        public static string LinkCheck_ExceptionStatus {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkCheck_ExceptionStatus", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Headers.
        /// </summary>
        public static string LinkCheck_Headers {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkCheck_Headers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is cacheable.
        /// </summary>
        public static string LinkCheck_IsCacheable {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkCheck_IsCacheable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load time.
        /// </summary>
        public static string LinkCheck_LoadTime {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkCheck_LoadTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minification.
        /// </summary>
        public static string LinkCheck_Minification {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkCheck_Minification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minified status.
        /// </summary>
        public static string LinkCheck_MinifiedStatus {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkCheck_MinifiedStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Occurrences.
        /// </summary>
        public static string LinkCheck_Occurrences {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkCheck_Occurrences", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resource type.
        /// </summary>
        public static string LinkCheck_ResourceType {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkCheck_ResourceType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size.
        /// </summary>
        public static string LinkCheck_Size {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkCheck_Size", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        public static string LinkCheck_Status {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkCheck_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status code.
        /// </summary>
        public static string LinkCheck_StatusCode {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkCheck_StatusCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status description.
        /// </summary>
        public static string LinkCheck_StatusDescription {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkCheck_StatusDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to URL.
        /// </summary>
        public static string LinkCheck_Url {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkCheck_Url", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valid.
        /// </summary>
        public static string LinkCheck_Valid {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkCheck_Valid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Checked links by resource type.
        /// </summary>
        public static string LinkCheckDashboardPanel_Text_ChartName {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkCheckDashboardPanel_Text_ChartName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No links.
        /// </summary>
        public static string LinkCheckDashboardPanel_Text_NoResults {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkCheckDashboardPanel_Text_NoResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Issues ({0}).
        /// </summary>
        public static string LinkCheckDashboardPanel_Text_Title {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkCheckDashboardPanel_Text_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Header key.
        /// </summary>
        public static string LinkCheckHeader_Key {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkCheckHeader_Key", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Header value.
        /// </summary>
        public static string LinkCheckHeader_Value {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkCheckHeader_Value", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Occurrences.
        /// </summary>
        public static string LinkOccurrence_Count {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkOccurrence_Count", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Positions.
        /// </summary>
        public static string LinkOccurrence_Positions {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkOccurrence_Positions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HTML.
        /// </summary>
        public static string LinkOccurrencePosition_Html {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkOccurrencePosition_Html", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source (Start line - Start column - End line - End column).
        /// </summary>
        public static string LinkOccurrencePosition_SourcePosition {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkOccurrencePosition_SourcePosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No details.
        /// </summary>
        public static string LinkOccurrencesDetailedPanel_Text_NoPosition {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkOccurrencesDetailedPanel_Text_NoPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click on Setup button in order to start the process of adding new page to the Links Checker list manually.
        /// </summary>
        public static string LinksChecker_SetupWindow_Text_CantRun {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinksChecker_SetupWindow_Text_CantRun", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Links Checker is not configured for the current view. Links Checker optimizes its resources by checking only pages that are added explicitly and reports per page. Click on the Setup button to start the Links Checker for this page.
        /// </summary>
        public static string LinksChecker_SetupWindow_Text_CantRunLinksChecker {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinksChecker_SetupWindow_Text_CantRunLinksChecker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check correctness of links on the current page..
        /// </summary>
        public static string LinksCheckerExtension_Description {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinksCheckerExtension_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Links Checker.
        /// </summary>
        public static string LinksCheckerExtension_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinksCheckerExtension_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parallel.
        /// </summary>
        public static string LinksCheckerMode_Parallel {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinksCheckerMode_Parallel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serial.
        /// </summary>
        public static string LinksCheckerMode_Serial {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinksCheckerMode_Serial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Links Check Report contains no records..
        /// </summary>
        public static string LinksCheckerReport_Text_NoRecords {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinksCheckerReport_Text_NoRecords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Destination types are empty. You need to choose at least one destination type in order to configure Links Checker properly..
        /// </summary>
        public static string LinksCheckerSetup_Error_NoDestinationTypes {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinksCheckerSetup_Error_NoDestinationTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resource types are empty. You need to choose at least one resource type in order to configure Links Checker properly..
        /// </summary>
        public static string LinksCheckerSetup_Error_NoResourceTypes {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinksCheckerSetup_Error_NoResourceTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In order to configure Links Checker properly you need to choose at least one destination type and one resource type.
        ///Please note that Links Checker optimizes its resources by checking only pages that are added explicitly and reports per page..
        /// </summary>
        public static string LinksCheckerWizardPart_Text_Description {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinksCheckerWizardPart_Text_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Destination types to check.
        /// </summary>
        public static string LinksCheckerWizardPart_Text_DestinationTypes {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinksCheckerWizardPart_Text_DestinationTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resource types to check.
        /// </summary>
        public static string LinksCheckerWizardPart_Text_ResourceTypes {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinksCheckerWizardPart_Text_ResourceTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Links checker.
        /// </summary>
        public static string LinksCheckerWizardPart_Text_Title {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinksCheckerWizardPart_Text_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License has been loaded successfully! Please restart the solution to be sure that changes are applied..
        /// </summary>
        public static string LoadLicenseDialog_Text_LicenseLoaded {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LoadLicenseDialog_Text_LicenseLoaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to days.
        /// </summary>
        public static string MainWindow_Text_Days {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MainWindow_Text_Days", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to days left in trial period.
        /// </summary>
        public static string MainWindow_Text_DaysLeftInTrial {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MainWindow_Text_DaysLeftInTrial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Domains Manager.
        /// </summary>
        public static string MainWindow_Text_DomainsManager {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MainWindow_Text_DomainsManager", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Links Checker.
        /// </summary>
        public static string MainWindow_Text_LinksChecker {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MainWindow_Text_LinksChecker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Data sources are available..
        /// </summary>
        public static string MainWindow_Text_NoDataFilter {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MainWindow_Text_NoDataFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trial.
        /// </summary>
        public static string MainWindow_Text_Trial {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MainWindow_Text_Trial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You have.
        /// </summary>
        public static string MainWindow_Text_YouHave {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MainWindow_Text_YouHave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click on Setup button in order to start the process of adding new page to the Media Export list manually..
        /// </summary>
        public static string MediaExport_SetupWindow_Text_CantRun {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MediaExport_SetupWindow_Text_CantRun", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please note that Media Export is not configured for the current view. Media Export optimizes its resources by checking only pages that are added explicitly and reports per page. Click on the Setup button to start the Media Export for this page..
        /// </summary>
        public static string MediaExport_SetupWindow_Text_NoImages {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MediaExport_SetupWindow_Text_NoImages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please note that Links Checker is not configured for the current view. Links Checker optimizes its resources by checking only pages that are added explicitly and reports per page. Click on the Setup button to start the Media Export for this page..
        /// </summary>
        public static string MediaExport_SetupWindow_Text_NoSounds {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MediaExport_SetupWindow_Text_NoSounds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please note that Links Checker is not configured for the current view. Links Checker optimizes its resources by checking only pages that are added explicitly and reports per page. Click on the Setup button to start the Media Export for this page..
        /// </summary>
        public static string MediaExport_SetupWindow_Text_NoVideos {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MediaExport_SetupWindow_Text_NoVideos", resourceCulture);
            }
        }
    }
}

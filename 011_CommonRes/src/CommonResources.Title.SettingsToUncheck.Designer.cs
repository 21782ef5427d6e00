namespace Common.Res {
    public partial class CommonResources {
        
        public static string Title_Settings {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_Settings", resourceCulture);
            }
        }
        
        public static string Title_Show {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_Show", resourceCulture);
            }
        }
        
        public static string Title_ShowCertificate {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_ShowCertificate", resourceCulture);
            }
        }
        
        public static string Title_ShowDetail {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_ShowDetail", resourceCulture);
            }
        }
        
        public static string Title_ShowDevTools {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_ShowDevTools", resourceCulture);
            }
        }
        
        public static string Title_ShowEndOfLine {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_ShowEndOfLine", resourceCulture);
            }
        }
        
        public static string Title_ShowErrors {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_ShowErrors", resourceCulture);
            }
        }
        
        public static string Title_ShowExifInfo {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_ShowExifInfo", resourceCulture);
            }
        }
        
        public static string Title_ShowHelp {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_ShowHelp", resourceCulture);
            }
        }
        
        public static string Title_ShowHtmlDefinition {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_ShowHtmlDefinition", resourceCulture);
            }
        }
        
        public static string Title_ShowInfo {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_ShowInfo", resourceCulture);
            }
        }
        
        public static string Title_ShowInSummarized {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_ShowInSummarized", resourceCulture);
            }
        }
        
        public static string Title_ShowLineNumbers {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_ShowLineNumbers", resourceCulture);
            }
        }
        
        public static string Title_ShowSpaces {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_ShowSpaces", resourceCulture);
            }
        }
        
        public static string Title_ShowTabs {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_ShowTabs", resourceCulture);
            }
        }
        
        public static string Title_SitemapGenerator {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_SitemapGenerator", resourceCulture);
            }
        }
        
        public static string Title_Size {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_Size", resourceCulture);
            }
        }
        
        public static string Title_SizeInBytes {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_SizeInBytes", resourceCulture);
            }
        }
        
        public static string Title_SoftwareUpdate {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_SoftwareUpdate", resourceCulture);
            }
        }
        
        public static string Title_Sort {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_Sort", resourceCulture);
            }
        }
        
        public static string Title_Sounds {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_Sounds", resourceCulture);
            }
        }
        
        public static string Title_SourceCode {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_SourceCode", resourceCulture);
            }
        }
        
        public static string Title_Spellcheck {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_Spellcheck", resourceCulture);
            }
        }
        
        public static string Title_SpellcheckDictionaries {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_SpellcheckDictionaries", resourceCulture);
            }
        }
        
        public static string Title_SpellcheckSuggestions {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_SpellcheckSuggestions", resourceCulture);
            }
        }
        
        public static string Title_Start {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_Start", resourceCulture);
            }
        }
        
        public static string Title_StartCrawling {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_StartCrawling", resourceCulture);
            }
        }
        
        public static string Title_StartProjectWizard {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_StartProjectWizard", resourceCulture);
            }
        }
        
        public static string Title_StartShortcut {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_StartShortcut", resourceCulture);
            }
        }
        
        public static string Title_Status {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_Status", resourceCulture);
            }
        }
        
        public static string Title_StatusCode {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_StatusCode", resourceCulture);
            }
        }
        
        public static string Title_Stop {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_Stop", resourceCulture);
            }
        }
        
        public static string Title_StopShortcut {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_StopShortcut", resourceCulture);
            }
        }
        
        public static string Title_Subject {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_Subject", resourceCulture);
            }
        }
        
        public static string Title_SubmitPrivately {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_SubmitPrivately", resourceCulture);
            }
        }
        
        public static string Title_SubscriptionExpired {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_SubscriptionExpired", resourceCulture);
            }
        }
        
        public static string Title_SummarizedResults {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_SummarizedResults", resourceCulture);
            }
        }
        
        public static string Title_SwitchToFree {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_SwitchToFree", resourceCulture);
            }
        }
        
        public static string Title_Table {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_Table", resourceCulture);
            }
        }
        
        public static string Title_TargetKeyword {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_TargetKeyword", resourceCulture);
            }
        }
        
        public static string Title_Templates {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_Templates", resourceCulture);
            }
        }
        
        public static string Title_Terminate {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_Terminate", resourceCulture);
            }
        }
        
        public static string Title_Text {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_Text", resourceCulture);
            }
        }
        
        public static string Title_TextFile {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_TextFile", resourceCulture);
            }
        }
        
        public static string Title_TextFilter {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_TextFilter", resourceCulture);
            }
        }
        
        public static string Title_TimeInMs {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_TimeInMs", resourceCulture);
            }
        }
        
        public static string Title_TimeInSec {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_TimeInSec", resourceCulture);
            }
        }
        
        public static string Title_Timeout {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_Timeout", resourceCulture);
            }
        }
        
        public static string Title_Tools {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_Tools", resourceCulture);
            }
        }
        
        public static string Title_Trace {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_Trace", resourceCulture);
            }
        }
        
        public static string Title_Traceroute {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_Traceroute", resourceCulture);
            }
        }
        
        public static string Title_TransformToTextInput {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_TransformToTextInput", resourceCulture);
            }
        }
        
        public static string Title_Tutorials {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_Tutorials", resourceCulture);
            }
        }
        
        public static string Title_Type {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_Type", resourceCulture);
            }
        }
        
        public static string Title_UncheckAll {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Title_UncheckAll", resourceCulture);
            }
        }
    }
}

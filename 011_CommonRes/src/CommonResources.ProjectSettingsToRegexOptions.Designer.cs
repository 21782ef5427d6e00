namespace Common.Res {
    public partial class CommonResources {

        public static string ProjectSettings_SourceUrlsNormalization {
            get {
                return ResourceManager.GetString("ProjectSettings_SourceUrlsNormalization", resourceCulture);
            }
        }

        public static string ProjectSettings_SpellcheckDictionaries {
            get {
                return ResourceManager.GetString("ProjectSettings_SpellcheckDictionaries", resourceCulture);
            }
        }

        public static string ProjectSettings_SpellcheckOmittedWords {
            get {
                return ResourceManager.GetString("ProjectSettings_SpellcheckOmittedWords", resourceCulture);
            }
        }

        public static string ProjectSettings_SpellcheckTagExclusions {
            get {
                return ResourceManager.GetString("ProjectSettings_SpellcheckTagExclusions", resourceCulture);
            }
        }

        public static string ProjectSettings_TargetKeywords {
            get {
                return ResourceManager.GetString("ProjectSettings_TargetKeywords", resourceCulture);
            }
        }

        public static string ProjectSettings_UrlNormalizationDirectoryIndexes {
            get {
                return ResourceManager.GetString("ProjectSettings_UrlNormalizationDirectoryIndexes", resourceCulture);
            }
        }

        public static string ProjectSettings_UrlNormalizationRemovedVariables {
            get {
                return ResourceManager.GetString("ProjectSettings_UrlNormalizationRemovedVariables", resourceCulture);
            }
        }

        public static string ProjectSettings_UrlNormalizationSettings {
            get {
                return ResourceManager.GetString("ProjectSettings_UrlNormalizationSettings", resourceCulture);
            }
        }

        public static string ProjectSettings_UrlsLimit {
            get {
                return ResourceManager.GetString("ProjectSettings_UrlsLimit", resourceCulture);
            }
        }

        public static string ProjectSettings_Warnings {
            get {
                return ResourceManager.GetString("ProjectSettings_Warnings", resourceCulture);
            }
        }

        public static string ProjectSettingsGroup_Advanced {
            get {
                return ResourceManager.GetString("ProjectSettingsGroup_Advanced", resourceCulture);
            }
        }

        public static string ProjectSettingsGroup_AnalyzerSetup {
            get {
                return ResourceManager.GetString("ProjectSettingsGroup_AnalyzerSetup", resourceCulture);
            }
        }

        public static string ProjectSettingsGroup_ContentTypes {
            get {
                return ResourceManager.GetString("ProjectSettingsGroup_ContentTypes", resourceCulture);
            }
        }

        public static string ProjectSettingsGroup_DataExtraction {
            get {
                return ResourceManager.GetString("ProjectSettingsGroup_DataExtraction", resourceCulture);
            }
        }

        public static string ProjectSettingsGroup_Features {
            get {
                return ResourceManager.GetString("ProjectSettingsGroup_Features", resourceCulture);
            }
        }

        public static string ProjectSettingsGroup_Html {
            get {
                return ResourceManager.GetString("ProjectSettingsGroup_Html", resourceCulture);
            }
        }

        public static string ProjectSettingsGroup_HttpHeaders {
            get {
                return ResourceManager.GetString("ProjectSettingsGroup_HttpHeaders", resourceCulture);
            }
        }

        public static string ProjectSettingsGroup_LinksChecker {
            get {
                return ResourceManager.GetString("ProjectSettingsGroup_LinksChecker", resourceCulture);
            }
        }

        public static string ProjectSettingsGroup_Plugins {
            get {
                return ResourceManager.GetString("ProjectSettingsGroup_Plugins", resourceCulture);
            }
        }

        public static string ProjectSettingsGroup_SEO {
            get {
                return ResourceManager.GetString("ProjectSettingsGroup_SEO", resourceCulture);
            }
        }

        public static string ProjectSettingsGroup_Spellcheck {
            get {
                return ResourceManager.GetString("ProjectSettingsGroup_Spellcheck", resourceCulture);
            }
        }

        public static string ProjectSettingsGroup_UrlNormalization {
            get {
                return ResourceManager.GetString("ProjectSettingsGroup_UrlNormalization", resourceCulture);
            }
        }

        public static string ProjectSettingsGroup_Warnings {
            get {
                return ResourceManager.GetString("ProjectSettingsGroup_Warnings", resourceCulture);
            }
        }

        public static string ProjectSetttingsControl_Text_Limit {
            get {
                return ResourceManager.GetString("ProjectSetttingsControl_Text_Limit", resourceCulture);
            }
        }

        public static string ProjectTemplate_Description {
            get {
                return ResourceManager.GetString("ProjectTemplate_Description", resourceCulture);
            }
        }

        public static string ProjectTemplate_Error_EmptyName {
            get {
                return ResourceManager.GetString("ProjectTemplate_Error_EmptyName", resourceCulture);
            }
        }

        public static string ProjectTemplate_Error_NoProperties {
            get {
                return ResourceManager.GetString("ProjectTemplate_Error_NoProperties", resourceCulture);
            }
        }

        public static string ProjectTemplate_Name {
            get {
                return ResourceManager.GetString("ProjectTemplate_Name", resourceCulture);
            }
        }

        public static string ProjectTemplates_Text_CantLoadTemplate {
            get {
                return ResourceManager.GetString("ProjectTemplates_Text_CantLoadTemplate", resourceCulture);
            }
        }

        public static string PublicSuffixListWindow_Text_LastUpdate {
            get {
                return ResourceManager.GetString("PublicSuffixListWindow_Text_LastUpdate", resourceCulture);
            }
        }

        public static string PublicSuffixListWindow_Text_Never {
            get {
                return ResourceManager.GetString("PublicSuffixListWindow_Text_Never", resourceCulture);
            }
        }

        public static string QuickAccessSortingMethod_Alphabetically {
            get {
                return ResourceManager.GetString("QuickAccessSortingMethod_Alphabetically", resourceCulture);
            }
        }

        public static string QuickAccessSortingMethod_ByItemsCount {
            get {
                return ResourceManager.GetString("QuickAccessSortingMethod_ByItemsCount", resourceCulture);
            }
        }

        public static string RecordsConverter_Text_NoRecords {
            get {
                return ResourceManager.GetString("RecordsConverter_Text_NoRecords", resourceCulture);
            }
        }

        public static string RecordsConverter_Text_OneRecord {
            get {
                return ResourceManager.GetString("RecordsConverter_Text_OneRecord", resourceCulture);
            }
        }

        public static string RecordsConverter_Text_XRecords {
            get {
                return ResourceManager.GetString("RecordsConverter_Text_XRecords", resourceCulture);
            }
        }

        public static string RedirectAnalyzer_Text_Recursive {
            get {
                return ResourceManager.GetString("RedirectAnalyzer_Text_Recursive", resourceCulture);
            }
        }

        public static string RedirectUrl_ErrorMessage {
            get {
                return ResourceManager.GetString("RedirectUrl_ErrorMessage", resourceCulture);
            }
        }

        public static string RedirectUrl_LoadTime {
            get {
                return ResourceManager.GetString("RedirectUrl_LoadTime", resourceCulture);
            }
        }

        public static string RedirectUrl_Number {
            get {
                return ResourceManager.GetString("RedirectUrl_Number", resourceCulture);
            }
        }

        public static string RedirectUrl_RequestMethod {
            get {
                return ResourceManager.GetString("RedirectUrl_RequestMethod", resourceCulture);
            }
        }

        public static string RedirectUrl_StatusCode {
            get {
                return ResourceManager.GetString("RedirectUrl_StatusCode", resourceCulture);
            }
        }

        public static string RedirectUrl_StatusDescription {
            get {
                return ResourceManager.GetString("RedirectUrl_StatusDescription", resourceCulture);
            }
        }

        public static string RedirectUrl_Url {
            get {
                return ResourceManager.GetString("RedirectUrl_Url", resourceCulture);
            }
        }

        public static string RegexDataExtractionDefinition_Alias {
            get {
                return ResourceManager.GetString("RegexDataExtractionDefinition_Alias", resourceCulture);
            }
        }

        public static string RegexDataExtractionDefinition_Options {
            get {
                return ResourceManager.GetString("RegexDataExtractionDefinition_Options", resourceCulture);
            }
        }

        public static string RegexDataExtractionDefinition_Target {
            get {
                return ResourceManager.GetString("RegexDataExtractionDefinition_Target", resourceCulture);
            }
        }

        public static string RegexOptions_CultureInvariant {
            get {
                return ResourceManager.GetString("RegexOptions_CultureInvariant", resourceCulture);
            }
        }

        public static string RegexOptions_ECMAScript {
            get {
                return ResourceManager.GetString("RegexOptions_ECMAScript", resourceCulture);
            }
        }

        public static string RegexOptions_ExplicitCapture {
            get {
                return ResourceManager.GetString("RegexOptions_ExplicitCapture", resourceCulture);
            }
        }

        public static string RegexOptions_IgnoreCase {
            get {
                return ResourceManager.GetString("RegexOptions_IgnoreCase", resourceCulture);
            }
        }

        public static string RegexOptions_IgnorePatternWhitespace {
            get {
                return ResourceManager.GetString("RegexOptions_IgnorePatternWhitespace", resourceCulture);
            }
        }

        public static string RegexOptions_Multiline {
            get {
                return ResourceManager.GetString("RegexOptions_Multiline", resourceCulture);
            }
        }
    }
}

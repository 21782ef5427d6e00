namespace Common.Res {
    public partial class CommonResources {

        public static string ProjectSettings_SourceUrlsNormalization {
            get {
                return ResourceManager.GetString("ProjectSettings_SourceUrlsNormalization", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ProjectSettings_SpellcheckDictionaries {
            get {
                return ResourceManager.GetString("ProjectSettings_SpellcheckDictionaries", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ProjectSettings_SpellcheckOmittedWords {
            get {
                return ResourceManager.GetString("ProjectSettings_SpellcheckOmittedWords", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ProjectSettings_SpellcheckTagExclusions {
            get {
                return ResourceManager.GetString("ProjectSettings_SpellcheckTagExclusions", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ProjectSettings_TargetKeywords {
            get {
                return ResourceManager.GetString("ProjectSettings_TargetKeywords", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ProjectSettings_UrlNormalizationDirectoryIndexes {
            get {
                return ResourceManager.GetString("ProjectSettings_UrlNormalizationDirectoryIndexes", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ProjectSettings_UrlNormalizationRemovedVariables {
            get {
                return ResourceManager.GetString("ProjectSettings_UrlNormalizationRemovedVariables", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ProjectSettings_UrlNormalizationSettings {
            get {
                return ResourceManager.GetString("ProjectSettings_UrlNormalizationSettings", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ProjectSettings_UrlsLimit {
            get {
                return ResourceManager.GetString("ProjectSettings_UrlsLimit", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ProjectSettings_Warnings {
            get {
                return ResourceManager.GetString("ProjectSettings_Warnings", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ProjectSettingsGroup_Advanced {
            get {
                return ResourceManager.GetString("ProjectSettingsGroup_Advanced", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ProjectSettingsGroup_AnalyzerSetup {
            get {
                return ResourceManager.GetString("ProjectSettingsGroup_AnalyzerSetup", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ProjectSettingsGroup_ContentTypes {
            get {
                return ResourceManager.GetString("ProjectSettingsGroup_ContentTypes", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ProjectSettingsGroup_DataExtraction {
            get {
                return ResourceManager.GetString("ProjectSettingsGroup_DataExtraction", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ProjectSettingsGroup_Features {
            get {
                return ResourceManager.GetString("ProjectSettingsGroup_Features", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ProjectSettingsGroup_Html {
            get {
                return ResourceManager.GetString("ProjectSettingsGroup_Html", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ProjectSettingsGroup_HttpHeaders {
            get {
                return ResourceManager.GetString("ProjectSettingsGroup_HttpHeaders", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ProjectSettingsGroup_LinksChecker {
            get {
                return ResourceManager.GetString("ProjectSettingsGroup_LinksChecker", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ProjectSettingsGroup_Plugins {
            get {
                return ResourceManager.GetString("ProjectSettingsGroup_Plugins", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ProjectSettingsGroup_SEO {
            get {
                return ResourceManager.GetString("ProjectSettingsGroup_SEO", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ProjectSettingsGroup_Spellcheck {
            get {
                return ResourceManager.GetString("ProjectSettingsGroup_Spellcheck", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ProjectSettingsGroup_UrlNormalization {
            get {
                return ResourceManager.GetString("ProjectSettingsGroup_UrlNormalization", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ProjectSettingsGroup_Warnings {
            get {
                return ResourceManager.GetString("ProjectSettingsGroup_Warnings", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ProjectSetttingsControl_Text_Limit {
            get {
                return ResourceManager.GetString("ProjectSetttingsControl_Text_Limit", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ProjectTemplate_Description {
            get {
                return ResourceManager.GetString("ProjectTemplate_Description", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ProjectTemplate_Error_EmptyName {
            get {
                return ResourceManager.GetString("ProjectTemplate_Error_EmptyName", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ProjectTemplate_Error_NoProperties {
            get {
                return ResourceManager.GetString("ProjectTemplate_Error_NoProperties", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ProjectTemplate_Name {
            get {
                return ResourceManager.GetString("ProjectTemplate_Name", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string ProjectTemplates_Text_CantLoadTemplate {
            get {
                return ResourceManager.GetString("ProjectTemplates_Text_CantLoadTemplate", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string PublicSuffixListWindow_Text_LastUpdate {
            get {
                return ResourceManager.GetString("PublicSuffixListWindow_Text_LastUpdate", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string PublicSuffixListWindow_Text_Never {
            get {
                return ResourceManager.GetString("PublicSuffixListWindow_Text_Never", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string QuickAccessSortingMethod_Alphabetically {
            get {
                return ResourceManager.GetString("QuickAccessSortingMethod_Alphabetically", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string QuickAccessSortingMethod_ByItemsCount {
            get {
                return ResourceManager.GetString("QuickAccessSortingMethod_ByItemsCount", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string RecordsConverter_Text_NoRecords {
            get {
                return ResourceManager.GetString("RecordsConverter_Text_NoRecords", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string RecordsConverter_Text_OneRecord {
            get {
                return ResourceManager.GetString("RecordsConverter_Text_OneRecord", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string RecordsConverter_Text_XRecords {
            get {
                return ResourceManager.GetString("RecordsConverter_Text_XRecords", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string RedirectAnalyzer_Text_Recursive {
            get {
                return ResourceManager.GetString("RedirectAnalyzer_Text_Recursive", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string RedirectUrl_ErrorMessage {
            get {
                return ResourceManager.GetString("RedirectUrl_ErrorMessage", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string RedirectUrl_LoadTime {
            get {
                return ResourceManager.GetString("RedirectUrl_LoadTime", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string RedirectUrl_Number {
            get {
                return ResourceManager.GetString("RedirectUrl_Number", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string RedirectUrl_RequestMethod {
            get {
                return ResourceManager.GetString("RedirectUrl_RequestMethod", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string RedirectUrl_StatusCode {
            get {
                return ResourceManager.GetString("RedirectUrl_StatusCode", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string RedirectUrl_StatusDescription {
            get {
                return ResourceManager.GetString("RedirectUrl_StatusDescription", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string RedirectUrl_Url {
            get {
                return ResourceManager.GetString("RedirectUrl_Url", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string RegexDataExtractionDefinition_Alias {
            get {
                return ResourceManager.GetString("RegexDataExtractionDefinition_Alias", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string RegexDataExtractionDefinition_Options {
            get {
                return ResourceManager.GetString("RegexDataExtractionDefinition_Options", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string RegexDataExtractionDefinition_Target {
            get {
                return ResourceManager.GetString("RegexDataExtractionDefinition_Target", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string RegexOptions_CultureInvariant {
            get {
                return ResourceManager.GetString("RegexOptions_CultureInvariant", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string RegexOptions_ECMAScript {
            get {
                return ResourceManager.GetString("RegexOptions_ECMAScript", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string RegexOptions_ExplicitCapture {
            get {
                return ResourceManager.GetString("RegexOptions_ExplicitCapture", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string RegexOptions_IgnoreCase {
            get {
                return ResourceManager.GetString("RegexOptions_IgnoreCase", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string RegexOptions_IgnorePatternWhitespace {
            get {
                return ResourceManager.GetString("RegexOptions_IgnorePatternWhitespace", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }

        public static string RegexOptions_Multiline {
            get {
                return ResourceManager.GetString("RegexOptions_Multiline", IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
    }
}

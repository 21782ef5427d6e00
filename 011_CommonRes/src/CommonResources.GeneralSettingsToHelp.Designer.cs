namespace Common.Res {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    public partial class CommonResources {
        
        public static string GeneralSettingsControl_Text_AutoSaveProjectOnExit {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xA734), resourceCulture);
            }
        }
        
        public static string GeneralSettingsControl_Text_NoConfirmExit {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xA79A), resourceCulture);
            }
        }
        
        public static string GeneralSettingsControl_Text_OpenRecentOnStart {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xA7F0), resourceCulture);
            }
        }
        
        public static string GeneratedSearchLink_SearchEngine {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xA84E), resourceCulture);
            }
        }
        
        public static string GeneratedSearchLink_Url {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xA892), resourceCulture);
            }
        }
        
        public static string GraphicsViewer_Text_CantLoadImage {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xA8C4), resourceCulture);
            }
        }
        
        public static string H1SeoTip_Name {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xA90A), resourceCulture);
            }
        }
        
        public static string H2SeoTip_Name {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xA928), resourceCulture);
            }
        }
        
        public static string H3SeoTip_Name {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xA946), resourceCulture);
            }
        }
        
        public static string HandledError_Section {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xA964), resourceCulture);
            }
        }
        
        public static string HandledError_Urls {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xA990), resourceCulture);
            }
        }
        
        public static string HandledErrorSection_AutoCrawlerSource {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xA9B6), resourceCulture);
            }
        }
        
        public static string HandledErrorSection_Core {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xAA04), resourceCulture);
            }
        }
        
        public static string HandledErrorSection_DomainsManager {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xAA38), resourceCulture);
            }
        }
        
        public static string HandledErrorSection_LinksChecker {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xAA80), resourceCulture);
            }
        }
        
        public static string HandledErrorSection_SiteAnalyzer {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xAAC4), resourceCulture);
            }
        }
        
        public static string HandledErrorSection_SitemapSource {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xAB08), resourceCulture);
            }
        }
        
        public static string HandledErrorSection_TaskHelper {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xAB4E), resourceCulture);
            }
        }
        
        public static string HandledErrorSection_UrlSource {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xAB8E), resourceCulture);
            }
        }
        
        public static string Help_100Percent {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xABCC), resourceCulture);
            }
        }
        
        public static string Help_AddDefaultDnsLists {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xABEE), resourceCulture);
            }
        }
        
        public static string Help_AddDefaultSearchEngines {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xAC20), resourceCulture);
            }
        }
        
        public static string Help_AddDnsList {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xAC5C), resourceCulture);
            }
        }
        
        public static string Help_AddOmittedWord {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xAC7E), resourceCulture);
            }
        }
        
        public static string Help_AddPluginToAnalysis {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xACA8), resourceCulture);
            }
        }
        
        public static string Help_AddSearchEngine {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xACDC), resourceCulture);
            }
        }
        
        public static string Help_AddSetupItem {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xAD08), resourceCulture);
            }
        }
        
        public static string Help_AddTargetKeyword {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xAD2E), resourceCulture);
            }
        }
        
        public static string Help_AddToExceptions {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xAD5C), resourceCulture);
            }
        }
        
        public static string Help_AppendLoadedUrls {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xAD88), resourceCulture);
            }
        }
        
        public static string Help_ApplicationErrors {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xADB6), resourceCulture);
            }
        }
        
        public static string Help_ApplicationLog {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xADE6), resourceCulture);
            }
        }
        
        public static string Help_ApplicationStatus {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xAE10), resourceCulture);
            }
        }
        
        public static string Help_ApplyTemplate {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xAE40), resourceCulture);
            }
        }
        
        public static string Help_ApplyTemplateFormat {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xAE68), resourceCulture);
            }
        }
        
        public static string Help_BulkCodeMinifierPane_Minify {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xAE9C), resourceCulture);
            }
        }
        
        public static string Help_BulkCodeMinifierPane_Save {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xAEE0), resourceCulture);
            }
        }
        
        public static string Help_BulkCodeMinifierPane_Stop {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xAF20), resourceCulture);
            }
        }
        
        public static string Help_BulkUrlNormalizerPanel_NormalizeUrls {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xAF60), resourceCulture);
            }
        }
        
        public static string Help_CancelChanges {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xAFB6), resourceCulture);
            }
        }
        
        public static string Help_CertificateViewer {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xAFDE), resourceCulture);
            }
        }
        
        public static string Help_CertificateViewerPane_Export {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xB00E), resourceCulture);
            }
        }
        
        public static string Help_CertificateViewerPane_Go {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xB054), resourceCulture);
            }
        }
        
        public static string Help_ClearAnalysis {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xB092), resourceCulture);
            }
        }
        
        public static string Help_ClearLog {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xB0BA), resourceCulture);
            }
        }
        
        public static string Help_CloseAll {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xB0D8), resourceCulture);
            }
        }
        
        public static string Help_CloseSearch {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xB0F6), resourceCulture);
            }
        }
        
        public static string Help_CodeMinifier {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xB11A), resourceCulture);
            }
        }
        
        public static string Help_CodeMinifierPane_Browse {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xB140), resourceCulture);
            }
        }
        
        public static string Help_CodeMinifierPane_Clear {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xB17C), resourceCulture);
            }
        }
        
        public static string Help_CodeMinifierPane_Minify {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xB1B6), resourceCulture);
            }
        }
        
        public static string Help_CollapseAll {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xB1F2), resourceCulture);
            }
        }
        
        public static string Help_CollapseGroups {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xB216), resourceCulture);
            }
        }
        
        public static string Help_CollectionCsvExportSettings_Delimiter {
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(0xB240), resourceCulture);
            }
        }
    }
}

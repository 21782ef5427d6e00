namespace Common.Res {
    /// <summary>
    ///   Třída prostředku pro vyhledávání lokalizovaných řetězců atd.
    /// </summary>
    // Tato třída byla automaticky vygenerována programem StronglyTypedResourceBuilder
    // třídou prostřednictvím nástroje, jako je ResGen nebo Visual Studio.
    // Pro zahrnutí nebo odebrání člena upravte soubor .ResX a pak znovu spusťte nástroj ResGen
    // s vyvolaným parametrem /str nebo znovu sestite svůj projekt VS.
    public partial class CommonResources {
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_CollectionCsvExportSettings_Encoding.
        /// </summary>
        public static string Help_CollectionCsvExportSettings_Encoding {
            // GetString returns null when the key is found in neither the requested culture nor
            // any of its fallback cultures. Callers that bind this text to a tooltip get an empty
            // tooltip rather than an exception.
            get {
                // The resource key is not written as a literal. It comes from
                // StringResolver.Default.Get with a numeric id, so the property name and the key
                // are linked only through that id. Changing the number silently changes which text
                // is looked up. The second argument is the culture that GetString uses. When it is
                // null, ResourceManager falls back to the current UI culture of the calling
                // thread.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(45720), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_CollectionCsvExportSettings_GenerateHeaders.
        /// </summary>
        public static string Help_CollectionCsvExportSettings_GenerateHeaders {
            get {
                // Each property resolves its key again on every read and does not cache the text.
                // A change of culture between two reads can therefore return text in a different
                // language.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(45806), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_CollectionCsvExportSettings_QuotationCharacter.
        /// </summary>
        public static string Help_CollectionCsvExportSettings_QuotationCharacter {
            get {
                // The ids grow in the same order as the properties, but the gaps between them are
                // uneven. No id can be derived from a neighbour's id; each one must be kept
                // exactly as it is.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(45906), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_CollectionExcelExportSettings_GenerateHeaders.
        /// </summary>
        public static string Help_CollectionExcelExportSettings_GenerateHeaders {
            get {
                // The Excel export has its own header key, separate from the CSV one above. The
                // two texts can differ per culture even though the setting has the same name.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(46012), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_CollectionExcelExportSettings_SheetName.
        /// </summary>
        public static string Help_CollectionExcelExportSettings_SheetName {
            get {
                // Same pattern: the resolved key and the shared culture field. If the resolved key
                // is absent from the resource set, the result is null.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(46116), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_CollectionExportDialog_ExportProperties.
        /// </summary>
        public static string Help_CollectionExportDialog_ExportProperties {
            get {
                // The text for the export dialog's property list is looked up for the culture held
                // in the shared field, not for any culture of the dialog itself.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(46208), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_CollectionExportDialog_Format.
        /// </summary>
        public static string Help_CollectionExportDialog_Format {
            get {
                // The id steps by 72 here (46300 - 46208), unlike the neighbouring steps. Spacing
                // does not have to be regular, so do not renumber.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(46300), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_CollectionXmlExportSettings_Encoding.
        /// </summary>
        public static string Help_CollectionXmlExportSettings_Encoding {
            get {
                // The XML encoding text uses its own key, distinct from the CSV encoding key at
                // 45720. Editing one does not affect the other.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(46372), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_CollectionXmlExportSettings_FormatOutput.
        /// </summary>
        public static string Help_CollectionXmlExportSettings_FormatOutput {
            get {
                // A missing translation of this key in a satellite assembly falls back to the
                // neutral resources, and only then to null.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(46458), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_CollectionXmlExportSettings_ItemName.
        /// </summary>
        public static string Help_CollectionXmlExportSettings_ItemName {
            get {
                // Same lookup shape as every other property here. It is a static getter with no
                // parameters, so it is safe to evaluate in data bindings at design time only if
                // the resource manager can load its resources there.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(46552), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_CollectionXmlExportSettings_RootName.
        /// </summary>
        public static string Help_CollectionXmlExportSettings_RootName {
            get {
                // This key and the ItemName key above are independent. A root and an item name
                // text can be translated separately.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(46638), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_CopyUrlToClipboard.
        /// </summary>
        public static string Help_CopyUrlToClipboard {
            get {
                // The resolved key is case-sensitive unless the ResourceManager's IgnoreCase is
                // set, so the resolver must return the exact casing used in the resource file.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(46724), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_CrawlerInputUrl_ExcludeUnsupported.
        /// </summary>
        public static string Help_CrawlerInputUrl_ExcludeUnsupported {
            get {
                // The crawler input texts (ids 46774 to 46998) are read the same way. Adding a new
                // one needs both a resource entry and a resolver id that yields its key.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(46774), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_CrawlerInputUrl_IncludeSubdomains.
        /// </summary>
        public static string Help_CrawlerInputUrl_IncludeSubdomains {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(46856), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_CrawlerInputUrl_MaxDepth.
        /// </summary>
        public static string Help_CrawlerInputUrl_MaxDepth {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(46936), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_CrawlerInputUrl_UrlsLimit.
        /// </summary>
        public static string Help_CrawlerInputUrl_UrlsLimit {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(46998), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_CrawlerUrlSource_StartCrawling.
        /// </summary>
        public static string Help_CrawlerUrlSource_StartCrawling {
            get {
                // The text for starting a crawl from a URL source is looked up per read, with the
                // culture given by the shared field.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(47062), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_CreateNewProject.
        /// </summary>
        public static string Help_CreateNewProject {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(47136), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_CreateProjectWizard.
        /// </summary>
        public static string Help_CreateProjectWizard {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(47182), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_DataExtractionByRegexes.
        /// </summary>
        public static string Help_DataExtractionByRegexes {
            get {
                // The data extraction texts (regexes, tags, XPaths) each have their own id.
                // Swapping two ids would swap the tooltips without any compile error.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(47234), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_DataExtractionByTags.
        /// </summary>
        public static string Help_DataExtractionByTags {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(47294), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_DataExtractionByXPaths.
        /// </summary>
        public static string Help_DataExtractionByXPaths {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(47348), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_DataUrlMaker.
        /// </summary>
        public static string Help_DataUrlMaker {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(47406), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_DataUrlMakerPane_Browse.
        /// </summary>
        public static string Help_DataUrlMakerPane_Browse {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(47444), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_DataUrlMakerPane_Load.
        /// </summary>
        public static string Help_DataUrlMakerPane_Load {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(47504), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_DecreaseContentSize.
        /// </summary>
        public static string Help_DecreaseContentSize {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(47560), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_Dictionaries.
        /// </summary>
        public static string Help_Dictionaries {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(47612), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_DisableAll.
        /// </summary>
        public static string Help_DisableAll {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(47650), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_Disabled_AnalysisData.
        /// </summary>
        public static string Help_Disabled_AnalysisData {
            get {
                // From here on, the Help_Disabled_* texts explain why a control is disabled. Like
                // the others, they return null if the key is missing, so a disabled button may
                // show no reason.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(47684), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_Disabled_AnalyzerRunning.
        /// </summary>
        public static string Help_Disabled_AnalyzerRunning {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(47740), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_Disabled_BulkUrlNormalizerPanel_NormalizeUrls.
        /// </summary>
        public static string Help_Disabled_BulkUrlNormalizerPanel_NormalizeUrls {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(47802), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_Disabled_CancelChanges.
        /// </summary>
        public static string Help_Disabled_CancelChanges {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(47906), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_Disabled_CertificateViewerPane_Export.
        /// </summary>
        public static string Help_Disabled_CertificateViewerPane_Export {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(47964), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_Disabled_CertificateViewerPane_Go.
        /// </summary>
        public static string Help_Disabled_CertificateViewerPane_Go {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(48052), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_Disabled_ClearLog.
        /// </summary>
        public static string Help_Disabled_ClearLog {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(48132), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_Disabled_CodeMinifierPane_Minify.
        /// </summary>
        public static string Help_Disabled_CodeMinifierPane_Minify {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(48180), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_Disabled_CrawlerUrlSource_LoadUrls.
        /// </summary>
        public static string Help_Disabled_CrawlerUrlSource_LoadUrls {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(48258), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_Disabled_DnsListLookupPane_Check.
        /// </summary>
        public static string Help_Disabled_DnsListLookupPane_Check {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(48340), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_Disabled_DnsLookupPane_SaveAs.
        /// </summary>
        public static string Help_Disabled_DnsLookupPane_SaveAs {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(48418), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_Disabled_DnsLookupPane_SendQuery.
        /// </summary>
        public static string Help_Disabled_DnsLookupPane_SendQuery {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(48490), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_Disabled_Download.
        /// </summary>
        public static string Help_Disabled_Download {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(48568), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_Disabled_ExportTable.
        /// </summary>
        public static string Help_Disabled_ExportTable {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(48616), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_Disabled_ExportUrls.
        /// </summary>
        public static string Help_Disabled_ExportUrls {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(48670), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_Disabled_FileUrlSource_LoadUrls.
        /// </summary>
        public static string Help_Disabled_FileUrlSource_LoadUrls {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(48722), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_Disabled_HexViewerPanel_PasteFromClipboard.
        /// </summary>
        public static string Help_Disabled_HexViewerPanel_PasteFromClipboard {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(48798), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_Disabled_HtmlInfoPanel_Go.
        /// </summary>
        public static string Help_Disabled_HtmlInfoPanel_Go {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(48896), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_Disabled_ItemNotSelected.
        /// </summary>
        public static string Help_Disabled_ItemNotSelected {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(48960), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_Disabled_Navigate.
        /// </summary>
        public static string Help_Disabled_Navigate {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(49022), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_Disabled_NotSpecifiedSource.
        /// </summary>
        public static string Help_Disabled_NotSpecifiedSource {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(49070), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_Disabled_OpenInBrowser.
        /// </summary>
        public static string Help_Disabled_OpenInBrowser {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(49138), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_Disabled_PostAnalysisTool.
        /// </summary>
        public static string Help_Disabled_PostAnalysisTool {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(49196), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_Disabled_RecheckUrl.
        /// </summary>
        public static string Help_Disabled_RecheckUrl {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(49260), CommonResources.resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Help_Disabled_RedirectAnalyzerPane_Analyze.
        /// </summary>
        public static string Help_Disabled_RedirectAnalyzerPane_Analyze {
            get {
                // Same pattern: the resolved key and the shared culture.
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(49312), CommonResources.resourceCulture);
            }
        }
    }
}

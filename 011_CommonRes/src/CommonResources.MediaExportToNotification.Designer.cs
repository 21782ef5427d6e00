namespace Common.Res {
    /// <summary>
    ///    Přístup k ve verzi závislým prostředkům, lokalizaci atd.
    /// </summary>
    // Třída byla vygenerována pomocí nástroje StronglyTypedResourceBuilder.
    // Nástroj StronglyTypedResourceBuilder vygeneroval tuto třídu pomocí nástroje jako ResGen nebo Visual Studio.
    // Chcete-li přidat nebo odebrat člena, upravte soubor .ResX a potom znovu spusťte nástroj ResGen
    // s možností /str nebo znovu sestavte projekt VS.
    public partial class CommonResources {
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Vybrat všechny obrázky.
        /// </summary>
        public static string MediaExport_SetupWindow_Text_SelectAllImages {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MediaExport_SetupWindow_Text_SelectAllImages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Vybrat všechny zvuky.
        /// </summary>
        public static string MediaExport_SetupWindow_Text_SelectAllSounds {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MediaExport_SetupWindow_Text_SelectAllSounds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Vybrat všechna videa.
        /// </summary>
        public static string MediaExport_SetupWindow_Text_SelectAllVideos {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MediaExport_SetupWindow_Text_SelectAllVideos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Extrahuje média načtená na stránce pomocí knihovny LibVLC. Zpřístupní zdroj (URL adresu).
        /// </summary>
        public static string MediaExportExtension_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MediaExportExtension_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Média z webové stránky.
        /// </summary>
        public static string MediaExportExtension_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MediaExportExtension_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá TYP.
        /// </summary>
        public static string MediaExportResult_Type {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MediaExportResult_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Zvuk.
        /// </summary>
        public static string MediaExportResultType_Audio {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MediaExportResultType_Audio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Obrázek.
        /// </summary>
        public static string MediaExportResultType_Image {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MediaExportResultType_Image", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Video.
        /// </summary>
        public static string MediaExportResultType_Video {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MediaExportResultType_Video", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Nelze načíst média, protože ovládací prvek LibVLC je neplatný..
        /// </summary>
        public static string MediaPlayerControl_Text_CantLoad {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MediaPlayerControl_Text_CantLoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Aby stránka byla optimálně viditelná ve vyhledávačích, použij značku meta[name='description'] s obsahem, který nemá více než 255 znaků.
        /// </summary>
        public static string MetaDescriptionSeoTip_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MetaDescriptionSeoTip_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Generováno programem XSD-Tool.
        /// </summary>
        public static string MigraDocReportGenerator_Text_GeneratedBy {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MigraDocReportGenerator_Text_GeneratedBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Je minifikován.
        /// </summary>
        public static string MinificationResult_IsMinified {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MinificationResult_IsMinified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Délka minifikovaného textu.
        /// </summary>
        public static string MinificationResult_MinifiedLength {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MinificationResult_MinifiedLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Minifikováno procent.
        /// </summary>
        public static string MinificationResult_MinifiedPercent {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MinificationResult_MinifiedPercent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Chyby aplikace.
        /// </summary>
        public static string MiscellaneousSettingsControl_Text_ApplicationErrors {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MiscellaneousSettingsControl_Text_ApplicationErrors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Detekce změny ve schránce tabulátoru.
        /// </summary>
        public static string MiscellaneousSettingsControl_Text_ClipboardChangeDetection {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MiscellaneousSettingsControl_Text_ClipboardChangeDetection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Výchozí zobrazení nového tabulátoru.
        /// </summary>
        public static string MiscellaneousSettingsControl_Text_DefaultView {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MiscellaneousSettingsControl_Text_DefaultView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Otevřít výchozí zobrazení.
        /// </summary>
        public static string MiscellaneousSettingsControl_Text_DefaultViewTarget {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MiscellaneousSettingsControl_Text_DefaultViewTarget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Navigační panel.
        /// </summary>
        public static string MiscellaneousSettingsControl_Text_NavigationPane {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MiscellaneousSettingsControl_Text_NavigationPane", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Přidat položky navigačního panelu.
        /// </summary>
        public static string MiscellaneousSettingsControl_Text_NavigationPaneItemsAddition {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MiscellaneousSettingsControl_Text_NavigationPaneItemsAddition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Notifikace.
        /// </summary>
        public static string MiscellaneousSettingsControl_Text_Notifications {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MiscellaneousSettingsControl_Text_Notifications", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Doba zobrazování notifikace
        ///v milisekundách (spinner se nastavuje):.
        /// </summary>
        public static string MiscellaneousSettingsControl_Text_NotificationsDuration {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MiscellaneousSettingsControl_Text_NotificationsDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Otevřít dialog při nové zachycené chybě.
        /// </summary>
        public static string MiscellaneousSettingsControl_Text_OpenDialogOnNewHandledErrors {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MiscellaneousSettingsControl_Text_OpenDialogOnNewHandledErrors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Rychlý přístup.
        /// </summary>
        public static string MiscellaneousSettingsControl_Text_QuickAccessFeature {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MiscellaneousSettingsControl_Text_QuickAccessFeature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Metoda řazení položek.
        /// </summary>
        public static string MiscellaneousSettingsControl_Text_QuickAccessSortingMethod {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MiscellaneousSettingsControl_Text_QuickAccessSortingMethod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Zobrazovat čísla řádků ve zdrojovém kódu.
        /// </summary>
        public static string MiscellaneousSettingsControl_Text_ShowLineNumbers {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MiscellaneousSettingsControl_Text_ShowLineNumbers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Zdrojový kód HTML.
        /// </summary>
        public static string MiscellaneousSettingsControl_Text_SourceCode {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MiscellaneousSettingsControl_Text_SourceCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Navrhnout adresu z kopírovaného textu.
        /// </summary>
        public static string MiscellaneousSettingsControl_Text_SuggestUrlFromClipboard {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MiscellaneousSettingsControl_Text_SuggestUrlFromClipboard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Nahrazovat aktuálně zadanou adresu v políčku pro adresu.
        /// </summary>
        public static string MiscellaneousSettingsControl_Text_SuggestUrlFromClipboardOverwriteExisting {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MiscellaneousSettingsControl_Text_SuggestUrlFromClipboardOverwriteExisting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Na spodek.
        /// </summary>
        public static string NavigationPaneItemsAddition_Bottom {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("NavigationPaneItemsAddition_Bottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Nahoru.
        /// </summary>
        public static string NavigationPaneItemsAddition_Top {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("NavigationPaneItemsAddition_Top", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Vlastnost nelze filtrovat - kolekce s vlastnostmi není v rozsahu hodnot tohoto filtru.
        /// </summary>
        public static string NoFilter_Text_PropertyCantBeFiltered {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("NoFilter_Text_PropertyCantBeFiltered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Cíl s klíčovým slovem byl naplněn do formuláře..
        /// </summary>
        public static string Notification_AddedTargetKeyword {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Notification_AddedTargetKeyword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Změny nebyly uloženy..
        /// </summary>
        public static string Notification_ChangesCanceled {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Notification_ChangesCanceled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Změny byly uloženy..
        /// </summary>
        public static string Notification_ChangesSaved {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Notification_ChangesSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Kód byl zkopírován do schránky..
        /// </summary>
        public static string Notification_CodeCopiedToClipboard {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Notification_CodeCopiedToClipboard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Export dat.
        /// </summary>
        public static string Notification_DataExport {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Notification_DataExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Data byla importována..
        /// </summary>
        public static string Notification_DataImported {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Notification_DataImported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Exportuji data, prosím vyčkejte až skončí..
        /// </summary>
        public static string Notification_ExportingData {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Notification_ExportingData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Generuji report, prosím vyčkejte..
        /// </summary>
        public static string Notification_ExportingReport {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Notification_ExportingReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Exportuji odkazy, prosím vyčkejte..
        /// </summary>
        public static string Notification_ExportingUrls {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Notification_ExportingUrls", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Filtr odstraněn..
        /// </summary>
        public static string Notification_FilterDeleted {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Notification_FilterDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Filtruji, čekejte na dokončení.
        /// </summary>
        public static string Notification_Filtering {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Notification_Filtering", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Filtr uložen, tabulka bude filtrována..
        /// </summary>
        public static string Notification_FilterSaved {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Notification_FilterSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Generuji report, počkejte na dokončení prosím.
        /// </summary>
        public static string Notification_GeneratingReport {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Notification_GeneratingReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Chyba při importování.
        /// </summary>
        public static string Notification_ImportError {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Notification_ImportError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Importuji data, prosím vyčkejte až skončí..
        /// </summary>
        public static string Notification_ImportingData {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Notification_ImportingData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Instalace zrušena.
        /// </summary>
        public static string Notification_InstallationCanceled {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Notification_InstallationCanceled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Položky byly obnoveny.
        /// </summary>
        public static string Notification_ItemsRestored {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Notification_ItemsRestored", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Položky byly seřazeny..
        /// </summary>
        public static string Notification_ItemsWereSorted {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Notification_ItemsWereSorted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Odkaz není správný..
        /// </summary>
        public static string Notification_KBLinksError {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Notification_KBLinksError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Odkaz byl aktualizován..
        /// </summary>
        public static string Notification_KBLinksUpdated {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Notification_KBLinksUpdated", resourceCulture);
            }
        }
    }
}

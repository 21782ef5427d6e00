namespace Common.Res {
    public partial class CommonResources {
        
        public static string FileDialog_ExportSitemapIndex {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39384), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FileDialog_ExportTemplateAs {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39446), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FileDialog_ExportToDirectory {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39504), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FileDialog_ExportToZip {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39564), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FileDialog_ExportUrlsText {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39612), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FileDialog_ImportOptions {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39666), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FileDialog_ImportTemplate {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39718), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FileDialog_OpenData {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39772), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FileDialog_OpenFile {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39814), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FileDialog_OpenReportSetup {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39856), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FileDialog_OpenXmlSitemap {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39912), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FileDialog_SaveAs {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(39966), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FileDialog_SaveDataAs {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40004), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FileDialog_SaveFileAs {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40050), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FileDialog_SaveProjectAs {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40096), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FileDialog_SaveToFile {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40148), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FileDialog_SaveXmlSitemap {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40194), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FileUrlSource_FilePath {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40248), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FileUrlSourceWorker_Text_FileNotFound {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40296), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FilterDialog_OpenLicenseFile {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40374), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FilterOperator_And {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40434), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FilterOperator_Or {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40474), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FinalWizardPart_Text_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40512), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FinalWizardPart_Text_RunAnalysis {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40580), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FinalWizardPart_Text_Title {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40648), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FindSimilarPages_SetupWindow_Text_CantRun {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40704), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FindSimilarPages_SetupWindow_Text_CantRunKeywords {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40790), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FindSimilarPages_SetupWindow_Text_CantRunMeta {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40892), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FindSimilarPagesExtension_Description {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(40986), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FindSimilarPagesExtension_Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(41064), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FindSimilarPagesExtension_Text_Comparing {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(41128), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FindSimilarPagesResult_Result {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(41212), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FindSimilarPagesResult_SetupItem {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(41274), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FindSimilarPagesResult_Url1 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(41342), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FindSimilarPagesResult_Url2 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(41400), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FindSimilarPagesSetup_Error_NoItems {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(41458), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FindSimilarPagesSetupItem_Algorithm {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(41532), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FindSimilarPagesSetupItem_Limit {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(41606), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FindSimilarPagesSetupItem_Operator {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(41672), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FindSimilarPagesSetupItem_Source {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(41744), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FindSimilarPagesSetupItemSource_Keywords {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(41812), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FindSimilarPagesSetupItemSource_MetaDescription {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(41896), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FindSimilarPagesSetupItemSource_PlainText {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(41994), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FindSimilarPagesSetupItemSource_SourceCode {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(42080), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FindSimilarPagesSetupItemSource_Title {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(42168), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FindSimilarPagesSetupItemSource_UniqueKeywords {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(42246), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FreeVersionLimitDialog_Text_Line1 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(42342), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FreeVersionLimitDialog_Text_Line2 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(42412), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string FreeVersionLimitDialog_Text_Title {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(42482), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string General_NoData {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(42552), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string General_NoResults {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(42584), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string GeneralSettingsControl_Text_ApplicationExit {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(42622), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
        
        public static string GeneralSettingsControl_Text_ApplicationStart {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(42712), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
            }
        }
    }
}

using System.Runtime.CompilerServices;
using System.Resources;
using System.CodeDom.Compiler;

namespace Common.Res
{
    public partial class CommonResources
    {
    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ErrorsDialog_Text_IncludeNote => ResourceManager.GetString(StringTable.Instance.Get(35852), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ErrorsDialog_Text_IncludeSystemInfo => ResourceManager.GetString(StringTable.Instance.Get(35914), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ErrorsDialog_Text_IntroText => ResourceManager.GetString(StringTable.Instance.Get(35988), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ErrorsDialog_Text_OpenOnNewHandled => ResourceManager.GetString(StringTable.Instance.Get(36046), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ErrorsDialog_Text_ReviewData => ResourceManager.GetString(StringTable.Instance.Get(36118), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ErrorsManager_Text_HandledError => ResourceManager.GetString(StringTable.Instance.Get(36178), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ErrorsReport_Text_NoRecords => ResourceManager.GetString(StringTable.Instance.Get(36244), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ExpiredVersionWindow_Text_DownloadNewVersion => ResourceManager.GetString(StringTable.Instance.Get(36302), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ExpiredVersionWindow_Text_NoMoreUpdates => ResourceManager.GetString(StringTable.Instance.Get(36394), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ExpiredVersionWindow_Text_VersionExpired => ResourceManager.GetString(StringTable.Instance.Get(36476), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ExportFormat_Csv => ResourceManager.GetString(StringTable.Instance.Get(36560), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ExportFormat_Excel => ResourceManager.GetString(StringTable.Instance.Get(36596), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ExportFormat_Xml => ResourceManager.GetString(StringTable.Instance.Get(36636), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ExportInfo_Error_EmptyTargetType => ResourceManager.GetString(StringTable.Instance.Get(36672), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ExportInfo_Error_NoProperties => ResourceManager.GetString(StringTable.Instance.Get(36740), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ExportSettingsControl_Text_AfterExportOption => ResourceManager.GetString(StringTable.Instance.Get(36802), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FeaturesSettingsPanel_Text_Content => ResourceManager.GetString(StringTable.Instance.Get(36894), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FeaturesSettingsPanel_Text_DataExtraction => ResourceManager.GetString(StringTable.Instance.Get(36966), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FeaturesSettingsPanel_Text_DisplayMode => ResourceManager.GetString(StringTable.Instance.Get(37052), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FeaturesSettingsPanel_Text_Domains => ResourceManager.GetString(StringTable.Instance.Get(37132), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FeaturesSettingsPanel_Text_GroupBySection => ResourceManager.GetString(StringTable.Instance.Get(37204), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FeaturesSettingsPanel_Text_Html => ResourceManager.GetString(StringTable.Instance.Get(37290), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FeaturesSettingsPanel_Text_Http => ResourceManager.GetString(StringTable.Instance.Get(37356), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FeaturesSettingsPanel_Text_IncludeRegexDataExtraction => ResourceManager.GetString(StringTable.Instance.Get(37422), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FeaturesSettingsPanel_Text_IncludeTagDataExtraction => ResourceManager.GetString(StringTable.Instance.Get(37532), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FeaturesSettingsPanel_Text_IncludeXPathDataExtraction => ResourceManager.GetString(StringTable.Instance.Get(37638), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FeaturesSettingsPanel_Text_Load => ResourceManager.GetString(StringTable.Instance.Get(37748), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FeaturesSettingsPanel_Text_Miscellaneous => ResourceManager.GetString(StringTable.Instance.Get(37814), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FeaturesSettingsPanel_Text_OrderByName => ResourceManager.GetString(StringTable.Instance.Get(37898), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FeaturesSettingsPanel_Text_Plugins => ResourceManager.GetString(StringTable.Instance.Get(37978), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FeaturesSettingsPanel_Text_Seo => ResourceManager.GetString(StringTable.Instance.Get(38050), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FeedbackMessage_Error_Email => ResourceManager.GetString(StringTable.Instance.Get(38114), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FeedbackMessage_Error_Message => ResourceManager.GetString(StringTable.Instance.Get(38172), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FeedbackWindow_Text_Ending => ResourceManager.GetString(StringTable.Instance.Get(38234), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FeedbackWindow_Text_IncludeEmail => ResourceManager.GetString(StringTable.Instance.Get(38290), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FeedbackWindow_Text_IncludeFile => ResourceManager.GetString(StringTable.Instance.Get(38358), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FeedbackWindow_Text_IncludeScreenshot => ResourceManager.GetString(StringTable.Instance.Get(38424), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FeedbackWindow_Text_Intro => ResourceManager.GetString(StringTable.Instance.Get(38502), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FeedbackWindow_Text_MaxSize => ResourceManager.GetString(StringTable.Instance.Get(38556), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FeedbackWindow_Text_Screenshot => ResourceManager.GetString(StringTable.Instance.Get(38614), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FileDialog_ChooseDictionaryExtension => ResourceManager.GetString(StringTable.Instance.Get(38678), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FileDialog_ChooseLogo => ResourceManager.GetString(StringTable.Instance.Get(38754), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FileDialog_ChoosePluginsPackage => ResourceManager.GetString(StringTable.Instance.Get(38800), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FileDialog_ChooseSound => ResourceManager.GetString(StringTable.Instance.Get(38866), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FileDialog_Download => ResourceManager.GetString(StringTable.Instance.Get(38914), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FileDialog_ExportAs => ResourceManager.GetString(StringTable.Instance.Get(38956), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FileDialog_ExportCertificate => ResourceManager.GetString(StringTable.Instance.Get(38998), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FileDialog_ExportFeed => ResourceManager.GetString(StringTable.Instance.Get(39058), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FileDialog_ExportFilesToZip => ResourceManager.GetString(StringTable.Instance.Get(39104), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FileDialog_ExportPlainText => ResourceManager.GetString(StringTable.Instance.Get(39162), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FileDialog_ExportReportSetup => ResourceManager.GetString(StringTable.Instance.Get(39218), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FileDialog_ExportSettings => ResourceManager.GetString(StringTable.Instance.Get(39278), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);

    [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FileDialog_ExportSitemap => ResourceManager.GetString(StringTable.Instance.Get(39332), IOBKFDDOFEOANPCHKCGJCMFIPALBKEDHILHM);
    }
}

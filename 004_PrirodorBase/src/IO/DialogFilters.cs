/*
 * Collects file dialog filter strings, each built once during type initialization by passing a
 * localized description from CommonResources and an extension constant to
 * FileSystemHelper.DialogFilter. Extensions are public constants written without a leading dot, so
 * callers can reuse them when adding or checking file extensions. Paired open and save filters
 * share one extension and differ only in the resource supplying their description. Since the
 * fields are static readonly strings, their text is fixed once computed.
 */
using Common;
using Common.Res;

namespace Prirodor.Base.IO
{
    public static class DialogFilters
    {
        /// <summary>
        /// Wildcard used as the extension for the all-files filter; it goes through the same
        /// DialogFilter call as real extensions.
        /// </summary>
        public const string AllExt = "*";

        /// <summary>
        /// How description and extension are joined, and any pattern prefix, is decided inside
        /// DialogFilter, not here.
        /// </summary>
        public static readonly string All = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_All, AllExt);


        /// <summary>
        /// Holds the same value as XmlExt, so the settings and XML filters match the same files and
        /// differ only in their descriptions.
        /// </summary>
        public const string SettingsExt = "xml";

        /// <summary>
        /// Open and save variants take the same extension; only the description resource differs,
        /// which lets each dialog show its own wording.
        /// </summary>
        public static readonly string OpenSettings = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_OpenSettings, SettingsExt);

        public static readonly string SaveSettings = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_SaveSettings, SettingsExt);


        public const string TextExt = "txt";

        public static readonly string OpenText = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_OpenText, TextExt);

        public static readonly string SaveText = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_SaveText, TextExt);


        /// <summary>
        /// Kept as its own constant though equal to SettingsExt; editing one leaves the other and
        /// its filters unchanged.
        /// </summary>
        public const string XmlExt = "xml";

        public static readonly string OpenXml = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_OpenXml, XmlExt);

        public static readonly string SaveXml = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_SaveXml, XmlExt);


        /// <summary>
        /// Only a save filter is defined for zip archives.
        /// </summary>
        public const string ZipExt = "zip";

        public static readonly string SaveZip = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_SaveZip, ZipExt);


        public const string HtmlExt = "html";
        public const string HtmExt = "htm";

        public static readonly string OpenHtml = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_OpenHtml, HtmlExt);

        public static readonly string SaveHtml = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_SaveHtml, HtmlExt);


        public const string JsExt = "js";

        public static readonly string OpenJs = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_OpenJs, JsExt);

        public static readonly string SaveJs = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_SaveJs, JsExt);


        /// <summary>
        /// Plugin package extension; only an open filter exists for it.
        /// </summary>
        public const string PluginPackagesExt = "appc";

        public static readonly string OpenPluginPackage = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_OpenPluginPackage, PluginPackagesExt);


        /// <summary>
        /// Sound files can only be opened through these filters, with no save variant.
        /// </summary>
        public const string SoundExt = "wav";

        public static readonly string OpenSound = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_OpenSound, SoundExt);


        /// <summary>
        /// Analyzer data has both directions, like the project and report setup extensions further
        /// down.
        /// </summary>
        public const string AnalyzerDataExt = "ada";

        public static readonly string OpenAnalyzerData = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_OpenAnalyzerData, AnalyzerDataExt);

        public static readonly string SaveAnalyzerData = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_SaveAnalyzerData, AnalyzerDataExt);


        public const string ProjectsExt = "ant";

        public static readonly string OpenProject = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_OpenProject, ProjectsExt);

        public static readonly string SaveProject = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_SaveProject, ProjectsExt);


        /// <summary>
        /// License files have only an open filter.
        /// </summary>
        public const string LicensesExt = "license";

        public static readonly string OpenLicense = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_OpenLicense, LicensesExt);


        public const string CssStylesExt = "css";

        public static readonly string OpenCssSheet = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_OpenCssSheet, CssStylesExt);

        public static readonly string SaveCssSheet = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_SaveCssSheet, CssStylesExt);


        /// <summary>
        /// Spellcheck dictionaries likewise have only an open filter.
        /// </summary>
        public const string SpellcheckDictionaryExt = "oxt";

        public static readonly string OpenSpellcheckDictionary = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_OpenSpellcheckDictionary, SpellcheckDictionaryExt);


        /// <summary>
        /// CSV and Excel below are save-only, so these formats can be written but not chosen in an
        /// open dialog built from this class.
        /// </summary>
        public const string CsvExt = "csv";

        public static readonly string SaveCsv = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_SaveCsv, CsvExt);


        public const string ExcelExt = "xlsx";

        public static readonly string SaveExcel = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_SaveExcel, ExcelExt);


        /// <summary>
        /// Each of the five image formats that follow, JPEG through TIFF, has a matching open and
        /// save filter.
        /// </summary>
        public const string JpegExt = "jpg";

        public static readonly string OpenJpeg = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_OpenJpeg, JpegExt);

        public static readonly string SaveJpeg = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_SaveJpeg, JpegExt);


        public const string PngExt = "png";

        public static readonly string OpenPng = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_OpenPng, PngExt);

        public static readonly string SavePng = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_SavePng, PngExt);


        public const string BmpExt = "bmp";

        /// <summary>
        /// The bitmap descriptions come from resources named Bitmap rather than Bmp, which matters
        /// when searching the resource file.
        /// </summary>
        public static readonly string OpenBmp = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_OpenBitmap, BmpExt);

        public static readonly string SaveBmp = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_SaveBitmap, BmpExt);


        public const string GifExt = "gif";

        public static readonly string OpenGif = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_OpenGif, GifExt);

        public static readonly string SaveGif = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_SaveGif, GifExt);


        /// <summary>
        /// Uses the four-letter form of the extension.
        /// </summary>
        public const string TiffExt = "tiff";

        public static readonly string OpenTiff = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_OpenTiff, TiffExt);

        public static readonly string SaveTiff = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_SaveTiff, TiffExt);


        /// <summary>
        /// XPS, PDF and RTF that follow are save-only document formats.
        /// </summary>
        public const string XpsExt = "xps";

        public static readonly string SaveXps = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_SaveXps, XpsExt);


        public const string PdfExt = "pdf";

        public static readonly string SavePdf = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_SavePdf, PdfExt);


        public const string RtfExt = "rtf";

        public static readonly string SaveRtf = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_SaveRtf, RtfExt);


        /// <summary>
        /// Report setup files have both open and save filters, each built the same way as the
        /// others.
        /// </summary>
        public const string ReportSetupExt = "ars";

        public static readonly string OpenReportSetup =
            FileSystemHelper.DialogFilter(CommonResources.DialogFilters_OpenReportSetup, ReportSetupExt);

        public static readonly string SaveReportSetup =
            FileSystemHelper.DialogFilter(CommonResources.DialogFilters_SaveReportSetup, ReportSetupExt);


        /// <summary>
        /// Certificate formats pfx, cer and p12 that follow each have only a save filter.
        /// </summary>
        public const string PfxExt = "pfx";

        public static readonly string SavePfx = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_SavePfx, PfxExt);


        public const string CerExt = "cer";

        public static readonly string SaveCer = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_SaveCer, CerExt);


        public const string P12Ext = "p12";

        public static readonly string SaveP12 = FileSystemHelper.DialogFilter(
            CommonResources.DialogFilters_SaveP12, P12Ext);
    }
}

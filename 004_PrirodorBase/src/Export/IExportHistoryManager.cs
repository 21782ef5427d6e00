/*
 * Keeps export settings per ExportType and ExportFormat: Save takes an ExportInfo, and the getters
 * return one for a target Type, a default one, the last one, or plain ExportFormatSettings.
 */
namespace Prirodor.Base.Export
{
    public interface IExportHistoryManager
    {
        void Initialize();
        void Save(ExportInfo exportInfo);
        ExportInfo GetExportInfo(ExportType exportType, System.Type targetType, ExportFormat format = ExportFormat.Excel);
        ExportInfo GetDefaultExportInfo(ExportType exportType, System.Type targetType, ExportFormat format, bool createSettings);
        ExportFormatSettings GetSettings(ExportType exportType, ExportFormat format);
        ExportFormatSettings CreateSettings(ExportType exportType, ExportFormat format);
        ExportInfo GetLastExportInfo(ExportType exportType);
    }
}

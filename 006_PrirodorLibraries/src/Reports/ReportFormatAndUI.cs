/*
 * Lists the report presentation modes (only a viewer) and the PDF, RTF and XPS output formats.
 */
using Common;

namespace Prirodor.Libraries.Reports
{
    public enum ReportUI
    {
        Viewer
    }

    public enum ReportFormat
    {
        Pdf,
        Rtf,
        Xps
    }
}

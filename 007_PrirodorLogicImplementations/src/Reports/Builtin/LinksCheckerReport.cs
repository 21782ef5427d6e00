/*
 * Builds the links checker report. Each checked link gets a heading link to its URL, a two-column
 * label/value table, and then a blank line. Which rows appear depends on the check: status appears
 * only while the check is unfinished, HTTP status code only when it is positive, exception status
 * and error message only when present, and load time and check time only when finished.
 * Destination type and resource type are always shown. Failures are coloured dark red, and a
 * no-records message replaces the list when there are no checks.
 */
using System.ComponentModel;
using System.ComponentModel.Composition;
using Prirodor.API;
using Prirodor.API.LinksChecking;
using Prirodor.API.Reports;
using Common;
using Common.Res;
using MigraDocCore.DocumentObjectModel;
using PdfSharpCore.Drawing;

namespace Prirodor.Logic.Implementations.Reports.Builtin
{
    /// <summary>
    /// Gives an overview of the Links checker results.
    /// </summary>
    [Export(typeof(ReportPlugin))]
    [PluginMetadata("LinksCheckerReport", "Links Checker Report", Description = "Gives an overview of the Links checker results.")]
    public sealed class LinksCheckerReport : ReportPlugin
    {
        /// <summary>
        /// Executes the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>ReportPluginResult.</returns>
        public override ReportPluginResult Execute(ReportPluginContext context)
        {
            var settings = context.ReportSettings;

            var report = new MigraDocReportGenerator(ReportPluginResultType.LinksCheckerReport, settings);

            var pageWidth = report.GetPageInnerWidth(UnitType.Centimeter);
            var textSize = report.MeasureText(CommonResources.LinkCheck_ExceptionStatus + ":", UnitType.Centimeter);
            // The label column is sized to the exception status label plus 0.5 cm of padding, and
            // the value column gets the remaining page width. Every table in the loop reuses these
            // two widths.
            var labelWidth = textSize.Width + 0.5;

            foreach (var linkCheck in context.Data.LinksChecker)
            {
                report.AddHeadingLink(linkCheck.Url, settings.LinksFont);

                var summaryTable = report.AddTable();
                summaryTable.AddColumn(labelWidth + "cm");
                summaryTable.AddColumn((pageWidth - labelWidth) + "cm");

                // An unfinished check shows its status instead of the load time and check time
                // rows that are added at the end.
                if (linkCheck.Status != LinkCheckStatus.Finished)
                {
                    var row = summaryTable.AddRow();
                    row.Cells[0].Format.Font.Bold = true;
                    row.Cells[0].AddParagraph(CommonResources.LinkCheck_Status + ":");
                    row.Cells[1].AddParagraph(EnumHelper.GetDisplayName(linkCheck.Status));
                }

                // Codes of zero or below add no row. The text uses the LinkCheck_HttpStatusCode
                // format, with the code as the first argument and the description's display name
                // as the second, and it is coloured by validity.
                if (linkCheck.StatusCode > 0)
                {
                    var row = summaryTable.AddRow();
                    row.Cells[0].Format.Font.Bold = true;
                    row.Cells[0].AddParagraph(CommonResources.LinkCheck_StatusCode + ":");
                    var paragraph = new Paragraph();
                    paragraph.Add(CreateValidityResult(report, linkCheck, string.Format(CommonResources.LinkCheck_HttpStatusCode, linkCheck.StatusCode, EnumHelper.GetDisplayName(linkCheck.StatusDescription))));
                    row.Cells[1].Add(paragraph);
                }

                // ExceptionStatus is nullable here, and both null and Success mean there is
                // nothing to show.
                if (linkCheck.ExceptionStatus != null && linkCheck.ExceptionStatus != Prirodor.API.Http.ExceptionStatus.Success)
                {
                    var row = summaryTable.AddRow();
                    row.Cells[0].Format.Font.Bold = true;
                    row.Cells[0].AddParagraph(CommonResources.LinkCheck_ExceptionStatus + ":");

                    var paragraph = new Paragraph();
                    paragraph.Add(report.CreateFormattedText(EnumHelper.GetDisplayName(linkCheck.ExceptionStatus), Colors.DarkRed));
                    row.Cells[1].Add(paragraph);
                }

                // Both null and empty messages are skipped.
                if (!string.IsNullOrEmpty(linkCheck.ErrorMessage))
                {
                    var row = summaryTable.AddRow();
                    row.Cells[0].Format.Font.Bold = true;
                    row.Cells[0].AddParagraph(CommonResources.LinkCheck_ErrorMessage + ":");

                    var paragraph = new Paragraph();
                    paragraph.Add(report.CreateFormattedText(linkCheck.ErrorMessage, Colors.DarkRed));
                    row.Cells[1].Add(paragraph);
                }

                // The destination type and resource type rows are written for every link, whatever
                // its status.
                var type = summaryTable.AddRow();
                type.Cells[0].Format.Font.Bold = true;
                type.Cells[0].AddParagraph(CommonResources.LinkCheck_DestinationType + ":");
                type.Cells[1].AddParagraph(EnumHelper.GetDisplayName(linkCheck.DestinationType));

                var resource = summaryTable.AddRow();
                resource.Cells[0].Format.Font.Bold = true;
                resource.Cells[0].AddParagraph(CommonResources.LinkCheck_ResourceType + ":");
                resource.Cells[1].AddParagraph(EnumHelper.GetDisplayName(linkCheck.ResourceType));

                if (linkCheck.Status == LinkCheckStatus.Finished)
                {
                    var speed = summaryTable.AddRow();
                    speed.Cells[0].Format.Font.Bold = true;
                    speed.Cells[0].AddParagraph(CommonResources.LinkCheck_LoadTime + ":");
                    // LoadTime uses its default ToString, while the check time is formatted
                    // through the generator's Format method.
                    speed.Cells[1].AddParagraph(linkCheck.LoadTime.ToString());

                    var checkDate = summaryTable.AddRow();
                    checkDate.Cells[0].Format.Font.Bold = true;
                    checkDate.Cells[0].AddParagraph(CommonResources.LinkCheck_CheckDateTime + ":");
                    checkDate.Cells[1].AddParagraph(report.Format(linkCheck.CheckDateTime));
                }

                // This separates this link's table from the next link's heading.
                report.AddNewLine();
            }

            if (context.Data.LinksChecker.Length == 0)
            {
                report.AddNoRecords(CommonResources.LinksCheckerReport_Text_NoRecords);
            }

            return report.ToResult();
        }

        /// <summary>
        /// Creates the validity result.
        /// </summary>
        /// <param name="report">The report.</param>
        /// <param name="linkCheck">The link check.</param>
        /// <param name="value">The value.</param>
        /// <returns>FormattedText.</returns>
        private static FormattedText CreateValidityResult(MigraDocReportGenerator report, ILinkCheck linkCheck, string value)
        {
            // Valid is nullable, and null counts as invalid. An unknown result is therefore shown
            // in dark red, and only true gives green.
            var color = (linkCheck.Valid ?? false) ? Colors.Green : Colors.DarkRed;
            return report.CreateFormattedText(value, color);
        }
    }
}

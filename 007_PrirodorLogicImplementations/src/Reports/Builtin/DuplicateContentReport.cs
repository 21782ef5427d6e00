/*
 * Builds the duplicate content report. For each duplicate content entry in the analysis summary,
 * it writes a heading that names the page area and the repeated text, followed by a table of the
 * URLs that share it. When there are no entries, a single no-records message replaces the list.
 * The generator's result is then returned.
 */
using System.ComponentModel;
using System.ComponentModel.Composition;
using Prirodor.API;
using Prirodor.API.Reports;
using Prirodor.API.SEO;
using Common;
using Common.Res;
using MigraDocCore.DocumentObjectModel;

namespace Prirodor.Logic.Implementations.Reports.Builtin
{
    /// <summary>
    /// Provides a summary of duplicate content.
    /// </summary>
    [PluginMetadata("DuplicateContentReport", "Duplicate Content Report", Description = "Provides a summary of duplicate content.")]
    [Export(typeof(ReportPlugin))]
    public sealed class DuplicateContentReport : ReportPlugin
    {
        /// <summary>
        /// Executes the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>ReportPluginResult.</returns>
        public override ReportPluginResult Execute(ReportPluginContext context)
        {
            var settings = context.ReportSettings;

            var report = new MigraDocReportGenerator(ReportPluginResultType.DuplicateContentReport, settings);

            foreach (var duplicateContent in context.Data.Summary.DuplicateContent)
            {
                // The heading is added before the table, so each URL list sits directly under the
                // text it belongs to.
                AddDuplicateContentHeading(context, report, duplicateContent.Area, duplicateContent.Content);

                report.AddUrlsTable(duplicateContent.Urls);
            }

            // This check runs after the loop. With zero entries the loop adds nothing, so this
            // message becomes the report's only content.
            if (context.Data.Summary.DuplicateContent.Length == 0)
            {
                report.AddNoRecords(CommonResources.DuplicateContentReport_Text_NoRecords);
            }

            return report.ToResult();
        }

        /// <summary>
        /// Adds the heading of a duplicate content entry.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="report">The report.</param>
        /// <param name="area">The page area.</param>
        /// <param name="content">The duplicated content.</param>
        private static void AddDuplicateContentHeading(ReportPluginContext context, MigraDocReportGenerator report, PageArea area, string content)
        {
            // The paragraph is built by hand so the area label and the content can carry different
            // formatting on one line.
            var paragraph = new Paragraph();

            // Five points of space above and below keep consecutive entries apart.
            paragraph.Format.SpaceBefore = new Unit(5, UnitType.Point);
            paragraph.Format.SpaceAfter = new Unit(5, UnitType.Point);

            // This produces a line such as "<area display name>: <content>". Both parts use the
            // heading font, and only the content part is made bold below.
            paragraph.Add(report.CreateFormattedText(EnumHelper.GetDisplayName(area) + ": ", context.ReportSettings.HeadingFont));
            var formattedText = report.CreateFormattedText(content, context.ReportSettings.HeadingFont);
            formattedText.Bold = true;
            paragraph.Add(formattedText);
            report.Add(paragraph);
        }
    }
}

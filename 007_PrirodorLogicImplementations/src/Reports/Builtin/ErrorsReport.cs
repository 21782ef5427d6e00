/*
 * Builds the errors report. For each error in the analysis summary, it writes a heading link to
 * the page's URL, the error text as a left-aligned paragraph, and a blank line. When there are no
 * errors, only a no-records message is written before the generator's result is returned.
 */
using System.ComponentModel;
using System.ComponentModel.Composition;
using Prirodor.API;
using Prirodor.API.Reports;
using Common.Res;
using MigraDocCore.DocumentObjectModel;

namespace Prirodor.Logic.Implementations.Reports.Builtin
{
    /// <summary>
    /// Errors Report
    /// </summary>
    [Export(typeof(ReportPlugin))]
    [PluginMetadata("ErrorsReport", "Errors Report", Description = "Informs about the errors found in your analysis.")]
    public sealed class ErrorsReport : ReportPlugin
    {
        /// <summary>
        /// Executes the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>ReportPluginResult.</returns>
        public override ReportPluginResult Execute(ReportPluginContext context)
        {
            var settings = context.ReportSettings;

            var report = new MigraDocReportGenerator(ReportPluginResultType.Errors, settings);

            foreach (var error in context.Data.Summary.Errors)
            {
                report.AddHeadingLink(error.Page.Url, settings.LinksFont);

                report.AddParagraph(error.ErrorText, settings.TextFont, ParagraphAlignment.Left);

                // The blank line keeps one error's text apart from the next error's heading.
                report.AddNewLine();
            }

            if (context.Data.Summary.Errors.Length == 0)
            {
                report.AddNoRecords(CommonResources.ErrorsReport_Text_NoRecords);
            }

            return report.ToResult();
        }
    }
}

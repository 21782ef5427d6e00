/*
 * Builds a three-section report: errors grouped by error text, warnings grouped by code, and links
 * whose check marked them invalid. Each section heading shows the section's total count. Each
 * group then gets a "count x label" sub-heading and a table of distinct page URLs. A counter
 * records whether any group was written, and a section that wrote none gets its no-records notice.
 */
using System.ComponentModel.Composition;
using System.Linq;
using Common;
using Common.Res;
using Prirodor.API;
using Prirodor.API.Analysis;
using Prirodor.API.LinksChecking;
using Prirodor.API.Reports;
using Prirodor.Libraries.Warnings;
using MigraDocCore.DocumentObjectModel;

namespace Prirodor.Logic.Implementations.Reports.Builtin
{
    [PluginMetadata( "WebHealthReport", @"Web Health Report", Description = @"Focuses on several important areas indicating the health of analyzed website(s)." )]
    [Export( typeof(ReportPlugin) )]
    public sealed class WebHealthReport : ReportPlugin
    {
        #region Overrides

        public override ReportPluginResult Execute( ReportPluginContext context )
        {
            var reportSettings = context.ReportSettings;

            var generator = new MigraDocReportGenerator( "Prirodor.Logic.Templates.BaseDocument.pdf", reportSettings );

            // The heading counts every error, while sub-headings count per group; for example, 5
            // errors with two distinct texts show 5 here, then 3 x and 2 x below.
            generator.AddHeading( string.Format( CommonResources.WebHealthReport_Text_Errors, context.Data.Summary.Errors.Length ) );
            var counter = 0;
            foreach (var group in context.Data.Summary.Errors.GroupBy(i => i.ErrorText))
            {
                counter++;
                AddErrorWarningHeading( generator, context, group.Count(), group.Key );
                // URLs are deduplicated, so a group of 3 errors on one page lists a single URL.
                generator.AddUrlsTable( group.Select(i => i.Page.Url).Distinct().ToArray() );
                generator.AddNewLine();
            }
            if ( counter == 0 )
                generator.AddNoRecords( CommonResources.WebHealthReport_Text_NoErrors );
            generator.AddNewLine();

            generator.AddHeading( string.Format( CommonResources.WebHealthReport_Text_Warnings, context.Data.Summary.Warnings.Length ) );
            counter = 0;
            // Cast throws InvalidCastException if any summary warning is not an AnalysisWarning.
            foreach (var group in context.Data.Summary.Warnings.Cast<AnalysisWarning>().GroupBy(i => i.Code))
            {
                counter++;
                AddErrorWarningHeading( generator, context, group.Count(), EnumHelper.GetDisplayName( group.Key ) );
                // Warnings with a null or empty URL still count toward the group size but are left
                // out of the table.
                generator.AddUrlsTable( group.Select(i => i.Url).Where(i => !string.IsNullOrEmpty( i )).Distinct().ToArray() );
                generator.AddNewLine();
            }
            if ( counter == 0 )
                generator.AddNoRecords( CommonResources.WebHealthReport_Text_NoWarnings );
            generator.AddNewLine();

            // ToArray takes one snapshot, so the heading count and the loop below see the same
            // links.
            var links = context.Data.Summary.LinksChecker.Where(i => i.Valid == false).ToArray();
            generator.AddHeading( string.Format( CommonResources.WebHealthReport_Text_BrokenLinks, links.Length ) );
            counter = 0;
            foreach (var link in links)
            {
                counter++;
                // Here the count is the number of occurrences and the label is the broken link's
                // own URL.
                AddErrorWarningHeading( generator, context, link.Occurrences.Length, link.Url );
                var paragraph = new Paragraph();
                // The error message paragraph sits between the sub-heading and the table of pages
                // that contain the link.
                paragraph.AddText( link.ErrorMessage );
                generator.Add(paragraph);
                generator.AddUrlsTable( link.Occurrences.Select(i => i.Page.Url).Where(i => !string.IsNullOrEmpty( i )).Distinct().ToArray() );
                generator.AddNewLine();
            }
            if ( counter == 0 )
                generator.AddNoRecords( CommonResources.WebHealthReport_Text_NoBrokenLinks );

            return generator.ToResult();
        }

        /// <summary>
        /// Writes one paragraph joining the count text and the label, both in the secondary heading
        /// font; count 3 with label "Not found" gives "3 x Not found". The context is read only for
        /// its report settings.
        /// </summary>
        private static void AddErrorWarningHeading( MigraDocReportGenerator generator, ReportPluginContext context, int count, string link )
        {
            var reportSettings = context.ReportSettings;

            var paragraph = new Paragraph();
            // string.Concat turns the integer into text, so 3 becomes "3 x ".
            paragraph.Add( generator.CreateFormattedText( string.Concat( count, " x " ), reportSettings.SecondaryHeadingFont ) );
            var item = generator.CreateFormattedText( link, reportSettings.SecondaryHeadingFont );
            paragraph.Add(item);
            generator.Add(paragraph);
        }

        #endregion
    }
}

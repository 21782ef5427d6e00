/*
 * Builds the keywords report from the analysis summary, with the most frequent keyword first. Each
 * keyword gets a heading, a two-row table with its total count and density, and a table of every
 * URL where it appears with that URL's own count and density. Column widths come from the measured
 * width of resource label text and the page's inner width, so the tables span the printable area.
 * With no keywords, only a no-records message is written.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using Prirodor.API;
using Prirodor.API.Reports;
using Prirodor.API.SEO;
using Common.Res;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using PdfSharpCore.Drawing;

namespace Prirodor.Logic.Implementations.Reports.Builtin
{
    /// <summary>
    /// Informs about the website keywords.
    /// </summary>
    [Export(typeof(ReportPlugin))]
    [PluginMetadata("KeywordsReport", "Keywords Report", Description = "Informs about the website keywords.")]
    public sealed class KeywordsReport : ReportPlugin
    {
        /// <overloads>Executes the specified report plugin context.</overloads>
        /// <summary>
        /// Executes the specified context.
        /// </summary>
        /// <param name="context">The report plugin context.</param>
        /// <returns>ReportPluginResult.</returns>
        public override ReportPluginResult Execute(ReportPluginContext context)
        {
            var settings = context.ReportSettings;

            var report = new MigraDocReportGenerator(ReportPluginResultType.KeywordsReport, settings);

            // Keywords are sorted by Count in descending order. ToArray lets the loop and the
            // empty check below share one materialised sequence.
            var keywords = context.Data.Summary.Keywords.OrderByDescending(k => k.Count).ToArray();

            var pageWidth = report.GetPageInnerWidth(UnitType.Centimeter);
            var textSize = report.MeasureText(CommonResources.SiteKeyword_Density + ":", UnitType.Centimeter);
            // The label column is the measured density label plus 0.5 cm of padding, and the value
            // column takes the rest. For example, a 1.8 cm label on a 16 cm inner width gives
            // columns of 2.3 cm and 13.7 cm.
            var labelWidth = textSize.Width + 0.5;

            foreach (var keyword in keywords)
            {
                report.AddHeading(keyword.Keyword);


                var summaryTable = report.AddTable();
                summaryTable.AddColumn(labelWidth + "cm");
                summaryTable.AddColumn((pageWidth - labelWidth) + "cm");

                var row = summaryTable.AddRow();
                row.Cells[0].Format.Font.Bold = true;
                row.Cells[0].AddParagraph(CommonResources.SiteKeyword_Count + ":");
                // Invariant culture keeps the number format independent of the machine's regional
                // settings.
                row.Cells[1].AddParagraph(keyword.Count.ToString(CultureInfo.InvariantCulture));

                row = summaryTable.AddRow();
                row.Cells[0].Format.Font.Bold = true;
                row.Cells[0].AddParagraph(CommonResources.SiteKeyword_Density + ":");
                row.Cells[1].AddParagraph(keyword.Density.ToString(CultureInfo.InvariantCulture));
                
                // The URL table follows directly, so it is laid out beneath this keyword's summary
                // table.
                CreateKeywordUrlsTable(report, keyword.Urls);
            }

            if (keywords.Length == 0)
            {
                report.AddNoRecords(CommonResources.KeywordsReport_Text_NoKeywords);
            }

            return report.ToResult();
        }

        /// <summary>
        /// Creates the keyword urls table.
        /// </summary>
        /// <param name="report">The report.</param>
        /// <param name="urls">The URLS.</param>
        private static void CreateKeywordUrlsTable(MigraDocReportGenerator report, IUrlKeywordDensity[] urls)
        {
            var urlsTable = report.AddTable();
            var pageWidth = report.GetPageInnerWidth(UnitType.Centimeter);
            // The count and density columns are sized to their header text plus 0.5 cm, and the
            // URL column takes what remains. For example, a 16 cm page with 1.7 cm and 2.0 cm
            // columns leaves a 12.3 cm URL column.
            var countWidth = report.MeasureText(CommonResources.UrlKeywordDensity_Count, UnitType.Centimeter).Width + 0.5;
            var densityWidth = report.MeasureText(CommonResources.UrlKeywordDensity_Density, UnitType.Centimeter).Width + 0.5;
            var urlWidth = pageWidth - countWidth - densityWidth;
            urlsTable.AddColumn(urlWidth + "cm");
            urlsTable.AddColumn(countWidth + "cm");
            urlsTable.AddColumn(densityWidth + "cm");

            var row = urlsTable.AddRow();
            // This marks the row as a heading row, which MigraDoc repeats at the top of each page
            // the table spans.
            row.HeadingFormat = true;
            row.Cells[0].AddParagraph(CommonResources.UrlKeywordDensity_Url);

            var paragraph = new Paragraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText(CommonResources.UrlKeywordDensity_Count);
            row.Cells[1].Add(paragraph);

            paragraph = new Paragraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText(CommonResources.UrlKeywordDensity_Density);
            row.Cells[2].Add(paragraph);

            // With an empty array, the table holds only the heading row.
            foreach (var url in urls)
            {
                row = urlsTable.AddRow();
                paragraph = new Paragraph();
                // Each URL is added as a link created by the generator rather than as plain text.
                paragraph.Add(report.CreateLink(url.Url));
                row.Cells[0].Add(paragraph);
                
                paragraph = new Paragraph();
                paragraph.Format.Alignment = ParagraphAlignment.Center;
                paragraph.AddText(url.Count.ToString(CultureInfo.InvariantCulture));
                row.Cells[1].Add(paragraph);

                paragraph = new Paragraph();
                paragraph.Format.Alignment = ParagraphAlignment.Center;
                paragraph.AddText(url.Density.ToString(CultureInfo.InvariantCulture));
                row.Cells[2].Add(paragraph);
            }
        }
    }
}

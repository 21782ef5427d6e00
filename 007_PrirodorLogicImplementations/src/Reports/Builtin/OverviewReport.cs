/*
 * Builds a PDF-style overview report from the analysis summary with MigraDoc. It has four sections
 * in a fixed order: status codes, content types, page errors and link-check totals. Column widths
 * are measured once, near the top. They are reused by every later table, so the count columns line
 * up across sections. Each section keeps its own running count of what it actually wrote. When
 * nothing was written, the section gets the no-records text instead, and then a blank line
 * separates it from the next heading.
 */
using Prirodor.API;
using Prirodor.API.Http;
using Prirodor.API.LinksChecking;
using Prirodor.API.Reports;
using Common;
using Common.Res;
using Prirodor.Logic.Resources;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using PdfSharpCore.Drawing;
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;

namespace Prirodor.Logic.Implementations.Reports.Builtin
{
    [PluginMetadata("OverviewReport", "Overview Report", Description = "Provides an overview of analysis results.")]
    [Export(typeof(ReportPlugin))]
    public sealed class OverviewReport : ReportPlugin
    {
        #region Methods

        /// <summary>
        /// Writes every section into one generator and returns its result. The sections depend only
        /// on context.Data.Summary and the report settings.
        /// </summary>
        public override ReportPluginResult Execute(ReportPluginContext context)
        {
            var reportSettings = context.ReportSettings;

            var generator = new MigraDocReportGenerator(LogicResources.OverviewReport, reportSettings);
            generator.AddHeading(CommonResources.OverviewReport_Text_StatusCodes, ParagraphAlignment.Center);
            Table table = generator.AddTable();

            // Inner page width in centimetres. Every table below is split to fill exactly this
            // width.
            var pageWidth = generator.GetPageInnerWidth(UnitType.Centimeter);
            // The code column is as wide as the measured resource text plus a 0.5 cm margin. That
            // text itself is never placed in the table.
            var codeColumnWidth = generator.MeasureText(LogicResources.HttpStatus_StatusDescription, UnitType.Centimeter).Width + 0.5;
            var countColumnWidth = generator.MeasureText(CommonResources.SiteItem_Count, UnitType.Centimeter).Width + 0.5;
            // The description column takes whatever is left. For example, a 17 cm page with a 3.2
            // cm code column and a 1.8 cm count column leaves 12.0 cm.
            var descriptionColumnWidth = pageWidth - codeColumnWidth - countColumnWidth;

            // Each width is a double joined with the unit constant, so MigraDoc receives a unit
            // string such as a number followed by the centimetre suffix.
            table.AddColumn(codeColumnWidth + Common.Constants.UnitCentimeter);
            table.AddColumn(descriptionColumnWidth + Common.Constants.UnitCentimeter);
            table.AddColumn(countColumnWidth + Common.Constants.UnitCentimeter);

            // The bold header row leaves the code cell empty and labels only the description and
            // count cells.
            Row row = table.AddRow();
            row.Format.Font.Bold = true;
            row.Cells[1].AddParagraph(CommonResources.SiteStatusCode_StatusCode);
            var para = new Paragraph();
            para.Format.Alignment = ParagraphAlignment.Center;
            para.AddText(CommonResources.SiteItem_Count);
            row.Cells[2].Add(para);

            // Counts the rows actually written, not the entries in StatusCodes. Filtered entries
            // therefore do not stop the no-records message.
            var count = 0;
            foreach (ISiteStatusCode statusCode in context.Data.Summary.StatusCodes)
            {
                // Entries whose description is Undefined are skipped. If every entry is Undefined,
                // the table keeps just its header row and the no-records text follows it.
                if (statusCode.StatusDescription != StatusCode.Undefined)
                {
                    count += 1;

                    Row statusCodeRow = table.AddRow();
                    // Invariant culture keeps the numbers free of locale-specific formatting.
                    statusCodeRow.Cells[0].AddParagraph(statusCode.StatusCode.ToString(CultureInfo.InvariantCulture));
                    statusCodeRow.Cells[1].AddParagraph(statusCode.StatusDescription.GetDisplayName());

                    para = new Paragraph();
                    para.Format.Alignment = ParagraphAlignment.Center;
                    para.AddText(statusCode.Count.ToString(CultureInfo.InvariantCulture));
                    statusCodeRow.Cells[2].Add(para);
                }
            }

            // Only the message is added here. The header-only table created above stays in the
            // document.
            if (count == 0)
                generator.AddNoRecords(CommonResources.OverviewReport_Text_NoStatusCodes);

            generator.AddNewLine();

            generator.AddHeading(CommonResources.OverviewReport_Text_ContentTypes, ParagraphAlignment.Center);

            table = generator.AddTable();
            // Two columns: the count column reuses the first table's width, and the content type
            // takes the rest.
            table.AddColumn((pageWidth - countColumnWidth) + Common.Constants.UnitCentimeter);
            table.AddColumn(countColumnWidth + Common.Constants.UnitCentimeter);

            row = table.AddRow();
            row.Format.Font.Bold = true;
            row.Cells[0].AddParagraph(CommonResources.SiteContentType_ContentType);
            para = new Paragraph();
            para.Format.Alignment = ParagraphAlignment.Center;
            para.AddText(CommonResources.SiteItem_Count);
            row.Cells[1].Add(para);

            count = 0;
            foreach (ISiteContentType contentType in context.Data.Summary.ContentTypes)
            {
                // Content types that are null or empty are neither listed nor counted.
                if (!String.IsNullOrEmpty(contentType.ContentType))
                {
                    count += 1;

                    row = table.AddRow();
                    row.Cells[0].AddParagraph(contentType.ContentType);
                    para = new Paragraph();
                    para.Format.Alignment = ParagraphAlignment.Center;
                    para.AddText(contentType.Count.ToString(CultureInfo.InvariantCulture));
                    row.Cells[1].Add(para);
                }
            }

            if (count == 0)
                generator.AddNoRecords(CommonResources.OverviewReport_Text_NoContentTypes);

            generator.AddNewLine();

            generator.AddHeading(CommonResources.OverviewReport_Text_Errors, ParagraphAlignment.Center);
            count = 0;
            // Each error becomes its own paragraph outside any table. The page URL link is
            // followed directly by the error text, and no separator is added.
            if (context.Data.Summary.Errors.Length > 0)
            {
                foreach (API.Analysis.ISitePageError error in context.Data.Summary.Errors)
                {
                    para = new Paragraph();
                    para.Add(generator.CreateLink(error.Page.Url));
                    para.AddText(error.ErrorText);
                    count += 1;
                    generator.Add(para);
                }
            }

            if (count == 0)
                generator.AddNoRecords(CommonResources.OverviewReport_Text_NoErrors);

            generator.AddNewLine();

            generator.AddHeading(CommonResources.OverviewReport_Text_LinksChecker, ParagraphAlignment.Center);
            count = 0;
            // The table is built only when link-check entries exist. Here count acts as a flag,
            // set to 1 once the table is written, rather than as a row count.
            if (context.Data.Summary.LinksChecker.Length > 0)
            {
                table = generator.AddTable();
                table.AddColumn((pageWidth - countColumnWidth) + Common.Constants.UnitCentimeter);
                table.AddColumn(countColumnWidth + Common.Constants.UnitCentimeter);

                row = table.AddRow();
                row.Format.Font.Bold = true;
                row.Cells[0].AddParagraph(CommonResources.LinkCheck_Status);
                para = new Paragraph();
                para.Format.Alignment = ParagraphAlignment.Center;
                para.AddText(CommonResources.SiteItem_Count);
                row.Cells[1].Add(para);

                row = table.AddRow();
                row.Cells[0].AddParagraph(CommonResources.OverviewReport_Text_ValidLinks);
                para = new Paragraph();
                para.Format.Alignment = ParagraphAlignment.Center;
                // Each total is a separate LINQ pass over LinksChecker. Valid means Finished with
                // Valid true. For example, entries with 3 finished-valid, 1 finished-invalid and 1
                // canceled produce 3, 1 and 1.
                para.AddText(context.Data.Summary.LinksChecker.Count(i => i.Status == LinkCheckStatus.Finished && i.Valid == true).ToString(CultureInfo.InvariantCulture));
                row.Cells[1].Add(para);

                row = table.AddRow();
                row.Cells[0].AddParagraph(CommonResources.OverviewReport_Text_BrokenLinks);
                para = new Paragraph();
                para.Format.Alignment = ParagraphAlignment.Center;
                // Broken means Finished with Valid false. Entries in any status other than
                // Finished or Canceled appear in none of the three rows.
                para.AddText(context.Data.Summary.LinksChecker.Count(i => i.Status == LinkCheckStatus.Finished && i.Valid == false).ToString(CultureInfo.InvariantCulture));
                row.Cells[1].Add(para);

                row = table.AddRow();
                row.Cells[0].AddParagraph(CommonResources.OverviewReport_Text_Canceled);
                para = new Paragraph();
                para.Format.Alignment = ParagraphAlignment.Center;
                para.AddText(context.Data.Summary.LinksChecker.Count(i => i.Status == LinkCheckStatus.Canceled).ToString(CultureInfo.InvariantCulture));
                row.Cells[1].Add(para);
                count += 1;
            }

            if (count == 0)
                generator.AddNoRecords(CommonResources.OverviewReport_Text_NoLinkCheck);

            // Turns everything accumulated in the generator into the plugin's result.
            return generator.ToResult();
        }

        #endregion Methods
    }
}

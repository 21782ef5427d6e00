/*
 * Produces a detailed per-page report. For each analyzed page it writes a heading with the URL,
 * then a two-column label/value table, then optional lists of errors and broken links. The page
 * width and label-column width are measured once and shared by every page's tables. Rows for
 * redirects, titles, status codes and load failures appear only when the page has that data;
 * content type and downloaded size are always written. When there are no pages at all, the report
 * holds only the no-records text.
 */
using Prirodor.API;
using Prirodor.API.Reports;
using Prirodor.Libraries.Analysis;
using Common;
using Common.Res;
using Prirodor.Logic.Resources;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;

namespace Prirodor.Logic.Implementations.Reports.Builtin
{
    [PluginMetadata("PagesOverviewReport", "Pages Overview Report", Description = "Presents your analysis results in a detailed view.")]
    [Export(typeof(ReportPlugin))]
    public sealed class PagesOverviewReport : ReportPlugin
    {
        #region Methods

        public override ReportPluginResult Execute(ReportPluginContext context)
        {
            var reportSettings = context.ReportSettings;

            var generator = new MigraDocReportGenerator(LogicResources.PagesOverviewReport, reportSettings);

            var pageWidth = generator.GetPageInnerWidth(UnitType.Centimeter);
            // The label column is sized to the measured downloaded-content-length label with its
            // colon, plus a 0.5 cm margin. The value column takes the remaining width.
            var columnWidth = generator.MeasureText(CommonResources.SitePage_DownloadedContentLength + Common.Constants.CharColon, UnitType.Centimeter).Width + 0.5;

            foreach (SitePage page in context.Data.Pages)
            {
                generator.AddHeading(page.Url, ParagraphAlignment.Left);

                var table = generator.AddTable();
                table.AddColumn(columnWidth + Constants.UnitCentimeter);
                table.AddColumn((pageWidth - columnWidth) + Constants.UnitCentimeter);

                var row = table.AddRow();
                row.Cells[0].Format.Font.Bold = true;
                row.Cells[0].AddParagraph(CommonResources.SitePage_Url + Common.Constants.CharColon);
                var para = new Paragraph();
                para.Add(generator.CreateLink(page.Url));
                row.Cells[1].Add(para);

                // The response URL row is added only for redirected pages, so the requested and
                // final URLs appear together.
                if (page.IsRedirect)
                {
                    var rRow = table.AddRow();
                    rRow.Cells[0].Format.Font.Bold = true;
                    rRow.Cells[0].AddParagraph(CommonResources.SitePage_ResponseUrl + Common.Constants.CharColon);
                    para = new Paragraph();
                    para.Add(generator.CreateLink(page.ResponseUrl));
                    rRow.Cells[1].Add(para);
                }

                if (!string.IsNullOrWhiteSpace(page.Title))
                {
                    var tRow = table.AddRow();
                    tRow.Cells[0].Format.Font.Bold = true;
                    tRow.Cells[0].AddParagraph(CommonResources.SitePage_Title + Common.Constants.CharColon);
                    tRow.Cells[1].AddParagraph(page.Title);
                }

                // A status code of zero or less leaves this row out entirely. Otherwise the value
                // reads as the bracketed code followed by its display name, such as "[404]" and
                // the description.
                if (page.StatusCode > 0)
                {
                    var sRow = table.AddRow();
                    sRow.Cells[0].Format.Font.Bold = true;
                    sRow.Cells[0].AddParagraph(CommonResources.SitePage_StatusCode + Common.Constants.CharColon);
                    sRow.Cells[1].AddParagraph(String.Format("[{0}] {1}", page.StatusCode, page.StatusDescription.GetDisplayName()));
                }

                // The error-message row and the exception-status row are checked independently, so
                // a failed load can show both.
                if (!string.IsNullOrWhiteSpace(page.Load.ErrorMessage))
                {
                    var mRow = table.AddRow();
                    mRow.Cells[0].Format.Font.Bold = true;
                    mRow.Cells[0].AddParagraph(CommonResources.PageLoad_ErrorMessage + Common.Constants.CharColon);
                    mRow.Cells[1].AddParagraph(page.Load.ErrorMessage);
                }

                // Any exception status other than Success gets a row with its display name.
                if (page.Load.ExceptionStatus != API.Http.ExceptionStatus.Success)
                {
                    var mRow = table.AddRow();
                    mRow.Cells[0].Format.Font.Bold = true;
                    mRow.Cells[0].AddParagraph(CommonResources.PageLoad_ExceptionStatus + Common.Constants.CharColon);
                    mRow.Cells[1].AddParagraph(page.Load.ExceptionStatus.GetDisplayName());
                }

                // The supported-content-type description is the base value. Only when it is None
                // and the raw header is non-empty is the raw type appended, for example "
                // [application/pdf]".
                var type = page.SupportedContentType.GetDescription();
                if (page.SupportedContentType == Prirodor.Libraries.Parsing.SupportedContentType.None
                    && !string.IsNullOrEmpty(page.ContentType))
                    type += String.Format(" [{0}]", page.ContentType);
                var typeRow = table.AddRow();
                typeRow.Cells[0].Format.Font.Bold = true;
                typeRow.Cells[0].AddParagraph(CommonResources.SitePage_ContentType + Common.Constants.CharColon);
                typeRow.Cells[1].AddParagraph(type);

                // The downloaded length is always shown, formatted by ToSizeString.
                var cRow = table.AddRow();
                cRow.Cells[0].Format.Font.Bold = true;
                cRow.Cells[0].AddParagraph(CommonResources.SitePage_DownloadedContentLength + Common.Constants.CharColon);
                cRow.Cells[1].AddParagraph(page.DownloadedContentLength.ToSizeString());

                // Errors follow the table as a dark-red bold secondary heading. Each error is its
                // own paragraph in the report's configured text font.
                if (page.Errors.Count > 0)
                {
                    generator.AddNewLine();
                    para = generator.AddSecondaryHeading(CommonResources.PagesOverviewReport_Text_Errors);
                    para.Format.Font.Color = Colors.DarkRed;
                    para.Format.Font.Bold = true;

                    foreach (Libraries.Http.SitePageError error in page.Errors)
                    {
                        para = new Paragraph();
                        para.Add(generator.CreateFormattedText(error.ErrorText, reportSettings.TextFont));
                        generator.Add(para);
                    }
                }

                // The section is gated on BrokenLinksCount, but its rows come from the BrokenLinks
                // collection.
                if (page.BrokenLinksCount > 0)
                {
                    generator.AddNewLine();
                    para = generator.AddSecondaryHeading(CommonResources.PagesOverviewReport_Text_BrokenLinks);
                    para.Format.Font.Color = Colors.DarkRed;
                    para.Format.Font.Bold = true;

                    var linksTable = generator.AddTable();
                    // The URL and error-message columns split the inner width evenly.
                    var halfWidth = pageWidth / 2;
                    linksTable.AddColumn(halfWidth + Constants.UnitCentimeter);
                    linksTable.AddColumn(halfWidth + Constants.UnitCentimeter);

                    var lRow = linksTable.AddRow();
                    lRow.Cells[0].Format.Font.Bold = true;
                    lRow.Cells[0].AddParagraph(CommonResources.LinkCheck_Url);
                    lRow.Cells[1].AddParagraph(CommonResources.LinkCheck_ErrorMessage);

                    foreach (Libraries.LinksChecking.LinkCheck linkCheck in page.BrokenLinks)
                    {
                        lRow = linksTable.AddRow();
                        // The URL cell is bolded and holds a link paragraph. The error message is
                        // plain text.
                        lRow.Cells[0].Format.Font.Bold = true;
                        para = new Paragraph();
                        para.Add(generator.CreateLink(linkCheck.Url));
                        lRow.Cells[0].Add(para);
                        lRow.Cells[1].AddParagraph(linkCheck.ErrorMessage);
                    }
                }
            }

            // Checked after the loop, so the no-records text appears only when Pages is empty and
            // never alongside page sections.
            if (context.Data.Pages.Length == 0)
            {
                generator.AddNoRecords(CommonResources.PagesOverviewReport_Text_NoRecords);
            }

            return generator.ToResult();
        }

        #endregion Methods
    }
}

/*
 * Lists every SEO tip from the analysis summary, one block per tip, in summary order. Each block
 * is the tip's message as a heading, a link to the page, and a label/value table. The table always
 * has category and plugin rows and adds source and details only when those strings are non-empty.
 * Column widths are measured once before the loop. An empty tip list yields only the no-records
 * text.
 */
using Prirodor.API;
using Prirodor.API.Reports;
using Prirodor.API.SEO;
using Prirodor.Libraries.SEO;
using Common;
using Common.Res;
using Prirodor.Logic.Resources;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using System.ComponentModel;
using System.ComponentModel.Composition;

namespace Prirodor.Logic.Implementations.Reports.Builtin
{
    [PluginMetadata("SeoTipsReport", "SEO Tips Report", Description = "Gives you the SEO tips for analyzed URLs.")]
    [Export(typeof(ReportPlugin))]
    public sealed class SeoTipsReport : ReportPlugin
    {
        #region Methods

        public override ReportPluginResult Execute(ReportPluginContext context)
        {
            var reportSettings = context.ReportSettings;

            var generator = new MigraDocReportGenerator(LogicResources.SeoTipsReport, reportSettings);

            var pageWidth = generator.GetPageInnerWidth(UnitType.Centimeter);
            // The label column fits the measured category label with its colon, plus 0.5 cm. The
            // value column gets the rest of the page.
            var columnWidth = generator.MeasureText(ApiResources.SeoTipResult_Category + Common.Constants.CharColon, UnitType.Centimeter).Width + 0.5;
            foreach (IPageSeoTip seoTip in context.Data.Summary.SeoTips)
            {
                // A direct cast, so any IPageSeoTip that is not a PageSeoTip throws
                // InvalidCastException and stops the report.
                var tip = (PageSeoTip)seoTip;
                generator.AddHeading(tip.Message, ParagraphAlignment.Left);
                var para = new Paragraph();
                para.Add(generator.CreateLink(tip.Page.Url));
                generator.Add(para);

                var table = generator.AddTable();
                table.AddColumn(columnWidth + Constants.UnitCentimeter);
                table.AddColumn((pageWidth - columnWidth) + Constants.UnitCentimeter);

                var row = table.AddRow();
                row.Cells[0].Format.Font.Bold = true;
                row.Cells[0].AddParagraph(ApiResources.SeoTipResult_Category + Common.Constants.CharColon);
                row.Cells[1].AddParagraph(tip.Category.ToString());

                var pluginRow = table.AddRow();
                pluginRow.Cells[0].Format.Font.Bold = true;
                pluginRow.Cells[0].AddParagraph(CommonResources.Title_Plugin + Common.Constants.CharColon);
                pluginRow.Cells[1].AddParagraph(tip.Plugin.Name);

                // Source and details rows are skipped when null or empty. A tip can therefore end
                // up with a two-row table.
                if (!string.IsNullOrEmpty(tip.Source))
                {
                    var sourceRow = table.AddRow();
                    sourceRow.Cells[0].Format.Font.Bold = true;
                    sourceRow.Cells[0].AddParagraph(ApiResources.SeoTipResult_Source + Common.Constants.CharColon);
                    sourceRow.Cells[1].AddParagraph(tip.Source);
                }

                if (!string.IsNullOrEmpty(tip.Details))
                {
                    var detailsRow = table.AddRow();
                    detailsRow.Cells[0].Format.Font.Bold = true;
                    detailsRow.Cells[0].AddParagraph(ApiResources.SeoTipResult_Details + Common.Constants.CharColon);
                    detailsRow.Cells[1].AddParagraph(tip.Details);
                }
            }

            // Tested after the loop; the message is added only when there were no tips to iterate.
            if (context.Data.Summary.SeoTips.Length == 0)
            {
                generator.AddNoRecords(CommonResources.SeoTipsReport_Text_NoRecords);
            }

            return generator.ToResult();
        }

        #endregion Methods
    }
}

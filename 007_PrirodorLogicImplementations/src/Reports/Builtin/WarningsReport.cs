/*
 * Lists every analysis warning as a heading with its code's display name, followed by a two-column
 * label/value table. Column widths are computed once, before the loop, and shared by every table.
 * The code and severity rows are always written. URL, position, help-link and warning-text rows
 * are added only when their data is present. With no warnings at all, a no-records notice is added
 * instead, and the generator's result is returned.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;
using Common;
using Common.Res;
using Prirodor.API;
using Prirodor.API.Reports;
using Prirodor.API.Warnings;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Warnings;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;

namespace Prirodor.Logic.Implementations.Reports.Builtin
{
    [PluginMetadata( "WarningsReport", @"Warnings Report", Description = @"Gives a list of warnings for the analyzed pages." )]
    [Export( typeof(ReportPlugin) )]
    public sealed class WarningsReport : ReportPlugin
    {
        #region Overrides

        public override ReportPluginResult Execute( ReportPluginContext context )
        {
            var reportSettings = context.ReportSettings;

            var generator = new MigraDocReportGenerator( "Prirodor.Logic.Templates.BaseDocument.pdf", reportSettings );

            var pageWidth = generator.GetPageInnerWidth( MigraDocCore.DocumentObjectModel.UnitType.Centimeter );
            var labelSize = generator.MeasureText( CommonResources.AnalysisWarning_Warning + ":", MigraDocCore.DocumentObjectModel.UnitType.Centimeter, null );
            // The label column is sized from the measured "Warning:" label plus 0.5 cm. For
            // example, a 2.1 cm label gives 2.6 cm, and on a 16 cm inner page width the value
            // column gets the remaining 13.4 cm.
            var labelWidth = labelSize.Width + 0.5;

            foreach (var warning in context.Data.Warnings)
            {
                // The cast assumes every entry in Warnings is an AnalysisWarning; any other type
                // throws InvalidCastException.
                var issue = (AnalysisWarning)warning;

                generator.AddHeading( EnumHelper.GetDisplayName( issue.Code ) );

                var table = generator.AddTable();
                // Widths are passed as unit strings such as "2.6cm", built by concatenating the
                // number with the suffix.
                table.AddColumn( labelWidth + @"cm" );
                table.AddColumn( ( pageWidth - labelWidth ) + @"cm" );

                var row0 = table.AddRow();
                row0.Cells[0].Format.Font.Bold = true;
                row0.Cells[0].AddParagraph( CommonResources.AnalysisWarning_CodeNumber + ":" );
                // The numeric value of the code enum is printed with the invariant culture, so it
                // reads the same in every locale.
                row0.Cells[1].AddParagraph( ( (int)issue.Code ).ToString( CultureInfo.InvariantCulture ) );

                // The URL row is omitted entirely for a null or empty URL, so the table's row
                // count varies per warning.
                if ( !String.IsNullOrEmpty( issue.Url ) )
                {
                    var row = table.AddRow();
                    row.Cells[0].Format.Font.Bold = true;
                    row.Cells[0].AddParagraph( CommonResources.AnalysisWarning_Url + ":" );
                    // The link is wrapped in a new paragraph, and that paragraph is added to the
                    // cell.
                    var formattedText = new Paragraph();
                    formattedText.Add( generator.CreateLink( issue.Url, reportSettings.LinksFont ) );
                    row.Cells[1].Add(formattedText);
                }

                var row2 = table.AddRow();
                row2.Cells[0].Format.Font.Bold = true;
                row2.Cells[0].AddParagraph( CommonResources.AnalysisWarning_Severity + ":" );
                row2.Cells[1].AddParagraph( EnumHelper.GetDisplayName( issue.Severity ) );

                if (issue.SourcePositions.Length != 0 )
                {
                    foreach (var position in issue.SourcePositions)
                    {
                        // A position without a stream position gets no row, so a warning can show
                        // no position rows even when SourcePositions is non-empty.
                        if (position.StreamPosition != null )
                        {
                            // Each qualifying position adds its own row, so several positions
                            // produce several "Position" rows in the same table.
                            var row3 = table.AddRow();
                            row3.Cells[0].Format.Font.Bold = true;
                            row3.Cells[0].AddParagraph( CommonResources.Title_Position + ":" );
                            // The resource format receives the line number, column number and
                            // stream offset, in that order.
                            row3.Cells[1].AddParagraph( String.Format( CommonResources.WarningsReport_Text_Position, position.LineNumber, position.ColumnNumber, position.StreamPosition.Position ) );
                        }
                    }
                }

                // Like the URL row, the help link is rendered as a link in the configured links
                // font and skipped when null or empty.
                if ( !String.IsNullOrEmpty( issue.HelpLink ) )
                {
                    var row4 = table.AddRow();
                    row4.Cells[0].Format.Font.Bold = true;
                    row4.Cells[0].AddParagraph( CommonResources.AnalysisWarning_HelpLink + ":" );
                    var formattedText = new Paragraph();
                    formattedText.Add( generator.CreateLink( issue.HelpLink, reportSettings.LinksFont ) );
                    row4.Cells[1].Add(formattedText);
                }

                if ( !String.IsNullOrEmpty( issue.Warning ) )
                {
                    var row5 = table.AddRow();
                    row5.Cells[0].Format.Font.Bold = true;
                    row5.Cells[0].AddParagraph( CommonResources.AnalysisWarning_Warning + ":" );
                    row5.Cells[1].AddParagraph( issue.Warning );
                }
            }

            // The no-records notice is added only when the warnings array is empty.
            if ( context.Data.Warnings.Length == 0 )
                generator.AddNoRecords( CommonResources.WarningsReport_Text_NoRecords );

            return generator.ToResult();
        }

        #endregion
    }
}

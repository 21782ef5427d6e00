// Stand-in for MigraDoc's WPF DocumentPreview, which MigraDocCore lacks. The DDL is read by
// MigraDocCore's DdlReader and its paragraphs, hyperlinks, character formats, page breaks and tables
// are laid out by WPF as a flow document on the section's page size and margins; that is paged
// into a fixed document (through an in-memory XPS package) and shown in the DocumentViewer.
// Images, charts, text frames, headers and footers are left out.
using System;
using System.IO;
using System.IO.Packaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Xps.Packaging;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.IO;
using Wpf = System.Windows.Documents;
using Mdd = MigraDocCore.DocumentObjectModel;
using MddTables = MigraDocCore.DocumentObjectModel.Tables;

namespace MigraDoc.Rendering.Windows
{
    public class DocumentPreview : UserControl
    {
        /// <summary>
        /// The viewer that shows the pages.
        /// </summary>
        public DocumentViewer viewer;

        private string ddl;
        private Uri packageUri;

        public DocumentPreview()
        {
            viewer = new DocumentViewer();
            Content = viewer;
        }

        /// <summary>
        /// The document to show, in MigraDoc's DDL.
        /// </summary>
        public string Ddl
        {
            get { return ddl; }
            set
            {
                ddl = value;
                viewer.Document = null;
                // The package of the previous pages is no longer shown.
                if (packageUri != null)
                    PackageStore.RemovePackage(packageUri);
                packageUri = null;
                // MigraDocCore reads the images the DDL names through an ImageSource.
                FileImageSource.Register();
                if (!string.IsNullOrEmpty(value))
                    viewer.Document = Paginate(DdlReader.DocumentFromString(value), out packageUri);
            }
        }

        private static IDocumentPaginatorSource Paginate(Mdd.Document document, out Uri uri)
        {
            var flow = new FlowDocument { ColumnWidth = double.PositiveInfinity };
            var pageSetup = document.Sections.Count > 0 ? document.Sections[0].PageSetup : document.DefaultPageSetup;
            flow.PageWidth = Dip(pageSetup.PageWidth, 595);
            flow.PageHeight = Dip(pageSetup.PageHeight, 842);
            flow.PagePadding = new Thickness(Dip(pageSetup.LeftMargin, 70), Dip(pageSetup.TopMargin, 70), Dip(pageSetup.RightMargin, 70), Dip(pageSetup.BottomMargin, 70));
            var fontName = document.Styles[StyleNames.Normal]?.Font.Name;
            flow.FontFamily = new FontFamily(string.IsNullOrEmpty(fontName) ? "Arial" : fontName);
            flow.FontSize = Dip(document.Styles[StyleNames.Normal]?.Font.Size ?? Unit.Empty, 10);

            var breakBefore = false;
            for (var i = 0; i < document.Sections.Count; i++)
            {
                breakBefore |= i > 0;
                foreach (var block in Blocks(document.Sections[i].Elements, ref breakBefore))
                    flow.Blocks.Add(block);
            }

            var package = Package.Open(new MemoryStream(), FileMode.Create, FileAccess.ReadWrite);
            uri = new Uri("pack://preview" + Guid.NewGuid().ToString("N") + ".xps");
            PackageStore.AddPackage(uri, package);
            var xps = new XpsDocument(package, CompressionOption.NotCompressed, uri.AbsoluteUri);
            XpsDocument.CreateXpsDocumentWriter(xps).Write(((IDocumentPaginatorSource) flow).DocumentPaginator);
            return xps.GetFixedDocumentSequence();
        }

        private static Block[] Blocks(DocumentElements elements, ref bool breakBefore)
        {
            var blocks = new System.Collections.Generic.List<Block>();
            foreach (var element in elements)
            {
                Block block = null;
                if (element is Mdd.Paragraph paragraph)
                    block = Paragraph(paragraph);
                else if (element is MddTables.Table table)
                    block = Table(table);
                else if (element is Mdd.PageBreak)
                    breakBefore = true;

                if (block != null)
                {
                    block.BreakPageBefore = breakBefore;
                    breakBefore = false;
                    blocks.Add(block);
                }
            }

            return blocks.ToArray();
        }

        private static Wpf.Paragraph Paragraph(Mdd.Paragraph paragraph)
        {
            var result = new Wpf.Paragraph { Margin = new Thickness(0, Dip(paragraph.Format.SpaceBefore, 0), 0, Dip(paragraph.Format.SpaceAfter, 0)) };
            result.TextAlignment = Alignment(paragraph.Format.Alignment);
            if (!paragraph.Format.Font.Size.IsEmpty)
                result.FontSize = Dip(paragraph.Format.Font.Size, 10);
            if (paragraph.Format.Font.Bold)
                result.FontWeight = FontWeights.Bold;
            AddInlines(result.Inlines, paragraph.Elements);
            return result;
        }

        private static Wpf.Table Table(MddTables.Table table)
        {
            var result = new Wpf.Table { CellSpacing = 0 };
            foreach (MddTables.Column column in table.Columns)
                result.Columns.Add(new TableColumn { Width = new GridLength(Dip(column.Width, 72)) });

            var rows = new TableRowGroup();
            foreach (MddTables.Row row in table.Rows)
            {
                var wpfRow = new TableRow();
                for (var i = 0; i < table.Columns.Count; i++)
                {
                    var cell = new TableCell { BorderBrush = Brushes.Gray, BorderThickness = new Thickness(0.5), Padding = new Thickness(2) };
                    var breakBefore = false;
                    foreach (var block in Blocks(row.Cells[i].Elements, ref breakBefore))
                        cell.Blocks.Add(block);
                    wpfRow.Cells.Add(cell);
                }
                rows.Rows.Add(wpfRow);
            }
            result.RowGroups.Add(rows);
            return result;
        }

        private static void AddInlines(InlineCollection inlines, ParagraphElements elements)
        {
            foreach (var element in elements)
            {
                if (element is Mdd.Text text)
                {
                    inlines.Add(new Run(text.Content));
                }
                else if (element is Mdd.FormattedText formatted)
                {
                    var span = new Span();
                    if (formatted.Bold)
                        span.FontWeight = FontWeights.Bold;
                    if (formatted.Italic)
                        span.FontStyle = FontStyles.Italic;
                    if (formatted.Underline != Mdd.Underline.None)
                        span.TextDecorations = TextDecorations.Underline;
                    if (!formatted.Size.IsEmpty)
                        span.FontSize = Dip(formatted.Size, 10);
                    AddInlines(span.Inlines, formatted.Elements);
                    inlines.Add(span);
                }
                else if (element is Mdd.Hyperlink hyperlink)
                {
                    var link = new Wpf.Hyperlink();
                    Uri uri;
                    if (hyperlink.Type != HyperlinkType.Local && Uri.TryCreate(hyperlink.Name, UriKind.Absolute, out uri))
                        link.NavigateUri = uri;
                    AddInlines(link.Inlines, hyperlink.Elements);
                    inlines.Add(link);
                }
                else if (element is Character character)
                {
                    for (var i = 0; i < Math.Max(character.Count, 1); i++)
                        inlines.Add(character.SymbolName == SymbolName.LineBreak ? (Inline) new LineBreak() : new Run(Symbol(character)));
                }
            }
        }

        private static string Symbol(Character character)
        {
            switch (character.SymbolName)
            {
                case SymbolName.Tab:
                    return "\t";
                case SymbolName.Euro:
                    return "\u20AC";
                case SymbolName.Copyright:
                    return "\u00A9";
                case SymbolName.Trademark:
                    return "\u2122";
                case SymbolName.RegisteredTrademark:
                    return "\u00AE";
                case SymbolName.Bullet:
                    return "\u2022";
                case SymbolName.Not:
                    return "\u00AC";
                case SymbolName.EmDash:
                    return "\u2014";
                case SymbolName.EnDash:
                    return "\u2013";
                case SymbolName.NonBreakableBlank:
                    return "\u00A0";
                case SymbolName.Blank:
                case SymbolName.En:
                case SymbolName.Em:
                case SymbolName.EmQuarter:
                    return " ";
                default:
                    return character.Char == '\0' ? string.Empty : character.Char.ToString();
            }
        }

        private static TextAlignment Alignment(ParagraphAlignment alignment)
        {
            switch (alignment)
            {
                case ParagraphAlignment.Center:
                    return TextAlignment.Center;
                case ParagraphAlignment.Right:
                    return TextAlignment.Right;
                case ParagraphAlignment.Justify:
                    return TextAlignment.Justify;
                default:
                    return TextAlignment.Left;
            }
        }

        /// <summary>
        /// The length in WPF units (1/96 inch); an empty one as the given number of points.
        /// </summary>
        private static double Dip(Unit unit, double emptyPoints)
        {
            return (unit.IsEmpty ? emptyPoints : unit.Point) * 96 / 72;
        }
    }
}

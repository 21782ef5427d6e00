// Stand-in for MigraDoc's RtfDocumentRenderer, which MigraDocCore lacks. It writes a plain RTF of
// the document: paragraphs with their alignment, bold, italic, underline and font size, hyperlinks,
// line breaks, tabs, page breaks and tables (one RTF row per row, cells as wide as the columns).
// Images, charts, text frames, headers and footers are left out.
using System;
using System.IO;
using System.Text;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;

namespace MigraDoc.RtfRendering
{
    public class RtfDocumentRenderer
    {
        /// <summary>
        /// Writes the document to the file as RTF. The working directory (for images) is not used.
        /// </summary>
        public void Render(Document doc, string file, string workingDirectory)
        {
            if (doc == null)
                throw new ArgumentNullException(nameof(doc));
            if (string.IsNullOrEmpty(file))
                throw new ArgumentNullException(nameof(file));

            var rtf = new StringBuilder();
            var fontName = doc.Styles[StyleNames.Normal]?.Font.Name;
            rtf.Append(@"{\rtf1\ansi\deff0{\fonttbl{\f0 ").Append(Escape(string.IsNullOrEmpty(fontName) ? "Arial" : fontName)).Append(";}}");
            rtf.AppendLine();

            for (var i = 0; i < doc.Sections.Count; i++)
            {
                if (i > 0)
                    rtf.AppendLine(@"\sect");
                WriteElements(rtf, doc.Sections[i].Elements);
            }

            rtf.Append('}');
            File.WriteAllText(file, rtf.ToString(), Encoding.ASCII);
        }

        private static void WriteElements(StringBuilder rtf, DocumentElements elements)
        {
            foreach (var element in elements)
            {
                if (element is Paragraph paragraph)
                {
                    rtf.Append(@"\pard").Append(Alignment(paragraph.Format.Alignment));
                    if (!paragraph.Format.Font.Size.IsEmpty)
                        rtf.Append(@"\fs").Append((int) Math.Round(paragraph.Format.Font.Size.Point * 2));
                    if (paragraph.Format.Font.Bold)
                        rtf.Append(@"\b");
                    rtf.Append(' ');
                    WriteInlines(rtf, paragraph.Elements);
                    rtf.AppendLine(@"\par\plain");
                }
                else if (element is Table table)
                {
                    WriteTable(rtf, table);
                }
                else if (element is PageBreak)
                {
                    rtf.AppendLine(@"\page");
                }
            }
        }

        private static void WriteTable(StringBuilder rtf, Table table)
        {
            foreach (Row row in table.Rows)
            {
                rtf.Append(@"\trowd\trgaph108");
                var right = 0.0;
                for (var i = 0; i < table.Columns.Count; i++)
                {
                    var width = table.Columns[i].Width;
                    right += width.IsEmpty ? 72 : width.Point;
                    rtf.Append(@"\clbrdrt\brdrs\clbrdrl\brdrs\clbrdrb\brdrs\clbrdrr\brdrs\cellx").Append((int) Math.Round(right * 20));
                }
                rtf.AppendLine();

                for (var i = 0; i < table.Columns.Count; i++)
                {
                    var cell = row.Cells[i];
                    var first = true;
                    foreach (var element in cell.Elements)
                    {
                        if (element is Paragraph paragraph)
                        {
                            if (!first)
                                rtf.Append(@"\par ");
                            rtf.Append(@"\pard\intbl").Append(Alignment(paragraph.Format.Alignment)).Append(' ');
                            WriteInlines(rtf, paragraph.Elements);
                            rtf.Append(@"\plain ");
                            first = false;
                        }
                    }
                    if (first)
                        rtf.Append(@"\pard\intbl ");
                    rtf.AppendLine(@"\cell");
                }
                rtf.AppendLine(@"\row");
            }
            rtf.AppendLine(@"\pard");
        }

        private static void WriteInlines(StringBuilder rtf, ParagraphElements elements)
        {
            foreach (var element in elements)
            {
                if (element is Text text)
                {
                    rtf.Append(Escape(text.Content));
                }
                else if (element is FormattedText formatted)
                {
                    rtf.Append('{');
                    if (formatted.Bold)
                        rtf.Append(@"\b");
                    if (formatted.Italic)
                        rtf.Append(@"\i");
                    if (formatted.Underline != Underline.None)
                        rtf.Append(@"\ul");
                    if (!formatted.Size.IsEmpty)
                        rtf.Append(@"\fs").Append((int) Math.Round(formatted.Size.Point * 2));
                    rtf.Append(' ');
                    WriteInlines(rtf, formatted.Elements);
                    rtf.Append('}');
                }
                else if (element is Hyperlink hyperlink)
                {
                    if (hyperlink.Type == HyperlinkType.Local)
                    {
                        WriteInlines(rtf, hyperlink.Elements);
                    }
                    else
                    {
                        rtf.Append(@"{\field{\*\fldinst HYPERLINK """).Append(Escape(hyperlink.Name)).Append(@"""}{\fldrslt{\ul ");
                        WriteInlines(rtf, hyperlink.Elements);
                        rtf.Append("}}}");
                    }
                }
                else if (element is Character character)
                {
                    for (var i = 0; i < Math.Max(character.Count, 1); i++)
                        rtf.Append(Symbol(character));
                }
            }
        }

        private static string Symbol(Character character)
        {
            switch (character.SymbolName)
            {
                case SymbolName.LineBreak:
                    return @"\line ";
                case SymbolName.ParaBreak:
                    return @"\par ";
                case SymbolName.Tab:
                    return @"\tab ";
                case SymbolName.Euro:
                    return Escape("\u20AC");
                case SymbolName.Copyright:
                    return Escape("\u00A9");
                case SymbolName.Trademark:
                    return Escape("\u2122");
                case SymbolName.RegisteredTrademark:
                    return Escape("\u00AE");
                case SymbolName.Bullet:
                    return Escape("\u2022");
                case SymbolName.Not:
                    return Escape("\u00AC");
                case SymbolName.EmDash:
                    return Escape("\u2014");
                case SymbolName.EnDash:
                    return Escape("\u2013");
                case SymbolName.NonBreakableBlank:
                    return @"\~";
                case SymbolName.Blank:
                case SymbolName.En:
                case SymbolName.Em:
                case SymbolName.EmQuarter:
                    return " ";
                default:
                    return character.Char == '\0' ? string.Empty : Escape(character.Char.ToString());
            }
        }

        private static string Alignment(ParagraphAlignment alignment)
        {
            switch (alignment)
            {
                case ParagraphAlignment.Center:
                    return @"\qc";
                case ParagraphAlignment.Right:
                    return @"\qr";
                case ParagraphAlignment.Justify:
                    return @"\qj";
                default:
                    return @"\ql";
            }
        }

        /// <summary>
        /// RTF text: \, { and } escaped, characters outside ASCII as \uN?, line breaks as \line.
        /// </summary>
        private static string Escape(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;

            var result = new StringBuilder(text.Length);
            foreach (var c in text)
            {
                if (c == '\\' || c == '{' || c == '}')
                    result.Append('\\').Append(c);
                else if (c == '\n')
                    result.Append(@"\line ");
                else if (c == '\r')
                    continue;
                else if (c == '\t')
                    result.Append(@"\tab ");
                else if (c > 127)
                    result.Append(@"\u").Append((short) c).Append('?');
                else
                    result.Append(c);
            }

            return result.ToString();
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Parsing;
using Prirodor.Logic.Implementations.Html;
using Prirodor.Logic.Implementations.Parsing;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;
using Xunit;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Prirodor.Logic.Tests
{
    /// <summary>
    /// ContentParser as the container builds it (IContentParser ← ContentParser(HtmlDocumentService)),
    /// fed with ParserData made from bytes and a response content type, as KeywordsAnalyzerWorker does.
    /// </summary>
    public class ContentParserTests
    {
        private static readonly ContentParser Parser = new ContentParser(new HtmlDocumentService());

        private static ParserData Parse(byte[] bytes, string contentType, out string text)
        {
            var data = new ParserData(bytes, contentType);
            text = Parser.ParseContent(data);
            return data;
        }

        [Fact]
        public void ParseContent_TurnsPdfWordAndExcelIntoTrimmedLines()
        {
            Parse(Pdf("Prirodor pdf text"), "application/pdf", out var pdf);
            Assert.Contains("Prirodor pdf text", pdf);

            var word = Parse(Docx("First   paragraph", "Second paragraph"), "application/vnd.openxmlformats-officedocument.wordprocessingml.document", out var docx);
            Assert.Equal(SupportedContentType.Word, word.SupportedContentType);
            // One line per paragraph, inner runs of spaces squeezed, blank lines dropped.
            Assert.Equal(new[] { "First paragraph", "Second paragraph" }, Lines(docx));

            Parse(Xlsx(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", out var xlsx);
            // Shared strings are looked up, numbers kept as written, cell by cell.
            Assert.Equal(new[] { "Name", "Apples", "42" }, Lines(xlsx));
        }

        [Fact]
        public void ParseContent_TakesTheValueOfAFormulaCellNotItsFormula()
        {
            Parse(Xlsx(new Cell { CellReference = "C2", CellFormula = new CellFormula("B2*2"), CellValue = new CellValue("84") }),
                "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", out var xlsx);
            Assert.Equal(new[] { "Name", "Apples", "42", "84" }, Lines(xlsx));
        }

        [Fact]
        public void ParseContent_ReadsRssTitlesAndSitemapLinks()
        {
            const string rss = "<?xml version=\"1.0\"?><rss version=\"2.0\"><channel><title>Site news</title>" +
                               "<link>http://example.test/</link><description>All the news</description>" +
                               "<item><title>First item</title><link>http://example.test/first</link></item></channel></rss>";
            var feed = Parse(Encoding.UTF8.GetBytes(rss), "application/rss+xml", out var rssText);
            Assert.Equal(SupportedContentType.Rss, feed.SupportedContentType);
            Assert.Equal(new[] { "Site news", "All the news", "First item" }, Lines(rssText));
            Assert.Contains("http://example.test/first", feed.Parser.Hyperlinks.Select(i => i.Value));

            const string sitemap = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><urlset xmlns=\"http://www.sitemaps.org/schemas/sitemap/0.9\">" +
                                   "<url><loc>http://example.test/a</loc></url><url><loc>http://example.test/b</loc></url></urlset>";
            var map = Parse(Encoding.UTF8.GetBytes(sitemap), "application/xml", out var mapText);
            // The content decides the type: an XML response holding a urlset is a sitemap.
            Assert.Equal(SupportedContentType.Sitemap, map.SupportedContentType);
            Assert.Equal(string.Empty, mapText);
            Assert.Equal(new[] { "http://example.test/a", "http://example.test/b" }, map.Parser.Hyperlinks.Select(i => i.Key));
        }

        [Fact]
        public void ParseContent_WrapsBrokenDocumentsInContentParsingException()
        {
            var broken = Encoding.ASCII.GetBytes("%PDF-1.4 this is not a PDF");
            Assert.Throws<ContentParsingException>(() => Parser.ParseContent(new ParserData(broken, "", SupportedContentType.Pdf)));
            Assert.Throws<ContentParsingException>(() => Parser.ParseContent(new ParserData(broken, "", SupportedContentType.Word)));
        }

        /// <summary>
        /// The keywords analyzer's statistics (KeywordsAnalyzerWorker is a Worker and needs WPF, so its
        /// steps are taken here on the classes it calls): plain text from ContentParser, keywords from
        /// AnalysisHelper.ParseKeywords, count and density as UpdateContentStatisticsKeyword computes them.
        /// </summary>
        [Fact]
        public void KeywordStatistics_CountAndDensityFollowTheParsedText()
        {
            Parse(Encoding.UTF8.GetBytes("Apple banana apple\n\n  cherry   apple pie\n"), "text/plain", out var text);
            Assert.Equal("Apple banana apple" + Environment.NewLine + "cherry apple pie", text);

            var keywords = AnalysisHelper.ParseKeywords(text, null).Distinct(StringComparer.Ordinal).OrderBy(i => i).ToArray();
            Assert.Equal(new[] { "apple", "Apple", "banana", "cherry", "pie" }, keywords);

            var words = Common.TextHelper.GetWordsCount(text);
            Assert.Equal(6, words);
            Assert.Equal(3, Common.TextHelper.GetNumberOfOccurrences("apple", text, StringComparison.OrdinalIgnoreCase));
            Assert.Equal(50.0, AnalysisHelper.GetKeywordsDensity("apple", text, words));
            // A two-word keyword counts as one token: 1 / (6 - 1) = 20 %.
            Assert.Equal(20.0, AnalysisHelper.GetKeywordsDensity("apple pie", text, words));
            Assert.Equal(0.0, AnalysisHelper.GetKeywordsDensity("apple", "", words));
        }

        private static string[] Lines(string text) => text.Split(new[] { Environment.NewLine }, StringSplitOptions.None);

        private static byte[] Pdf(string text)
        {
            var builder = new PdfDocumentBuilder();
            var font = builder.AddStandard14Font(Standard14Font.Helvetica);
            builder.AddPage(PageSize.A4).AddText(text, 12, new PdfPoint(50, 700), font);
            return builder.Build();
        }

        private static byte[] Docx(params string[] paragraphs)
        {
            using (var stream = new MemoryStream())
            {
                using (var document = WordprocessingDocument.Create(stream, WordprocessingDocumentType.Document))
                {
                    var main = document.AddMainDocumentPart();
                    main.Document = new W.Document(new W.Body(paragraphs.Select(p => new W.Paragraph(new W.Run(new W.Text(p) { Space = SpaceProcessingModeValues.Preserve })))));
                }
                return stream.ToArray();
            }
        }

        private static byte[] Xlsx(params Cell[] moreCells)
        {
            using (var stream = new MemoryStream())
            {
                using (var document = SpreadsheetDocument.Create(stream, SpreadsheetDocumentType.Workbook))
                {
                    var workbook = document.AddWorkbookPart();
                    workbook.Workbook = new Workbook();
                    var strings = workbook.AddNewPart<SharedStringTablePart>();
                    strings.SharedStringTable = new SharedStringTable(new SharedStringItem(new Text("Name")), new SharedStringItem(new Text("Apples")));
                    var sheetPart = workbook.AddNewPart<WorksheetPart>();
                    sheetPart.Worksheet = new Worksheet(new SheetData(
                        new Row(new Cell { CellReference = "A1", DataType = CellValues.SharedString, CellValue = new CellValue("0") }),
                        new Row(new[] { new Cell { CellReference = "A2", DataType = CellValues.SharedString, CellValue = new CellValue("1") },
                                new Cell { CellReference = "B2", CellValue = new CellValue("42") } }.Concat(moreCells))));
                    workbook.Workbook.AppendChild(new Sheets(new Sheet { Id = workbook.GetIdOfPart(sheetPart), SheetId = 1, Name = "Sheet1" }));
                }
                return stream.ToArray();
            }
        }
    }
}

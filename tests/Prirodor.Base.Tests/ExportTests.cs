using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Prirodor.API.Export;
using Prirodor.Base.Export;
using Xunit;

namespace Prirodor.Base.Tests
{
    public class ExportTests
    {
        public sealed class Page
        {
            [Display(Name = "Url")]
            [ExportProperty(Identifier = "url")]
            public string Url { get; set; }

            [Display(Name = "Size")]
            [ExportProperty(Identifier = "size")]
            public int Size { get; set; }
        }

        private static readonly Page[] Pages =
        {
            new Page { Url = "http://a.test/\"q\"", Size = 10 },
            new Page { Url = "http://b.test/", Size = 20 },
        };

        public sealed class Line
        {
            [Display(Name = "Sku")]
            [ExportProperty(Identifier = "sku")]
            public string Sku { get; set; }
        }

        public sealed class Order
        {
            [Display(Name = "Lines")]
            [ExportProperty(Identifier = "order lines")]
            public List<Line> Lines { get; set; }
        }

        private static ExportInfo CreateInfo(ExportFormatSettings settings)
        {
            return new ExportInfo
            {
                Format = settings.Format,
                FormatSettings = settings,
                TargetType = typeof(Page),
                Properties = typeof(Page).GetByType(),
            };
        }

        [Fact]
        public void CollectionToCsv_WritesHeaderAndQuotedRows()
        {
            var info = CreateInfo(new CollectionCsvExportSettings { Delimiter = CsvDelimiter.Semicolon });

            var text = Encoding.UTF8.GetString(ExportPropertiesHelper.ExportCollection(info, Pages));

            var lines = text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(new[]
            {
                "\"Url\";\"Size\"",
                "\"http://a.test/\"\"q\"\"\";\"10\"",
                "\"http://b.test/\";\"20\"",
            }, lines);
        }

        [Fact]
        public void CollectionToExcel_SheetReadsBack()
        {
            var info = CreateInfo(new CollectionExcelExportSettings { SheetName = "Pages" });

            var bytes = ExportPropertiesHelper.ExportCollection(info, Pages);

            using (var document = SpreadsheetDocument.Open(new MemoryStream(bytes), false))
            {
                var workbookPart = document.WorkbookPart;
                var sheet = workbookPart.Workbook.Descendants<Sheet>().Single();
                Assert.Equal("Pages", sheet.Name.Value);

                var worksheet = ((WorksheetPart)workbookPart.GetPartById(sheet.Id)).Worksheet;
                var rows = worksheet.Descendants<Row>()
                    .Select(r => r.Elements<Cell>().Select(c => c.CellValue.Text).ToArray())
                    .ToArray();
                Assert.Equal(new[] { "Url", "Size" }, rows[0]);
                Assert.Equal(new[] { "http://a.test/\"q\"", "10" }, rows[1]);
                Assert.Equal(new[] { "http://b.test/", "20" }, rows[2]);

                var sizeCell = worksheet.Descendants<Row>().ElementAt(1).Elements<Cell>().ElementAt(1);
                Assert.Equal(CellValues.Number, sizeCell.DataType.Value);
            }
        }

        [Fact]
        public void CollectionToXml_WritesRootAndItems()
        {
            var info = CreateInfo(new CollectionXmlExportSettings { RootName = "pages", ItemName = "page" });

            var xml = XDocument.Parse(Encoding.UTF8.GetString(ExportPropertiesHelper.ExportCollection(info, Pages)).TrimStart('\uFEFF'));

            Assert.Equal("pages", xml.Root.Name.LocalName);
            var items = xml.Root.Elements("page").ToArray();
            Assert.Equal(2, items.Length);
            Assert.Equal("http://a.test/\"q\"", (string)items[0].Element("url"));
            Assert.Equal("20", (string)items[1].Element("size"));
        }

        [Fact]
        public void CollectionToXml_WritesListPropertyItems()
        {
            var info = new ExportInfo
            {
                Format = ExportFormat.Xml,
                FormatSettings = new CollectionXmlExportSettings { RootName = "orders", ItemName = "item" },
                TargetType = typeof(Order),
                Properties = typeof(Order).GetByType(),
            };
            var order = new Order { Lines = new List<Line> { new Line { Sku = "a" }, new Line { Sku = "b" } } };

            var xml = XDocument.Parse(Encoding.UTF8.GetString(ExportPropertiesHelper.ExportCollection(info, new[] { order })).TrimStart('\uFEFF'));

            var lines = xml.Root.Element("item").Element("orderlines").Elements("item");
            Assert.Equal(new[] { "a", "b" }, lines.Select(i => (string)i.Element("sku")).ToArray());
        }

        [Fact]
        public void ObjectToXml_WritesOneObject()
        {
            var info = CreateInfo(new ObjectXmlExportSettings());

            var xml = XDocument.Parse(Encoding.UTF8.GetString(ExportPropertiesHelper.ExportObject(info, Pages[1])).TrimStart('\uFEFF'));

            Assert.Equal("root", xml.Root.Name.LocalName);
            Assert.Equal("http://b.test/", (string)xml.Root.Element("url"));
            Assert.Equal("20", (string)xml.Root.Element("size"));
        }

        [Fact]
        public void ExportInfo_ReportsEmptySelectionAndEmptyTargetType()
        {
            var info = CreateInfo(new CollectionCsvExportSettings());
            Assert.Null(info[nameof(ExportInfo.Properties)]);
            Assert.Null(info[nameof(ExportInfo.TargetType)]);

            info.Properties = new ExportProperty[0];
            info.TargetType = null;

            // The texts are resources; an error is any non-null answer.
            Assert.NotNull(info[nameof(ExportInfo.Properties)]);
            Assert.NotNull(info[nameof(ExportInfo.TargetType)]);
            Assert.Throws<ArgumentNullException>(() => ExportPropertiesHelper.GetByType(null));
        }
    }
}

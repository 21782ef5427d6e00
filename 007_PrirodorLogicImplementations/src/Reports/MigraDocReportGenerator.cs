using System;
using System.Globalization;
using Prirodor.API.Reports;
using ARSoft.Tools.Net;
using Common.Res;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel.IO;
using PdfSharpCore.Drawing;
using CultureInfo = System.Globalization.CultureInfo;

namespace Prirodor.Logic.Implementations.Reports
{
    /// <summary>
    ///     Generates a MigraDoc document.
    /// </summary>
    public sealed class MigraDocReportGenerator
    {
        private readonly IReportSettings _settings;

        private readonly Document _document;

        /// <summary>
        ///     Holds the <c>MigraDoc</c> document.
        /// </summary>
        public Document Document => _document;

        private Section _section;

        /// <summary>
        ///     Gets the <c>MigraDoc</c> section.
        /// </summary>
        public Section Section => _section;

        /// <summary>
        ///     Initializes a new instance of the <see cref="MigraDocReportGenerator"/> class.
        /// </summary>
        /// <param name="reportName">
        ///     Name of the report.
        /// </param>
        /// <param name="settings">
        ///     The report settings.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///     Thrown when <paramref name="settings"/> is <c>null</c>.
        /// </exception>
        /// <exception cref="ArgumentException">
        ///     Thrown when <paramref name="reportName"/> is <c>null</c> or empty string.
        /// </exception>
        public MigraDocReportGenerator(string reportName, IReportSettings settings)
        {
            if (null == settings)
                throw new ArgumentNullException(nameof(settings));

            _settings = settings;

            var document = new Document();
            // Page size and margins each take their own unit from the settings, so sizes and
            // margins may be given in different units.
            document.DefaultPageSetup.PageWidth = new Unit(settings.PageSize.Width, settings.PageSize.Unit.ToUnitType());
            document.DefaultPageSetup.PageHeight = new Unit(settings.PageSize.Height, settings.PageSize.Unit.ToUnitType());
            document.DefaultPageSetup.TopMargin = new Unit(settings.PagePadding.Top, settings.PagePadding.Unit.ToUnitType());
            document.DefaultPageSetup.LeftMargin = new Unit(settings.PagePadding.Left, settings.PagePadding.Unit.ToUnitType());
            document.DefaultPageSetup.RightMargin = new Unit(settings.PagePadding.Right, settings.PagePadding.Unit.ToUnitType());
            document.DefaultPageSetup.BottomMargin = new Unit(settings.PagePadding.Bottom, settings.PagePadding.Unit.ToUnitType());
            document.DefaultPageSetup.StartingNumber = 1;
            document.FootnoteNumberStyle = FootnoteNumberStyle.Arabic;
            // Footnote numbers start again with each new section created by CreateSection.
            document.FootnoteNumberingRule = FootnoteNumberingRule.RestartSection;
            // Setting the Normal style font makes it the default for every paragraph that has no
            // font of its own.
            document.Styles["Normal"].Font = settings.TextFont.ToFont();
            _document = document;
            // The section must exist before AddHeader, because every Add call writes into the
            // current Section.
            CreateSection();

            // A null name is turned into an empty string, yet AddHeader then rejects an empty
            // string, so the constructor throws ArgumentException for a null or empty report name.
            if (string.IsNullOrEmpty(reportName))
                reportName = string.Empty;

            AddHeader(reportName);
        }

        public override string ToString()
        {
            // The document is written as MigraDoc DDL text, not rendered to PDF; the result
            // carries that text.
            return DdlWriter.WriteToString(_document);
        }

        public MigraDocReportPluginResult ToResult()
        {
            return new MigraDocReportPluginResult(ToString());
        }

        /// <summary>
        ///     Creates the <see cref="MigraDoc.DocumentObjectModel.FormattedText"/>.
        /// </summary>
        /// <param name="text">
        ///     The text to add.
        /// </param>
        /// <param name="font">
        ///     The text font.
        /// </param>
        /// <returns>
        ///     The new <see cref="MigraDoc.DocumentObjectModel.FormattedText"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        ///     Thrown when <paramref name="font"/> is <c>null</c>.
        /// </exception>
        public FormattedText CreateFormattedText(string text, IReportFont font)
        {
            if (null == font)
                throw new ArgumentNullException(nameof(font));

            // A null text becomes an empty run instead of an error, unlike the Color overload,
            // which rejects null and empty text.
            if (null == text)
                text = string.Empty;

            var output = new FormattedText { Font = font.ToFont() };
            output.AddText(text);
            return output;
        }

        /// <summary>
        ///     Creates the <see cref="MigraDoc.DocumentObjectModel.FormattedText"/>.
        /// </summary>
        /// <param name="text">
        ///     The text to add.
        /// </param>
        /// <param name="color">
        ///     The color of the text.
        /// </param>
        /// <returns>
        ///     The new <see cref="MigraDoc.DocumentObjectModel.FormattedText"/>.
        /// </returns>
        /// <exception cref="ArgumentException">
        ///     Thrown when <paramref name="text"/> is <c>null</c> or empty string.
        /// </exception>
        public FormattedText CreateFormattedText(string text, Color color)
        {
            if (string.IsNullOrEmpty(text))
                throw new ArgumentException(CommonResources.Exc_ValueIsNullOrEmpty, nameof(text));

            // Uses the settings text font and then overrides only its color.
            var output = CreateFormattedText(text, _settings.TextFont);
            output.Color = color;
            return output;
        }

        /// <summary>
        ///     Adds the new line.
        /// </summary>
        public void AddNewLine()
        {
            var paragraph = new Paragraph();
            paragraph.AddLineBreak();
            Add(paragraph);
        }

        /// <summary>
        ///     Creates the <see cref="MigraDoc.DocumentObjectModel.Section"/> and assigns it
        ///     to the <see cref="Section"/> property.
        /// </summary>
        public void CreateSection()
        {
            // Every call starts a new section and gives it its own header or footer, so the page
            // number line repeats in each section; content added afterwards goes into this newest
            // section.
            _section = _document.AddSection();
            var footerParagraph = new Paragraph();
            footerParagraph.Format.Font = _settings.PageNumbersFont.ToFont();

            if (_settings.ShowPageNumbers)
            {
                footerParagraph.AddText("- ");
                footerParagraph.AddPageField();
                footerParagraph.AddText(" -");
            }

            // The generated-by text is added whether or not page numbers are shown, so the header
            // or footer paragraph is never empty.
            footerParagraph.AddText(CommonResources.MigraDocReportGenerator_Text_GeneratedBy);

            footerParagraph.Format.Alignment = _settings.PageNumbersHorizontalPosition.ToParagraphAlignment();
            // The same paragraph goes either into the header or into the footer, depending on the
            // vertical position setting.
            if (_settings.PageNumbersVerticalPosition == PageNumberVerticalPosition.Top)
                _section.Headers.Primary.Add(footerParagraph);
            else
                _section.Footers.Primary.Add(footerParagraph);
        }

        /// <summary>
        ///     Adds the heading.
        /// </summary>
        /// <param name="text">
        ///     The text.
        /// </param>
        /// <param name="alignment">
        ///     The alignment.
        /// </param>
        /// <param name="font">
        ///     The font.
        /// </param>
        /// <returns>
        ///     The new <see cref="MigraDoc.DocumentObjectModel.Paragraph"/>.
        /// </returns>
        /// <exception cref="ArgumentException">
        ///     Thrown when <paramref name="text"/> is <c>null</c> or empty string.
        /// </exception>
        public Paragraph AddHeading(string text, ParagraphAlignment alignment = ParagraphAlignment.Center, IReportFont font = null)
        {
            if (string.IsNullOrEmpty(text))
                throw new ArgumentException(CommonResources.Exc_ValueIsNullOrEmpty, nameof(text));

            font = font ?? _settings.HeadingFont;
            var paragraph = new Paragraph();
            paragraph.Format.SpaceBefore = new Unit(5, MigraDocCore.DocumentObjectModel.UnitType.Point);
            paragraph.Format.SpaceAfter = new Unit(5, MigraDocCore.DocumentObjectModel.UnitType.Point);
            paragraph.Format.Alignment = alignment;
            // The leading line break adds a blank line above the heading text, on top of the 5 pt
            // space before it.
            paragraph.AddLineBreak();
            paragraph.Add(CreateFormattedText(text, font));
            Add(paragraph);
            return paragraph;
        }

        /// <summary>
        ///     Adds the specified paragraph.
        /// </summary>
        /// <param name="paragraph">
        ///     The paragraph.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///     Thrown when <paramref name="paragraph"/> is <c>null</c>.
        /// </exception>
        public void Add(Paragraph paragraph)
        {
            if (null == paragraph)
                throw new ArgumentNullException(nameof(paragraph));

            // Goes through the Section property, so the paragraph lands in whichever section
            // CreateSection made last.
            Section.Add(paragraph);
        }

        /// <summary>
        ///     Adds the table.
        /// </summary>
        /// <returns>
        ///     New <see cref="MigraDoc.DocumentObjectModel.Tables.Table"/>.
        /// </returns>
        public Table AddTable()
        {
            var table = new Table
            {
                BottomPadding = new Unit(3, MigraDocCore.DocumentObjectModel.UnitType.Point),
                TopPadding = new Unit(3, MigraDocCore.DocumentObjectModel.UnitType.Point),
                Format = { Font = _settings.TextFont.ToFont() }
            };
            // The table is added to the section with no columns; callers must add columns before
            // rows.
            Section.Add(table);
            return table;
        }

        /// <summary>
        ///     Adds the secondary heading.
        /// </summary>
        /// <param name="text">
        ///     The text.
        /// </param>
        /// <returns>
        ///     The new <see cref="MigraDoc.DocumentObjectModel.Paragraph"/>.
        /// </returns>
        public Paragraph AddSecondaryHeading(string text)
        {
            if (string.IsNullOrEmpty(text))
                throw new ArgumentException(CommonResources.Exc_ValueIsNullOrEmpty, nameof(text));

            var paragraph = new Paragraph
            {
                Format = { Alignment = ParagraphAlignment.Left }
            };
            paragraph.Add(CreateFormattedText(text, _settings.SecondaryHeadingFont));
            Add(paragraph);
            return paragraph;
        }

        /// <summary>
        ///     Adds the heading link.
        /// </summary>
        /// <param name="url">
        ///     The URL.
        /// </param>
        /// <param name="font">
        ///     The font.
        /// </param>
        /// <returns>
        ///     The new <see cref="MigraDoc.DocumentObjectModel.Paragraph"/>.
        /// </returns>
        public Paragraph AddHeadingLink(string url, IReportFont font)
        {
            if (string.IsNullOrEmpty(url))
                throw new ArgumentException(CommonResources.Exc_ValueIsNullOrEmpty, nameof(url));

            var paragraph = new Paragraph();
            paragraph.Format.SpaceBefore = new Unit(5, MigraDocCore.DocumentObjectModel.UnitType.Point);
            paragraph.Format.SpaceAfter = new Unit(5, MigraDocCore.DocumentObjectModel.UnitType.Point);
            paragraph.Format.Alignment = ParagraphAlignment.Left;

            var hyperlink = CreateLink(url, font);
            paragraph.Add(hyperlink);

            Add(paragraph);
            return paragraph;
        }

        /// <summary>
        ///     Adds the header.
        /// </summary>
        /// <param name="text">
        ///     The text.
        /// </param>
        private void AddHeader(string text)
        {
            if (string.IsNullOrEmpty(text))
                throw new ArgumentException(CommonResources.Exc_ValueIsNullOrEmpty,
                    nameof(text));

            // A configured Title always replaces the report name, but the name is still checked
            // first, so an empty name throws even when a title is set.
            if (!string.IsNullOrEmpty(_settings.Title))
                text = _settings.Title;

            if (string.IsNullOrWhiteSpace(_settings.LogoPath))
                Add(GetHeaderParagraph(text));
            else
            {
                var table = new Table();
                var width = GetPageInnerWidth(UnitType.Centimeter);
                // The title takes two thirds of the inner width and the logo the remaining third;
                // the column widths are given in centimetres because the width was measured in
                // centimetres.
                var titleWidth = width / 3 * 2;
                // The widths are passed as numbers, so the current culture does not affect them.
                table.AddColumn(Unit.FromCentimeter(titleWidth));
                table.AddColumn(Unit.FromCentimeter(width - titleWidth));
                var row = table.AddRow();
                row.HeadingFormat = false;
                row.Format.Alignment = ParagraphAlignment.Right;
                row.Format.Font.Bold = false;
                row.Cells[0].Add(GetHeaderParagraph(text));
                row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
                row.Cells[1].Format.Alignment = ParagraphAlignment.Right;
                AddLogo(row.Cells[1], _settings.LogoPath);

                Section.Add(table);
            }
        }

        private Paragraph GetHeaderParagraph(string text)
        {
            var headerParagraph = new Paragraph();

            headerParagraph.Add(CreateFormattedText(text, _settings.TitleFont));
            headerParagraph.AddLineBreak();
            // The date line uses DateTimeFormat directly, so an empty format falls back to the
            // default DateTime.ToString output, not the CurrentCulture branch in Format.
            if (_settings.ShowGenerationDateTime)
            {
                headerParagraph.AddLineBreak();
                headerParagraph.AddText(DateTime.Now.ToString(_settings.DateTimeFormat));
                headerParagraph.AddLineBreak();
            }
            return headerParagraph;
        }

        private void AddLogo(Cell cell, string logoPath)
        {
            var cellParagraph = cell.AddParagraph();
            cellParagraph.Format.Alignment = ParagraphAlignment.Right;
            var headerImage = cellParagraph.AddImage(logoPath);
            headerImage.LockAspectRatio = true;
            headerImage.RelativeVertical = RelativeVertical.Line;
            headerImage.RelativeHorizontal = RelativeHorizontal.Margin;
            headerImage.Top = ShapePosition.Top;
            headerImage.Left = ShapePosition.Right;
            headerImage.WrapFormat.Style = WrapStyle.Through;
            headerImage.WrapFormat.DistanceRight = new Unit(0);

            // Recomputes the right column width exactly as AddHeader does (inner width minus two
            // thirds of it), so the logo is sized to the cell it sits in; change both places
            // together. With a 17 cm inner width the left column is about 11.33 cm and this cell
            // about 5.67 cm.
            var headerTableCellWidth = GetPageInnerWidth(UnitType.Centimeter) -
                                       GetPageInnerWidth(UnitType.Centimeter) / 3 * 2;
            // 0.02646 cm is one pixel at 96 DPI, so a 5 cm cell is about 189 pixels; the logo's
            // pixel width is compared against this, which assumes the bitmap is meant to print at
            // 96 DPI.
            double width = headerTableCellWidth / 0.02646; //in pixel
            // The logo file is opened a second time through System.Drawing only to read its pixel
            // size; a missing or unreadable file throws here even though AddImage above accepted
            // the path.
            var image = new System.Drawing.Bitmap(logoPath);
            // Aspect ratio of the source bitmap, width over height; a 300x100 logo gives 3, so a 3
            // cm high image becomes 9 cm wide.
            var aspectRatio = image.Width / (double)image.Height;
            if (Convert.ToDouble(image.Width) > width)
                headerImage.Width = Unit.FromCentimeter(headerTableCellWidth);
            // Logos taller than 3 cm at 96 DPI (about 113 pixels) are clamped to 3 cm high, and
            // the width is recomputed from the aspect ratio so the image is not stretched. If that
            // width would exceed the cell, the logo is scaled down to the cell width instead.
            if (Convert.ToDouble(image.Height) > 3 / 0.02646)
            {
                headerImage.Height = Unit.FromCentimeter(3);
                headerImage.Width = new Unit((double)headerImage.Height * aspectRatio);
                if (headerImage.Width.Centimeter > headerTableCellWidth)
                {
                    headerImage.Width = Unit.FromCentimeter(headerTableCellWidth);
                    headerImage.Height = Unit.FromCentimeter(headerTableCellWidth / aspectRatio);
                }
            }
        }

        /// <summary>
        ///     Adds the centered "no records" paragraph.
        /// </summary>
        /// <param name="text">
        ///     The text.
        /// </param>
        /// <returns>
        ///     The new <see cref="MigraDoc.DocumentObjectModel.Paragraph"/>.
        /// </returns>
        /// <exception cref="ArgumentException">
        ///     Thrown when <paramref name="text"/> is <c>null</c> or empty string.
        /// </exception>
        public Paragraph AddNoRecords(string text)
        {
            if (string.IsNullOrEmpty(text))
                throw new ArgumentException(CommonResources.Exc_ValueIsNullOrEmpty, nameof(text));

            var paragraph = new Paragraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddLineBreak();
            paragraph.AddText(text);
            paragraph.AddLineBreak();
            Section.Add(paragraph);
            return paragraph;
        }

        /// <summary>
        ///     Adds the URLs table.
        /// </summary>
        /// <param name="urls">
        ///     The URLS.
        /// </param>
        /// <param name="title">
        ///     The title.
        /// </param>
        public void AddUrlsTable(string[] urls, string title = null)
        {
            if (null == urls)
                throw new ArgumentNullException(nameof(urls));

            Paragraph tableParagraph;
            // With a title the links follow the heading inside the same paragraph; without one a
            // new empty paragraph holds them.
            if (!string.IsNullOrEmpty(title))
                tableParagraph = AddSecondaryHeading(title);
            else
            {
                tableParagraph = new Paragraph();
                Add(tableParagraph);
            }

            var first = true;
            // An empty array leaves only the heading or an empty paragraph; a null or empty entry
            // throws in CreateLink.
            foreach (var url in urls)
            {
                // A line break goes before every link except the first one when there is no title,
                // so the links never start with a blank line; with a title the first link goes on
                // the line below the heading.
                if (!first || !string.IsNullOrEmpty(title))
                    tableParagraph.AddLineBreak();

                tableParagraph.Add(CreateLink(url));
                first = false;
            }
        }

        /// <summary>
        ///     Creates the link.
        /// </summary>
        /// <param name="url">
        ///     The URL.
        /// </param>
        /// <param name="font">
        ///     The font.
        /// </param>
        /// <returns>
        ///     The new <see cref="MigraDoc.DocumentObjectModel.Hyperlink"/>.
        /// </returns>
        public Hyperlink CreateLink(string url, IReportFont font = null)
        {
            if (string.IsNullOrEmpty(url))
                throw new ArgumentException(CommonResources.Exc_ValueIsNullOrEmpty, nameof(url));

            font = font ?? _settings.LinksFont;
            var output = new Hyperlink
            {
                Name = url,
                Font = font.ToFont(),
                Type = HyperlinkType.Web
            };
            output.Add(CreateFormattedText(url, font));
            return output;
        }

        /// <summary>
        ///     Measures the text string.
        /// </summary>
        /// <param name="text">
        ///     The text.
        /// </param>
        /// <param name="unitType">
        ///     The unit to return.
        /// </param>
        /// <param name="font">
        ///     The font. If <c>null</c>, uses the <see cref="IReportSettings.TextFont"/>.
        /// </param>
        /// <returns>
        ///     The new <see cref="XSize"/>.
        /// </returns>
        public XSize MeasureText(string text, UnitType unitType, IReportFont font = null)
        {
            font = font ?? _settings.TextFont;
            var textMeasurement = new TextMeasurement(font.ToFont());
            // Measured with the MigraDoc font of the given or default text font, returned in the
            // requested unit.
            return textMeasurement.MeasureString(text, unitType);
        }

        /// <summary>
        ///     Formats the date and time.
        /// </summary>
        /// <param name="dateTime">
        ///     The date and time.
        /// </param>
        /// <returns>
        ///     The formatted value, or an empty string when <paramref name="dateTime"/> has no value.
        /// </returns>
        public string Format(DateTime? dateTime)
        {
            if (!dateTime.HasValue)
                return string.Empty;

            return Format(dateTime.Value);
        }

        /// <summary>
        ///     Formats the date and time with the <see cref="IReportSettings.DateTimeFormat"/>,
        ///     or with the current culture when no format is set.
        /// </summary>
        /// <param name="dateTime">
        ///     The date and time.
        /// </param>
        /// <returns>
        ///     The formatted value.
        /// </returns>
        public string Format(DateTime dateTime)
        {
            // A format of only whitespace counts as not set and falls back to the current
            // culture's general pattern.
            if (string.IsNullOrWhiteSpace(_settings.DateTimeFormat))
                return dateTime.ToString(CultureInfo.CurrentCulture);

            return dateTime.ToString(_settings.DateTimeFormat);
        }

        /// <summary>
        ///     Creates the <see cref="Paragraph"/>.
        /// </summary>
        /// <param name="text">
        ///     The text.
        /// </param>
        /// <param name="font">
        ///     The font.
        /// </param>
        /// <param name="alignment">
        ///     The alignment.
        /// </param>
        /// <returns>
        ///     The new <see cref="Paragraph"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        ///     Thrown when <paramref name="font"/> is <c>null</c>.
        /// </exception>
        public Paragraph CreateParagraph(string text, IReportFont font, ParagraphAlignment alignment = ParagraphAlignment.Left)
        {
            if (null == font)
                throw new ArgumentNullException(nameof(font));

            // A null text is allowed here and gives an empty paragraph; AddParagraph rejects null
            // and empty text before calling this.
            if (null == text)
                text = string.Empty;

            var paragraph = new Paragraph();
            paragraph.Add(CreateFormattedText(text, font));
            paragraph.Format.Alignment = alignment;

            return paragraph;
        }

        /// <summary>
        ///     Adds the paragraph.
        /// </summary>
        /// <param name="text">
        ///     The text.
        /// </param>
        /// <param name="font">
        ///     The font.
        /// </param>
        /// <param name="alignment">
        ///     The alignment.
        /// </param>
        /// <returns>
        ///     The new <see cref="Paragraph"/>.
        /// </returns>
        /// <exception cref="ArgumentException">
        ///     Thrown when <paramref name="text"/> is <c>null</c> or empty string.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        ///     Thrown when <paramref name="font"/> is <c>null</c>.
        /// </exception>
        public Paragraph AddParagraph(string text, IReportFont font, ParagraphAlignment alignment = ParagraphAlignment.Left)
        {
            // The font is checked before the text, so when both are bad ArgumentNullException
            // wins.
            if (null == font)
                throw new ArgumentNullException(nameof(font));

            if (string.IsNullOrEmpty(text))
                throw new ArgumentException(CommonResources.Exc_ValueIsNullOrEmpty, nameof(text));

            var paragraph = CreateParagraph(text, font, alignment);
            Add(paragraph);
            return paragraph;
        }


        /// <summary>
        /// Gets the width of the page.
        /// </summary>
        /// <param name="unitType">Type of the unit.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when <paramref name="unitType"/> is not supported.
        /// </exception>
        public double GetPageInnerWidth(UnitType unitType)
        {
            var setup = Document.DefaultPageSetup;
            // Each unit is subtracted in that same unit, so the result is the usable width between
            // the left and right margins; for example 21 cm minus 2 cm and 2 cm gives 17 cm.
            switch (unitType)
            {
                case UnitType.Point:
                    return setup.PageWidth.Point - setup.LeftMargin.Point - setup.RightMargin.Point;
                case UnitType.Centimeter:
                    return setup.PageWidth.Centimeter - setup.LeftMargin.Centimeter - setup.RightMargin.Centimeter;
                case UnitType.Inch:
                    return setup.PageWidth.Inch - setup.LeftMargin.Inch - setup.RightMargin.Inch;
                case UnitType.Millimeter:
                    return setup.PageWidth.Millimeter - setup.LeftMargin.Millimeter - setup.RightMargin.Millimeter;
                case UnitType.Pica:
                    return setup.PageWidth.Pica - setup.LeftMargin.Pica - setup.RightMargin.Pica;
            }
            // Any unit not listed above, and any unknown value, ends here.
            throw new ArgumentOutOfRangeException("unitType");
        }
    }
}

/*
 * Extracts plain text, hyperlinks and headings from a Word document. Create is the only way to
 * build one, and it runs the three extractions in order before disposing the document, so every
 * result is computed up front. The plain text comes from a recursive walk over the body's
 * elements. Hyperlinks are found by resolving each link's relationship id to its URI. Headings are
 * taken from the style ids of the body's paragraphs.
 */
using Prirodor.API.Content;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Prirodor.Libraries.Parsing;
using Prirodor.Libraries.Web.Sitemaps;

namespace Prirodor.Logic.Implementations.Parsing
{
    public class WordParser : IParser
    {
        private readonly WordprocessingDocument _document;

        public string PlainText { get; private set; }
        public KeyValuePair<string, string>[] Hyperlinks { get; private set; }

        public KeyValuePair<HeadingLevel, string>[] Headings { get; private set; }

        private WordParser(WordprocessingDocument document)
        {
            _document = document;
        }

        public static WordParser Create(WordprocessingDocument document)
        {
            if (document == null) throw new ArgumentNullException("document");

            var instance = new WordParser(document);

            instance.InitializeInstance();

            return instance;
        }

        private void InitializeInstance()
        {
            this.PlainText = GetPlainText();

            this.Hyperlinks = GetHyperlinks();

            this.Headings = GetHeadings();

            // Disposal must come last because each Get method reads _document.
            _document.Dispose();
        }

        private KeyValuePair<HeadingLevel, string>[] GetHeadings()
        {
            // OfType runs over the body's direct children only, so heading paragraphs nested
            // inside tables or other containers are not found.
            var paragraphs = _document.MainDocumentPart.Document.Body.OfType<Paragraph>().Where(p => p.ParagraphProperties?.ParagraphStyleId != null && p.ParagraphProperties.ParagraphStyleId.Val.Value.StartsWith("Heading")).ToArray();

            List<KeyValuePair<HeadingLevel, string>> headings = new List<KeyValuePair<HeadingLevel, string>>();

            foreach (var paragraph in paragraphs)
            {
                HeadingLevel headingLevel;

                switch (paragraph.ParagraphProperties.ParagraphStyleId.Val.Value)
                {
                    case "Heading1":
                        headingLevel = HeadingLevel.H1;
                        break;
                    case "Heading2":
                        headingLevel = HeadingLevel.H2;
                        break;
                    case "Heading3":
                        headingLevel = HeadingLevel.H3;
                        break;
                    case "Heading4":
                        headingLevel = HeadingLevel.H4;
                        break;
                    case "Heading5":
                        headingLevel = HeadingLevel.H5;
                        break;
                    case "Heading6":
                        headingLevel = HeadingLevel.H6;
                        break;
                    // Styles that start with "Heading" but are not Heading1 to Heading6, such as
                    // "Heading7", are skipped.
                    default:
                        continue;
                }

                var content = paragraph.InnerText;

                // Headings whose text is empty or only whitespace are dropped.
                if (!string.IsNullOrWhiteSpace(content))
                {
                    headings.Add(new KeyValuePair<HeadingLevel, string>(headingLevel, content));
                }
            }

            return headings.ToArray();
        }

        private KeyValuePair<string, string>[] GetHyperlinks()
        {
            var hyperlinks = new List<KeyValuePair<string, string>>();

            foreach (var hyperlink in _document.MainDocumentPart.Document.Descendants<Hyperlink>())
            {
                if (hyperlink.Id == null)
                {
                    // A hyperlink with no relationship id has no target to resolve, so it is
                    // skipped.
                    continue;
                }

                var hyperlinkRelationshipId = hyperlink.Id.Value;

                // Single throws if no relationship or more than one relationship has this id.
                var hyperlinkRelationship = _document.MainDocumentPart.HyperlinkRelationships.Single(c => c.Id == hyperlinkRelationshipId);

                var hyperlinkText = new StringBuilder();

                // Text from every run inside the link is joined, so a link split across several
                // runs still gives its full display text.
                foreach (var text in hyperlink.Descendants<Text>())
                {
                    hyperlinkText.Append(text.InnerText);
                }

                // Each pair is the display text followed by the URI, and links whose relationship
                // has no Uri are left out.
                if (hyperlinkRelationship.Uri != null)
                {
                    hyperlinks.Add(new KeyValuePair<string, string>(hyperlinkText.ToString(), hyperlinkRelationship.Uri.ToString()));
                }
            }

            return hyperlinks.ToArray();
        }

        private string GetPlainText()
        {
            var body = _document.MainDocumentPart.Document.Body;

            if (body == null)
            {
                // A document with no body gives null, not an empty string.
                return null;
            }

            return GetPlainTextFromElements(body);
        }

        /// <summary>
        /// Elements are matched by local name only, so the namespace prefix does not matter. A "t"
        /// element adds its text, "cr" and "br" add a newline, and "tab" adds a tab. A paragraph
        /// adds its contents and then line breaks, and any other element is simply walked into.
        /// </summary>
        private static string GetPlainTextFromElements(OpenXmlElement element)
        {
            StringBuilder builder = new StringBuilder();

            foreach (OpenXmlElement item in element.Elements())
            {
                switch (item.LocalName)
                {
                    case "t":
                        builder.Append(item.InnerText);
                        break;
                    case "cr":
                    case "br":
                        builder.Append(Environment.NewLine);
                        break;
                    case "tab":
                        builder.Append("\t");
                        break;
                    case "p":
                        builder.Append(GetPlainTextFromElements(item));
                        // AppendLine(Environment.NewLine) writes a newline and then a line
                        // terminator, so each paragraph ends with two line breaks. For example,
                        // paragraphs "A" and "B" give "A", a blank line, then "B" and a blank
                        // line.
                        builder.AppendLine(Environment.NewLine);
                        break;
                    default:
                        builder.Append(GetPlainTextFromElements(item));
                        break;
                }
            }

            return builder.ToString();
        }
    }
}

/*
 * Turns fetched content of several formats into plain text. ParseContent picks an extractor by the
 * ParserData's SupportedContentType and then passes the result through CleanText, which drops
 * blank lines and trims each remaining line. HTML, XML, CSV and plain text are handled in this
 * class. PDF, Excel, Word, sitemap, sitemap index and RSS go to a parser object, which is also
 * stored on the ParserData. Most extractors rethrow failures as ContentParsingException with the
 * original error inside, while ParseHtml returns null and reports the failure through its out
 * parameter.
 */
using System;
using System.Net;
using System.Text;
using System.Xml;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;
using DocumentFormat.OpenXml.Packaging;
using Common;
using Common.Res;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Html;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Interfaces.Html;
using Prirodor.Libraries.Parsing;
using Prirodor.Libraries.SEO;
using Prirodor.Libraries.Web.Html;

namespace Prirodor.Logic.Implementations.Parsing
{
  public class ContentParser : IContentParser
  {
    /// <summary>
    /// Builds HTML documents from raw markup: on every ParseHtml call, and for HTML ParserData that
    /// carries no ready Document.
    /// </summary>
    private readonly IHtmlDocumentService _htmlDocumentService;

    /// <summary>
    /// Matches a line break in LF or CRLF form. It is compiled once in the static constructor and
    /// shared by every instance.
    /// </summary>
    private static readonly Regex SplitLinesRegex;

    [MethodImpl(MethodImplOptions.NoInlining)]
    static ContentParser()
    {
      SplitLinesRegex = new Regex(@"\r?\n", RegexOptions.Compiled);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ContentParser(IHtmlDocumentService htmlDocumentService)
    {
      // A null service fails here, at construction, rather than at the first HTML parse.
      _htmlDocumentService = htmlDocumentService ?? throw new ArgumentNullException(@"htmlDocumentService");
    }

    /// <summary>Parses a virtual content.</summary>
    /// <param name="data">The data.</param>
    /// <returns>string. Parsed content.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string ParseContent(ParserData data)
    {
      // Every format's text is cleaned here. For None, the empty string passes through CleanText
      // unchanged.
      return CleanText(ParseByContentType(data));
    }

    /// <summary>
    /// Parses the HTML.
    /// </summary>
    /// <param name="htmlContent">Content of the HTML.</param>
    /// <param name="error">The error.</param>
    /// <returns>System.String.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string ParseHtml(string htmlContent, out Exception error)
    {
      try
      {
        // Only raw markup is given, so unlike the ParserData path there is no ready Document to
        // reuse.
        var htmlDocument = _htmlDocumentService.Create(htmlContent, null);
        var text = ExtractHtmlText(htmlDocument);
        var clearText = CleanText(text);
        error = null;
        return clearText;
      }
      catch (Exception ex)
      {
        // Any failure, including a document rejected by IsValidHtml, comes back through error with
        // a null result instead of being thrown.
        error = ex;
        return null;
      }
    }

    #region Private Methods

    /// <summary>
    /// Parses the content.
    /// </summary>
    /// <param name="parserData">The parser data.</param>
    /// <returns>System.String.</returns>
    /// <exception cref="ArgumentOutOfRangeException"></exception>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private string ParseByContentType(ParserData parserData)
    {
      // None is answered before the switch, so it never reaches the default branch, which throws
      // for any value not listed.
      if (parserData.SupportedContentType == SupportedContentType.None)
        return string.Empty;

      switch (parserData.SupportedContentType)
      {
        case SupportedContentType.TextHtml:
          return ExtractHtmlText(parserData);
        case SupportedContentType.TextXml:
          return ParseXml(parserData);
        case SupportedContentType.TextPlain:
          // Plain text needs no extraction, so the CleanText call in ParseContent is its only
          // processing.
          return parserData.SourceCode;
        case SupportedContentType.TextCsv:
          return ParseCsv(parserData);
        case SupportedContentType.Pdf:
          return ParsePdf(parserData);
        case SupportedContentType.Excel:
          return ParseExcel(parserData);
        case SupportedContentType.Word:
          return ParseWord(parserData);
        case SupportedContentType.Sitemap:
          return ParseSitemap(parserData);
        case SupportedContentType.SitemapIndex:
          return ParseSitemapIndex(parserData);
        case SupportedContentType.Rss:
          return ParseRss(parserData);
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private string CleanText(string text)
    {
      // Null or empty input is returned unchanged, so a null result from an extractor stays null.
      if (string.IsNullOrEmpty(text))
        return text;

      var stringBuilder = new StringBuilder();

      // Lines split on LF. For example, "a\n\n  \nb" gives "a", "  " and "b": the empty entry is
      // removed by the split, "  " is skipped as whitespace, and the output is a and b on two
      // lines.
      foreach (var line in text.Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries))
      {
        if (string.IsNullOrWhiteSpace(line))
          continue;

        var trimmed = line.InnerTrim();

        if (string.IsNullOrWhiteSpace(trimmed))
          continue;

        stringBuilder.AppendLine(trimmed);
      }

      // Trim removes the newline that AppendLine leaves after the last line.
      return stringBuilder.ToString().Trim();
    }

    /// <summary>
    /// Parses the CSV file
    /// </summary>
    /// <param name="parserData">The parser data.</param>
    /// <returns>string parsed document</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private string ParseCsv(ParserData parserData)
    {
      var stringBuilder = new StringBuilder();

      // Each non-empty LF-separated row is written as its own output line; separators inside a row
      // stay in the text.
      foreach (var line in parserData.SourceCode.Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries))
      {
        var splitted = SplitLinesRegex.Split(line);

        if (!splitted.Any())
          continue;

        stringBuilder.AppendLine(string.Join(" ", splitted));
      }

      return stringBuilder.ToString();
    }

    /// <summary>
    /// Takes an XML document and using XMLTextReader extracts the text of all text and CDATA nodes
    /// </summary>
    /// <param name="parserData">The parser data.</param>
    /// <returns>Text</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private string ParseXml(ParserData parserData)
    {
      var stringBuilder = new StringBuilder();

      try
      {
        // The XML is read from ContentBytes rather than SourceCode, so the reader works out the
        // encoding from the bytes.
        using (var stream = parserData.ContentBytes.CreateStream())
        using (var xmlReader = new XmlTextReader(stream))
        {
          // With no resolver, external DTDs or entities that the document references are not
          // fetched.
          xmlReader.XmlResolver = null;

          while (xmlReader.Read())
            switch (xmlReader.NodeType)
            {
              // Only Text and CDATA values are kept, one per line. Element names, attributes and
              // comments are dropped, and whitespace-only nodes arrive as Whitespace node types,
              // so they are skipped too.
              case XmlNodeType.Text:
              case XmlNodeType.CDATA:
                stringBuilder.AppendLine(xmlReader.Value);
                break;
            }
        }
      }
      catch (Exception ex)
      {
        // Read errors and malformed XML both become a ContentParsingException with the
        // XML-specific message.
        throw new ContentParsingException(CommonResources.ContentTypesHelper_Text_CantParseXml, ex);
      }

      return stringBuilder.ToString();
    }

    /// <summary>
    /// Extracts the text of an HTML document.
    /// </summary>
    /// <param name="htmlDocument">The HTML document.</param>
    /// <returns>System.String.</returns>
    /// <exception cref="Exception"></exception>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private string ExtractHtmlText(IHtmlDocument htmlDocument)
    {
      // A plain Exception here is wrapped by the ParserData overload and returned through the out
      // parameter by ParseHtml.
      if (!AnalysisHelper.IsValidHtml(htmlDocument))
        throw new Exception(CommonResources.ContentTypesHelper_Text_DocumentMissingHtmlTag);

      var list = new List<TagText>();

      foreach (var node in htmlDocument.DocumentNode.DescendantsAndSelf())
      {
        // DescendantsAndSelf starts with the document node itself, which has no parent and is
        // skipped.
        if (node.ParentNode == null)
          continue;

        if (AnalysisHelper.Skip(node))
          continue;

        if (node.NodeType == HtmlNodeType.Comment)
          continue;

        // Only leaf nodes contribute text, so each piece of text is collected once and not again
        // for each of its ancestors.
        if (node.HasChildNodes)
          continue;

        var element = node.GetElement();

        // Under head, only leaf nodes whose element is Div or Span are kept.
        if (node.HasParent(HtmlElements.Head) && element != ElementType.Div && element != ElementType.Span)
          continue;

        // GetTexts can yield several TagText entries for one node; they are appended in document
        // order.
        var texts = AnalysisHelper.GetTexts(node, element);
        list.AddRange(texts);
      }

      var stringBuilder = new StringBuilder();

      // A text that is neither Inline nor free of child elements opens a group. Later texts with
      // the same XPath are joined onto its line with spaces. For example, texts A and B at /p
      // followed by C at /div give the lines "A B" and then C.
      string currentXPath = null;
      List<string> groupTexts = null;

      for (int i = 0; i < list.Count; i++)
      {
        var tagText = list[i];

        if (groupTexts != null)
        {
          // When the XPath changes, the group is flushed and the loop falls through, so the
          // current text starts its own line or a new group.
          if (currentXPath != tagText.SourcePosition.XPath)
          {
            stringBuilder.AppendLine(string.Join(" ", groupTexts));
            groupTexts = null;
          }
          else
          {
            groupTexts.Add(tagText.FormattedText);
            continue;
          }
        }

        // Inline texts and texts with no child elements are never grouped and each gets its own
        // line.
        if (tagText.Inline || tagText.DontHaveChildElements)
        {
          stringBuilder.AppendLine(tagText.FormattedText);
        }
        else
        {
          groupTexts = new List<string>();
          currentXPath = tagText.SourcePosition.XPath;
          groupTexts.Add(tagText.FormattedText);
        }
      }

      // A group still open when the list ends has not been written yet.
      if (groupTexts != null)
        stringBuilder.AppendLine(string.Join(" ", groupTexts));

      // Entities are decoded only after joining, so text such as "&amp;" comes out as "&" in the
      // final output.
      return WebUtility.HtmlDecode(stringBuilder.ToString());
    }

    /// <summary>
    /// Extracts the text of the HTML content of the parser data.
    /// </summary>
    /// <param name="parserData">The parser data.</param>
    /// <returns>System.String.</returns>
    /// <exception cref="ContentParsingException"></exception>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private string ExtractHtmlText(ParserData parserData)
    {
      try
      {
        // An already parsed Document on the ParserData is reused; only when there is none is
        // SourceCode parsed.
        var htmlDocument = parserData.Document ?? _htmlDocumentService.Create(parserData.SourceCode, null);
        return ExtractHtmlText(htmlDocument);
      }
      catch (Exception ex)
      {
        // IsValidHtml rejections and service failures alike surface as ContentParsingException.
        throw new ContentParsingException(CommonResources.ContentTypesHelper_Text_CantParseHtml, ex);
      }
    }

    /// <summary>
    /// Parses a PDF
    /// </summary>
    /// <param name="parserData">The parser data.</param>
    /// <returns>System.String.</returns>
    /// <exception cref="ContentParsingException"></exception>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private string ParsePdf(ParserData parserData)
    {
      try
      {
        var parser = PdfParser.Create(parserData.ContentBytes);
        // The parser stays on parserData, so its other members remain reachable through the
        // ParserData after this returns.
        parserData.Parser = parser;
        return parser.PlainText;
      }
      catch (Exception ex)
      {
        throw new ContentParsingException(CommonResources.ContentTypesHelper_Text_CantParsePdf, ex);
      }
    }

    /// <summary>
    /// Gets the plain text of an Excel document
    /// </summary>
    /// <param name="parserData">The parser data.</param>
    /// <returns>System.String.</returns>
    /// <exception cref="ContentParsingException"></exception>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private string ParseExcel(ParserData parserData)
    {
      SpreadsheetDocument document = null;

      try
      {
        // The workbook is opened read-only over a stream built from the raw bytes.
        document = SpreadsheetDocument.Open(new MemoryStream(parserData.ContentBytes), false);
        var parser = ExcelParser.Create(document);
        parserData.Parser = parser;
        return parser.PlainText;
      }
      catch (Exception ex)
      {
        throw new ContentParsingException(CommonResources.ContentTypesHelper_Text_CantParseExcel, ex);
      }
      finally
      {
        // Disposal also runs when Create throws. ExcelParser reads its text and hyperlinks during
        // Create, so PlainText stays valid after the document is closed.
        document?.Dispose();
      }
    }

    /// <summary>
    /// Gets the plain text of a Word document
    /// </summary>
    /// <param name="parserData">The parser data.</param>
    /// <returns>System.String.</returns>
    /// <exception cref="ContentParsingException"></exception>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private string ParseWord(ParserData parserData)
    {
      WordprocessingDocument document = null;

      try
      {
        // Same open-parse-dispose pattern as ParseExcel, opened read-only from the raw bytes.
        document = WordprocessingDocument.Open(new MemoryStream(parserData.ContentBytes), false);
        var parser = WordParser.Create(document);
        parserData.Parser = parser;
        return parser.PlainText;
      }
      catch (Exception ex)
      {
        throw new ContentParsingException(CommonResources.ContentTypesHelper_Text_CantParseWord, ex);
      }
      finally
      {
        document?.Dispose();
      }
    }

    /// <summary>
    /// Gets the plain text of a Sitemap file
    /// </summary>
    /// <param name="parserData">The parser data.</param>
    /// <returns>System.String.</returns>
    /// <exception cref="ContentParsingException"></exception>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private string ParseSitemap(ParserData parserData)
    {
      try
      {
        // The sitemap is loaded from ContentBytes. A load error lands in the catch, together with
        // SitemapParser errors.
        var document = new XmlDocument();

        using (var stream = parserData.ContentBytes.CreateStream())
          document.Load(stream);

        var parser = SitemapParser.Create(document);
        parserData.Parser = parser;
        return parser.PlainText;
      }
      catch (Exception ex)
      {
        throw new ContentParsingException(CommonResources.ContentTypesHelper_Text_CantParseSitemap, ex);
      }
    }

    /// <summary>
    /// Gets the plain text of a Sitemap Index file
    /// </summary>
    /// <param name="parserData">The parser data.</param>
    /// <returns>System.String.</returns>
    /// <exception cref="ContentParsingException"></exception>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private string ParseSitemapIndex(ParserData parserData)
    {
      try
      {
        var document = new XmlDocument();

        using (var stream = parserData.ContentBytes.CreateStream())
          document.Load(stream);

        // Same steps as ParseSitemap, but the loaded document goes to SitemapIndexParser.
        var parser = SitemapIndexParser.Create(document);
        parserData.Parser = parser;
        return parser.PlainText;
      }
      catch (Exception ex)
      {
        throw new ContentParsingException(CommonResources.ContentTypesHelper_Text_CantParseSitemapIndex, ex);
      }
    }

    /// <summary>
    /// Gets the plain text of a Rss file
    /// </summary>
    /// <param name="parserData">The parser data.</param>
    /// <returns>System.String.</returns>
    /// <exception cref="ContentParsingException"></exception>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private string ParseRss(ParserData parserData)
    {
      try
      {
        // RSS is parsed from the SourceCode string, not the bytes, and this ContentParser instance
        // is handed to the RSS parser along with it.
        var parser = RssParser.Create(this, parserData.SourceCode);
        parserData.Parser = parser;
        return parser.PlainText;
      }
      catch (Exception ex)
      {
        throw new ContentParsingException(CommonResources.ContentTypesHelper_Text_CantParseRss, ex);
      }
    }

    #endregion
  }
}

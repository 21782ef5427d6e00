using System;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Packaging;
using Prirodor.Libraries.Parsing;

namespace Prirodor.Logic.Implementations.Parsing
{
  /// <summary>
  /// Reads every cell of every sheet into plain text and collects the sheet hyperlinks. All work is
  /// done once, when the instance is created.
  /// </summary>
  public class ExcelParser : IParser
  {
    /// <summary>
    /// The document
    /// </summary>
    private readonly SpreadsheetDocument _document;

    /// <summary>
    /// The workBookPart
    /// </summary>
    private readonly WorkbookPart _workbookPart;

    /// <summary>
    /// Gets the plain text.
    /// </summary>
    /// <value>The plain text.</value>
    public string PlainText
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      private set;
    }

    /// <summary>
    /// Gets the hyperlinks.
    /// </summary>
    /// <value>The hyperlinks.</value>
    public KeyValuePair<string, string>[] Hyperlinks
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      private set;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ExcelParser" /> class.
    /// </summary>
    /// <param name="document">The document.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private ExcelParser(SpreadsheetDocument document)
    {
      // The workbook part is cached because both text and hyperlink extraction walk the sheets
      // through it.
      _document = document;
      _workbookPart = document.WorkbookPart;
    }

    /// <summary>
    /// Creates and initializes a new instance of the <see cref="ExcelParser"/> class.
    /// </summary>
    /// <param name="document">The document.</param>
    /// <returns>ExcelParser.</returns>
    /// <exception cref="ArgumentNullException">document</exception>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static ExcelParser Create(SpreadsheetDocument document)
    {
      if (document == null)
        throw new ArgumentNullException("document");

      var instance = new ExcelParser(document);
      instance.Initialize();
      return instance;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Initialize()
    {
      // Text and hyperlinks must be read before the document is disposed on the next line. After
      // Initialize, only the cached properties are usable.
      PlainText = GetPlainText();
      Hyperlinks = GetHyperlinks();
      _document.Dispose();
    }

    /// <summary>
    /// Gets the hyperlinks.
    /// </summary>
    /// <returns>KeyValuePair&lt;System.String, System.String&gt;[].</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private KeyValuePair<string, string>[] GetHyperlinks()
    {
      var list = new List<KeyValuePair<string, string>>();

      // Each link is stored as a pair whose key and value are both the URI text. Relationships
      // without a URI are skipped.
      foreach (var sheet in _workbookPart.Workbook.Descendants<Sheet>())
        foreach (var hyperlinkRelationship in
            ((WorksheetPart)_workbookPart.GetPartById(sheet.Id)).HyperlinkRelationships)
          if (hyperlinkRelationship.Uri != null)
            list.Add(new KeyValuePair<string, string>(
                hyperlinkRelationship.Uri.ToString(),
                hyperlinkRelationship.Uri.ToString()));

      return list.ToArray();
    }

    /// <summary>
    /// Gets the plain text.
    /// </summary>
    /// <returns>System.String.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private string GetPlainText()
    {
      var stringBuilder = new StringBuilder();

      // Cells are read sheet by sheet in document order, one non-blank value per line. Empty or
      // whitespace-only cells add no line.
      foreach (var sheet in _workbookPart.Workbook.Descendants<Sheet>())
        foreach (var cell in ((WorksheetPart)_workbookPart.GetPartById(sheet.Id)).
            Worksheet.Descendants<Cell>().ToArray())
        {
          var text = GetCellValue(cell);

          if (!string.IsNullOrWhiteSpace(text))
            stringBuilder.AppendLine(text);
        }

      return stringBuilder.ToString();
    }

    /// <summary>
    /// Gets the cell value.
    /// </summary>
    /// <param name="cell">The cell.</param>
    /// <returns>System.String.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private string GetCellValue(Cell cell)
    {
      var innerText = cell.CellValue != null ? cell.CellValue.Text : cell.InnerText;

      // Cells without a data type, such as numbers, keep their raw inner text.
      if (cell.DataType != null)
        switch (cell.DataType.Value)
        {
          case CellValues.SharedString:
            // Shared-string cells hold an index into the workbook's shared string table. For
            // example, a cell with inner text "3" yields the fourth table entry. A non-numeric or
            // out-of-range index throws.
            var stringTablePart = _workbookPart.GetPartsOfType<SharedStringTablePart>().FirstOrDefault();

            // With no shared string table, the raw index text is returned as the value.
            if (stringTablePart != null)
              innerText = stringTablePart.SharedStringTable.ElementAt(
                  int.Parse(innerText)).InnerText;

            break;
        }

      return innerText;
    }
  }
}

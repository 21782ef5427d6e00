/*
 * Declares one parse error: its code, reason and offending source text, plus its line, column and
 * stream position.
 */
using Prirodor.Libraries.Html;

namespace Prirodor.Libraries.Interfaces.Html
{
    public interface IHtmlParsingError
    {
        HtmlParseErrorCode Code { get; }
        string Reason { get; }
        int Line { get; }
        int LinePosition { get; }
        int StreamPosition { get; }
        string SourceText { get; }
    }
}

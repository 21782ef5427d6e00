/*
 * Declares a parsed HTML document as its root node plus the errors that parsing reported.
 */
namespace Prirodor.Libraries.Interfaces.Html
{
    public interface IHtmlDocument
    {
        IHtmlParsingError[] ParseErrors { get; }
        IHtmlNode DocumentNode { get; }
    }
}

using System.Text;
using Prirodor.Libraries.Interfaces.Html;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// Parses HTML source into a document.
    /// </summary>
    public interface IHtmlDocumentService
    {
        IHtmlDocument Create(string sourceCode, Encoding encoding = null);
        IEditableHtmlNode ToEditableNode(IHtmlNode node);
    }
}

/*
 * Declares the read-only view that HTML elements and attributes share: name, parent, text, node
 * type and where the node sits in the source.
 */
using Prirodor.Libraries.Html;

namespace Prirodor.Libraries.Interfaces.Html
{
    public interface IBaseHtmlNode
    {
        string Name { get; }
        IHtmlNode ParentNode { get; }
        string InnerText { get; }
        int StreamPosition { get; }
        string XPath { get; }
        int Line { get; }
        int LinePosition { get; }
        HtmlNodeType NodeType { get; }
    }
}

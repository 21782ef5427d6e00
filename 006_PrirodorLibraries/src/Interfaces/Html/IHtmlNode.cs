/*
 * Declares an HTML element that adds outer length, inner markup, attributes and children to the
 * base node, with XPath queries and a walk over the node and its descendants.
 */
using System.Collections.Generic;

namespace Prirodor.Libraries.Interfaces.Html
{
    public interface IHtmlNode : IBaseHtmlNode
    {
        int OuterLength { get; }
        string InnerHtml { get; }
        IHtmlAttribute[] Attributes { get; }
        bool HasChildNodes { get; }
        IHtmlNode[] ChildNodes { get; }
        IBaseHtmlNode SelectSingleNode(string xpath);
        IEnumerable<IHtmlNode> DescendantsAndSelf();
        IEnumerable<IBaseHtmlNode> SelectNodes(string xpath);
        string GetAttributeValue(string name, string def);
    }
}

namespace Common.Html
{
    /// <summary>
    /// What the parser's nodes and attributes have in common. HtmlAgilityPack, which does the
    /// parsing, has no such base type, so HtmlBaseNode puts one of its nodes or attributes behind it.
    /// </summary>
    public interface IHtmlBaseNode
    {
        string Name { get; }
        HtmlAgilityPack.HtmlNode ParentNode { get; }
        string InnerText { get; }
        int StreamPosition { get; }
        string XPath { get; }
        int Line { get; }
        int LinePosition { get; }
        HtmlAgilityPack.HtmlNodeType NodeType { get; }
    }

    /// <summary>
    /// An HtmlAgilityPack node or attribute as an IHtmlBaseNode. An attribute's parent is the element
    /// that holds it, and its text is its value.
    /// </summary>
    public sealed class HtmlBaseNode : IHtmlBaseNode
    {
        public HtmlAgilityPack.HtmlNode Node { get; }
        public HtmlAgilityPack.HtmlAttribute Attribute { get; }

        public HtmlBaseNode(HtmlAgilityPack.HtmlNode node)
        {
            Node = node;
        }

        public HtmlBaseNode(HtmlAgilityPack.HtmlAttribute attribute)
        {
            Attribute = attribute;
        }

        public string Name => Node != null ? Node.Name : Attribute.Name;
        public HtmlAgilityPack.HtmlNode ParentNode => Node != null ? Node.ParentNode : Attribute.OwnerNode;
        public string InnerText => Node != null ? Node.InnerText : Attribute.Value;
        public int StreamPosition => Node != null ? Node.StreamPosition : Attribute.StreamPosition;
        public string XPath => Node != null ? Node.XPath : Attribute.XPath;
        public int Line => Node != null ? Node.Line : Attribute.Line;
        public int LinePosition => Node != null ? Node.LinePosition : Attribute.LinePosition;
        public HtmlAgilityPack.HtmlNodeType NodeType => Node != null ? Node.NodeType : HtmlAgilityPack.HtmlNodeType.Text;
    }
}

namespace Prirodor.Libraries.Html
{
    /// <summary>
    /// The kind of an HTML node; the values equal those of the parser's node types, which are
    /// cast to this enum.
    /// </summary>
    public enum HtmlNodeType
    {
        Document = 0,
        Element = 1,
        Comment = 2,
        Text = 3
    }
}

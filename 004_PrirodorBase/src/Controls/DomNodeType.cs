namespace Prirodor.Base.Controls
{
    /// <summary>
    /// Numbers follow the DOM nodeType values for these kinds; 0 means unsupported.
    /// </summary>
    public enum DomNodeType
    {
        /// <summary>
        /// Any kind of node that is not in the list below.
        /// </summary>
        NotSupported = 0,
        /// <summary>
        /// Every HTML file is a document.
        /// </summary>
        Document = 1,
        /// <summary>
        /// Every HTML tag is considered to be an element.
        /// </summary>
        Element = 2,
        /// <summary>
        /// Every HTML comment is a Comment.
        /// </summary>
        Comment = 3,
        /// <summary>
        /// Every part between the tags with is no comment is text.
        /// </summary>
        Text = 4,
        /// <summary>
        /// A CDATA section that is denoted as follows: &lt;![CDATA[...]]&gt;.
        /// </summary>
        CData = 5
    }
}

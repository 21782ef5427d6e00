namespace Prirodor.Libraries.Web.Html
{
    /// <summary>
    /// Values of the type attribute of an input element.
    /// </summary>
    public static class HtmlTypeAttribute
    {
        public static readonly string File = "file";
    }
}

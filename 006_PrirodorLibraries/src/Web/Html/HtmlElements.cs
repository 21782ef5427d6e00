namespace Prirodor.Libraries.Web.Html {

    /// <summary>
    /// Helper class with HTML elements.
    /// </summary>
    public static class HtmlElements {
        #region Long List Most Common Tags

        /// <summary>
        /// HTML tag "script".
        /// </summary>
        public static readonly string Html = "html";

        public static readonly string Title = "title";

        public static readonly string Heading1 = "h1";

        public static readonly string Heading2 = "h2";

        public static readonly string Heading3 = "h3";

        public static readonly string Heading4 = "h4";

        public static readonly string Heading5 = "h5";

        public static readonly string Heading6 = "h6";

        public static readonly string Image = "img";

        public static readonly string Input = "input";

        /// <summary>
        /// The name the parser gives a text node.
        /// </summary>
        public static readonly string Text = "#text";

        public static readonly string Script = "script";

        /// <summary>
        /// HTML tag "link".
        /// </summary>
        public static readonly string Link = "link";

        /// <summary>
        /// HTML tag "style".
        /// </summary>
        public static readonly string Style = "style";

        /// <summary>
        /// HTML tag "img".
        /// </summary>
        public static readonly string Img = "img";

        /// <summary>
        /// HTML tag "Form".
        /// </summary>
        public static readonly string Form = "form";

        /// <summary>
        /// HTML tag "meta".
        /// </summary>
        public static readonly string Meta = "meta";

        /// <summary>
        /// HTML tag "iframe".
        /// </summary>
        public static readonly string Iframe = "iframe";

        /// <summary>
        /// HTML tag "object".
        /// </summary>
        public static readonly string Object = "object";

        /// <summary>
        /// HTML tag "embed".
        /// </summary>
        public static readonly string Embed = "embed";

        /// <summary>
        /// HTML tag "video".
        /// </summary>
        public static readonly string Video = "video";

        /// <summary>
        /// HTML tag "audio".
        /// </summary>
        public static readonly string Audio = "audio";

        /// <summary>
        /// HTML tag "textarea".
        /// </summary>
        public static readonly string Textarea = "textarea";

        /// <summary>
        /// HTML tag "body".
        /// </summary>
        public static readonly string Body = "body";

        /// <summary>
        /// HTML tag "head".
        /// </summary>
        public static readonly string Head = "head";
        #endregion
    }
}

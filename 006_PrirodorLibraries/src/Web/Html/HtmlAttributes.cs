namespace Prirodor.Libraries.Web.Html {
    /// <summary>
    /// Attributes constant names.
    /// </summary>
    public static class HtmlAttributes {
        #region Long List Most Common Attributes

        /// <summary>
        /// HTML attribute "content".
        /// </summary>
        public static readonly string Content = "content";

        /// <summary>
        /// HTML attribute "alt".
        /// </summary>
        public static readonly string Alt = "alt";

        /// <summary>
        /// HTML attribute "title".
        /// </summary>
        public static readonly string Title = "title";

        /// <summary>
        /// HTML attribute "src".
        /// </summary>
        public static readonly string Src = "src";

        /// <summary>
        /// HTML attribute "type".
        /// </summary>
        public static readonly string Type = "type";

        /// <summary>
        /// HTML attribute "async".
        /// </summary>
        public static readonly string Async = "async";

        /// <summary>
        /// HTML attribute "defer".
        /// </summary>
        public static readonly string Defer = "defer";

        /// <summary>
        /// HTML attribute "href".
        /// </summary>
        public static readonly string Href = "href";

        /// <summary>
        /// HTML attribute "rel".
        /// </summary>
        public static readonly string Rel = "rel";

        /// <summary>
        /// HTML attribute "media".
        /// </summary>
        public static readonly string Media = "media";

        /// <summary>
        /// HTML attribute "name".
        /// </summary>
        public static readonly string Name = "name";

        /// <summary>
        /// HTML attribute "id".
        /// </summary>
        public static readonly string Id = "id";

        /// <summary>
        /// HTML attribute "http-equiv".
        /// </summary>
        public static readonly string HttpEquiv = "http-equiv";

        /// <summary>
        /// HTML attribute "charset".
        /// </summary>
        public static readonly string Charset = "charset";

        /// <summary>
        /// HTML attribute "action".
        /// </summary>
        public static readonly string Action = "action";

        /// <summary>
        /// HTML attribute "method".
        /// </summary>
        public static readonly string Method = "method";

        /// <summary>
        /// HTML attribute "enctype".
        /// </summary>
        public static readonly string Enctype = "enctype";

        /// <summary>
        /// HTML attribute "target".
        /// </summary>
        public static readonly string Target = "target";

        /// <summary>
        /// HTML attribute "width".
        /// </summary>
        public static readonly string Width = "width";

        /// <summary>
        /// HTML attribute "height".
        /// </summary>
        public static readonly string Height = "height";

        /// <summary>
        /// HTML attribute "data".
        /// </summary>
        public static readonly string Data = "data";

        /// <summary>
        /// HTML attribute "hreflang".
        /// </summary>
        public static readonly string HrefLang = "hreflang";

        /// <summary>
        /// HTML attribute "scoped".
        /// </summary>
        public static readonly string Scoped = "scoped";
        #endregion
    }
}

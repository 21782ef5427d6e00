namespace Prirodor.Libraries.Web.Html
{
    /// <summary>
    /// Values of the meta "name" attribute.
    /// </summary>
    public static class MetaNames
    {
        /// <summary>
        /// Gets the description name.
        /// </summary>
        public static readonly string Description = "description";

        /// <summary>
        /// Gets the keywords name.
        /// </summary>
        public static readonly string Keywords = "keywords";
    }
}

namespace Prirodor.API.SEO
{
    /// <summary>
    /// Represents duplicate page content
    /// </summary>
    public interface ISiteDuplicateContent : IExportable
    {
        /// <summary>
        /// Gets the page area
        /// </summary>
        PageArea Area { get; }

        /// <summary>
        /// Gets the duplicate content
        /// </summary>
        string Content { get; }

        /// <summary>
        /// Gets the count of the pages affected
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Gets the URLs of the pages affected
        /// </summary>
        string[] Urls { get; }
    }
}

namespace Prirodor.API.SEO
{
    /// <summary>
    /// Represents the content of a page area
    /// </summary>
    public interface IPageAreaContent : IExportable
    {
        /// <summary>
        /// Gets the page area
        /// </summary>
        PageArea Area { get; }

        /// <summary>
        /// Gets the area content
        /// </summary>
        string Content { get; }
    }
}

namespace Prirodor.API.SEO
{
    /// <summary>
    /// Represents a SEO tip for a page
    /// </summary>
    public interface IPageSeoTip : IExportable
    {
        /// <summary>
        /// Gets the plugin (analyzer) metadata
        /// </summary>
        PluginMetadata Plugin { get; }

        /// <summary>
        /// Gets the message
        /// </summary>
        string Message { get; }

        /// <summary>
        /// Gets the tip details
        /// </summary>
        string Details { get; }

        /// <summary>
        /// Gets the tip source
        /// </summary>
        string Source { get; }

        /// <summary>
        /// Gets the tip category
        /// </summary>
        SeoTipCategory Category { get; }
    }
}

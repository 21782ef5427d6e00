namespace Prirodor.API.SEO
{
    /// <summary>
    /// Represents page SEO analysis data
    /// </summary>
    public interface IPageSeo : IExportable
    {
        /// <summary>
        /// Gets the page keywords
        /// </summary>
        IPageKeyword[] Keywords { get; }

        /// <summary>
        /// Gets the SEO tips
        /// </summary>
        IPageSeoTip[] SeoTips { get; }

        /// <summary>
        /// Gets the page content
        /// </summary>
        IPageAreaContent[] Content { get; }
    }
}

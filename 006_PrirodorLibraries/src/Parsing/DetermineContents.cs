namespace Prirodor.Libraries.Parsing
{
    /// <summary>
    /// Recognises an RSS feed by its "rss" root element.
    /// </summary>
    public sealed class DetermineRssContent : DetermineXmlContent
    {
        public DetermineRssContent()
            : base("rss")
        {
        }
    }

    /// <summary>
    /// Recognises a sitemap by its "urlset" root element.
    /// </summary>
    public sealed class DetermineSitemapContent : DetermineXmlContent
    {
        public DetermineSitemapContent()
            : base("urlset")
        {
        }
    }

    /// <summary>
    /// Recognises a sitemap index by its "sitemapindex" root element.
    /// </summary>
    public sealed class DetermineSitemapIndexContent : DetermineXmlContent
    {
        public DetermineSitemapIndexContent()
            : base("sitemapindex")
        {
        }
    }
}

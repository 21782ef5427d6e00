namespace Prirodor.API.SEO
{
    /// <summary>
    /// Represents a keyword analysis for the web site
    /// </summary>
    public interface ISiteKeyword : IExportable
    {
        /// <summary>
        /// Gets the keyword
        /// </summary>
        string Keyword { get; }

        /// <summary>
        /// Gets a bool value that indicates if the target url is using this keyword
        /// </summary>
        bool IsTargetKeyword { get; }

        /// <summary>
        /// Gets the keyword variations
        /// </summary>
        string[] Variations { get; }

        /// <summary>
        /// Gets the URLs that use the keyword
        /// </summary>
        IUrlKeywordDensity[] Urls { get; }

        /// <summary>
        /// Gets the keyword density value for the web site
        /// </summary>
        double Density { get; }

        /// <summary>
        /// Gets the keyword usage count on the whole site
        /// </summary>
        int Count { get; }
    }
}

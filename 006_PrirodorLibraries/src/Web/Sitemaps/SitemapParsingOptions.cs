using System;

namespace Prirodor.Libraries.Web.Sitemaps
{
    /// <summary>
    /// Configure how the parsing of the sitemap should be executed.
    /// </summary>
    [Flags]
    public enum SitemapParsingOptions
    {
        /// <summary>
        /// No settings, parse all elements in the file (sitemap/urlset)
        /// </summary>
        None = 0,

        /// <summary>
        /// Parse only the loc element (<c>SitemapLocationElement.Location</c> is the only value taken into account).
        /// </summary>
        OnlyLocation = 1,

        /// <summary>
        /// Include inner and outer XML for all elements
        /// </summary>
        IncludeOuterXml = 2,

        /// <summary>
        /// Throws an error on invalid format
        /// </summary>
        Strict = 4,

        /// <summary>
        /// Converts the loc values to lower case
        /// </summary>
        ConvertUriToLowerCase = 8
    }
}

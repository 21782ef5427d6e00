namespace Prirodor.Libraries.Web.Robots
{
    /// <summary>
    /// Contains texts used for robots.txt file parsing
    /// </summary>
    internal static class RobotsFileTexts
    {
        /// <summary>
        /// User agent
        /// </summary>
        public const string UserAgent = "User-agent";

        /// <summary>
        /// All user agents
        /// </summary>
        public const string UserAgentAll = "*";

        /// <summary>
        /// Allow
        /// </summary>
        public const string Allow = "Allow";

        /// <summary>
        /// Disallow
        /// </summary>
        public const string Disallow = "Disallow";

        /// <summary>
        /// Sitemap
        /// </summary>
        public const string Sitemap = "Sitemap";
    }
}

namespace Prirodor.Logic.Implementations
{
    /// <summary>
    /// XPath expressions of the page areas the SEO analysis reads.
    /// </summary>
    public static class HtmlPaths
    {
        public const string TitleXPath = "//title";
        public const string MetaDescriptionXPath = "//meta[@name='description']";
        public const string H1XPath = "//h1";
        public const string H2XPath = "//h2";
        public const string H3XPath = "//h3";
    }
}

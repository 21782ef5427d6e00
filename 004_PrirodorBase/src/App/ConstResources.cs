/*
 * Fixed English strings for section names, content-type labels, URL input and page-view captions,
 * a similarity-scale hint, SEO tip names, and report names with their descriptions. Because they
 * are const, they can be passed to attributes such as Description, as SitePageViewTarget and
 * UrlSourceType do. Their values are copied into each referencing assembly at compile time, so a
 * change takes effect there only after that assembly is rebuilt.
 */
namespace Prirodor.Base.App
{
    public static class ConstResources
    {
        /// <summary>
        /// Same text as the DetailedViewSections constants.
        /// </summary>
        public const string DetailedView_Http = "HTTP";
        public const string DetailedView_Load = "Load";
        public const string DetailedView_Html = "HTML";
        public const string DetailedView_Content = "Content";
        public const string DetailedView_SEO = "SEO";
        public const string DetailedView_Source = "Source";

        /// <summary>
        /// Ten display labels for content types, from HTML page to XML sitemap index.
        /// </summary>
        public const string SupportedContentType_TextHtml = "HTML Page";
        public const string SupportedContentType_TextXml = "XML File";
        public const string SupportedContentType_TextPlain = "Text File";
        public const string SupportedContentType_TextCsv = "CSV File";
        public const string SupportedContentType_Word = "Microsoft Word";
        public const string SupportedContentType_Excel = "Microsoft Excel";
        public const string SupportedContentType_Pdf = "Adobe PDF";
        public const string SupportedContentType_Rss = "RSS Feed";
        public const string SupportedContentType_Sitemap = "XML Sitemap";
        public const string SupportedContentType_SitemapIndex = "XML Sitemap Index";

        /// <summary>
        /// Captions that UrlSourceType members receive through their Description attributes; the
        /// InputUrlType_ prefix differs from the enum name.
        /// </summary>
        public const string InputUrlType_Sitemap = "Load URLs from XML sitemap";
        public const string InputUrlType_Text = "Insert URLs manually";
        public const string InputUrlType_File = "Load URLs from text file";
        public const string InputUrlType_Crawler = "Load URLs using auto-crawler";

        /// <summary>
        /// Captions for the four SitePageViewTarget members, matched by suffix.
        /// </summary>
        public const string SitePageViewTarget_Source = "View in source code";
        public const string SitePageViewTarget_Dom = "View in DOM";
        public const string SitePageViewTarget_Hex = "View in Hex";
        public const string SitePageViewTarget_Browser = "View in Browser";

        /// <summary>
        /// A scale hint where 0 is a full match and 100 is no match, so lower scores mean closer
        /// text; a score of 15 is closer than a score of 60.
        /// </summary>
        public const string SimilarityAlgorithm_Levenshtein = "0 = full match, 100 = no match";

        /// <summary>
        /// Display names for SEO tips, one for each checked element: three heading levels, images,
        /// meta description, title and URL.
        /// </summary>
        public const string H1SeoTip_Name = "Heading (H1)";
        public const string H2SeoTip_Name = "Heading (H2)";
        public const string H3SeoTip_Name = "Heading (H3)";
        public const string ImagesSeoTip_Name = "Images";
        public const string MetaDescriptionSeoTip_Name = "Meta Description";
        public const string TitleSeoTip_Name = "Title";
        public const string UrlSeoTip_Name = "URL";

        /// <summary>
        /// Ten report names. Each has a ReportDesc_ constant below with the same suffix, though the
        /// two groups list them in different orders.
        /// </summary>
        public const string ReportName_DuplicateContent = "Duplicate Content Report";
        public const string ReportName_Errors = "Errors Report";
        public const string ReportName_Overview = "Overview Report";
        public const string ReportName_LinksChecker = "Links Checker Report";
        public const string ReportName_PagesOverview = "Pages Overview Report";
        public const string ReportName_SeoTips = "SEO Tips Report";
        public const string ReportName_Spellcheck = "Spellcheck Report";
        public const string ReportName_Warnings = "Warnings Report";
        public const string ReportName_WebHealth = "Web Health Report";
        public const string ReportName_Keywords = "Keywords Report";

        public const string ReportDesc_DuplicateContent = "Provides a summary of duplicate content.";
        public const string ReportDesc_Errors = "Informs about the errors found in your analysis.";
        public const string ReportDesc_LinksChecker = "Gives an overview of the Links checker results.";
        public const string ReportDesc_Overview = "Provides an overview of analysis results.";
        public const string ReportDesc_PagesOverview = "Presents your analysis results in a detailed view.";
        public const string ReportDesc_Keywords = "Informs about the website keywords.";
        public const string ReportDesc_SeoTips = "Gives you the SEO tips for analyzed URLs.";
        public const string ReportDesc_Spellcheck = "Provides a summary of identified spelling errors.";
        public const string ReportDesc_Warnings = "Gives a list of warnings for the analyzed pages.";
        public const string ReportDesc_WebHealth = "Focuses on several important areas indicating the health of analyzed website(s).";
    }
}

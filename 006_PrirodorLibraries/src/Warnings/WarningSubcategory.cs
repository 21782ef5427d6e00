using System.ComponentModel.DataAnnotations;
using Common.Res;

namespace Prirodor.Libraries.Warnings
{
    /// <summary>
    /// Subcategories of web/code warnings
    /// </summary>
    public static class WarningSubcategory
    {
        /// <summary>
        /// Content related warnings
        /// </summary>
        public enum Content
        {
            /// <summary>
            /// Links in content (h1, title, paragraphs, ...)
            /// </summary>
            [Display(Name = "WarningSubcategory_Content_Links", ResourceType = typeof(CommonResources))]
            Links = 1,

            /// <summary>
            /// DOCTYPE element
            /// </summary>
            [Display(Name = "WarningSubcategory_Content_Doctype", ResourceType = typeof(CommonResources))]
            Doctype = 2
        }

        /// <summary>
        /// General purpose warnings
        /// </summary>
        public enum General
        {
            /// <summary>
            /// Uncategorized warning (created using the default constructors)
            /// </summary>
            [Display(Name = "WarningSubcategory_General_Uncategorized", ResourceType = typeof(CommonResources))]
            Uncategorized = 1
        }

        /// <summary>
        /// HTML code warnings
        /// </summary>
        public enum Html
        {
            /// <summary>
            /// Uncategorized warning
            /// </summary>
            [Display(Name = "WarningSubcategory_Html_General", ResourceType = typeof(CommonResources))]
            General = 1,

            /// <summary>
            /// Parsing HTML tags
            /// </summary>
            [Display(Name = "WarningSubcategory_Html_ParsingTags", ResourceType = typeof(CommonResources))]
            ParsingTags = 2,

            /// <summary>
            /// Parsing HTML attributes
            /// </summary>
            [Display(Name = "WarningSubcategory_Html_ParsingAttributes", ResourceType = typeof(CommonResources))]
            ParsingAttributes = 3,

            /// <summary>
            /// HTML encoding
            /// </summary>
            [Display(Name = "WarningSubcategory_Html_Encoding", ResourceType = typeof(CommonResources))]
            Encoding = 4,

            /// <summary>
            /// Forms in HTML
            /// </summary>
            [Display(Name = "WarningSubcategory_Html_Forms", ResourceType = typeof(CommonResources))]
            Forms = 5,

            /// <summary>
            /// HTML security warnings
            /// </summary>
            [Display(Name = "WarningSubcategory_Html_Security", ResourceType = typeof(CommonResources))]
            Security = 6,

            /// <summary>
            /// SEO (Search engine optimization)
            /// </summary>
            [Display(Name = "WarningSubcategory_Html_Seo", ResourceType = typeof(CommonResources))]
            Seo = 7,

            /// <summary>
            /// Document Type Definition (DTD)
            /// </summary>
            [Display(Name = "WarningSubcategory_Html_Dtd", ResourceType = typeof(CommonResources))]
            Dtd = 8,

            /// <summary>
            /// HTML 5
            /// </summary>
            [Display(Name = "WarningSubcategory_Html_SupportHtml5", ResourceType = typeof(CommonResources))]
            SupportHtml5 = 9,

            /// <summary>
            /// Compatibility with various browsers
            /// </summary>
            [Display(Name = "WarningSubcategory_Html_SupportBrowsers", ResourceType = typeof(CommonResources))]
            SupportBrowsers = 10
        }

        /// <summary>
        /// HTTP protocol warnings
        /// </summary>
        public enum Http
        {
            /// <summary>
            /// URL related warnings
            /// </summary>
            [Display(Name = "WarningSubcategory_Http_Url", ResourceType = typeof(CommonResources))]
            Url = 1,

            /// <summary>
            /// SSL/TLS certificate related warnings
            /// </summary>
            [Display(Name = "WarningSubcategory_Http_Ssl", ResourceType = typeof(CommonResources))]
            Ssl = 2
        }

        /// <summary>
        /// Speed related warnings
        /// </summary>
        public enum Performance
        {
            /// <summary>
            /// Loading website/page
            /// </summary>
            [Display(Name = "WarningSubcategory_Performance_Load", ResourceType = typeof(CommonResources))]
            Load = 1,

            /// <summary>
            /// Total size of all resources
            /// </summary>
            [Display(Name = "WarningSubcategory_Performance_ContentSize", ResourceType = typeof(CommonResources))]
            ContentSize = 2,

            /// <summary>
            /// Warnings related to caching
            /// </summary>
            [Display(Name = "WarningSubcategory_Performance_Cache", ResourceType = typeof(CommonResources))]
            Cache = 3,

            /// <summary>
            /// Minification (css, js, html)
            /// </summary>
            [Display(Name = "WarningSubcategory_Performance_Minification", ResourceType = typeof(CommonResources))]
            Minification = 4
        }
        
        /// <summary>
        /// Warnings related to a complete website
        /// </summary>
        public enum Website
        {
            /// <summary>
            /// Robots.txt file
            /// </summary>
            [Display(Name = "WarningSubcategory_Website_RobotsTxt", ResourceType = typeof(CommonResources))]
            RobotsTxt = 1,

            /// <summary>
            /// Sitemap.xml file
            /// </summary>
            [Display(Name = "WarningSubcategory_Website_SitemapXml", ResourceType = typeof(CommonResources))]
            SitemapXml = 2,

            /// <summary>
            /// Crawling restrictions (use of robots.txt, ...)
            /// </summary>
            [Display(Name = "WarningSubcategory_Website_CrawlingRestrictions", ResourceType = typeof(CommonResources))]
            CrawlingRestrictions = 3,

            /// <summary>
            /// Domain name
            /// </summary>
            [Display(Name = "WarningSubcategory_Website_Domain", ResourceType = typeof(CommonResources))]
            Domain = 4,

            /// <summary>
            /// DNS, Name servers
            /// </summary>
            [Display(Name = "WarningSubcategory_Website_Dns", ResourceType = typeof(CommonResources))]
            Dns = 5
        }
    }
}

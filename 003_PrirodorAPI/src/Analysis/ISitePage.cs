using System;
using System.Xml.Serialization;
using Prirodor.API.Content;
using Prirodor.API.Domains;
using Prirodor.API.Html;
using Prirodor.API.Http;
using Prirodor.API.Load;
using Prirodor.API.LinksChecking;
using Prirodor.API.SEO;
using Prirodor.API.Warnings;

namespace Prirodor.API.Analysis
{
    /// <summary>
    /// One crawled page: its response, its analysis results, and the content, HTML, load, HTTP and
    /// SEO sections built from it.
    /// </summary>
    public interface ISitePage : IExportable
    {
        string Url { get; }
        /// <summary>
        /// ResponseUrl is kept apart from Url because a redirect can end at a different address.
        /// </summary>
        bool IsRedirect { get; }
        string ResponseUrl { get; }

        string Title { get; }

        string ContentType { get; }

        string ContentEncoding { get; }

        /// <summary>
        /// Held as a long, so a body over 2 GB does not overflow the count.
        /// </summary>
        long DownloadedContentLength { get; }

        StatusCode StatusDescription { get; }

        string SourceCode { get; }

        TimeSpan LoadTime { get; }

        /// <summary>
        /// Measured apart from LoadTime, so the cost of downloading and the cost of analysis can be
        /// compared separately.
        /// </summary>
        TimeSpan AnalysisTime { get; }

        bool IsTextType { get; }

        bool IsHtml { get; }

        bool IsXml { get; }

        bool AnalysisDisabled { get; }
        string PlainText { get; }

        /// <summary>
        /// HTML pages and pages with a text type can be parsed and analyzed. HTML pages can be analyzed even without this feature enabled.
        /// </summary>
        bool CanParse { get; }

        /// <summary>
        /// A page is considered a duplicate when its source code is similar to another page (even if this other page has a different URL).
        /// </summary>
        bool IsDuplicate { get; }

        [XmlArray]
        byte[] ContentBytes { get; }

        /// <summary>
        /// Gets the page status code category.
        /// </summary>
        /// <value>The status code category.</value>
        StatusCodeCategory StatusCodeCategory { get; }

        IPageContent Content { get; }

        [XmlArray]
        IInternalBacklink[] InternalBacklinks { get; }

        /// <summary>
        /// Gets the links referenced by this page.
        /// </summary>
        /// <value>The page links.</value>
        [XmlArray]
        ILinkCheck[] LinksChecker { get; }

        [XmlArray]
        ILinkCheck[] BrokenLinks { get; }

        [XmlArray]
        IHostInfo[] Hosts { get; }

        [XmlArray]
        ISitePageError[] Errors { get; }

        [XmlArray]
        IAnalysisWarning[] Warnings { get; }

        IPageHtml Html { get; }

        IPageLoad Load { get; }

        IPageHttp Http { get; }

        IPageSeo Seo { get; }
    }
}

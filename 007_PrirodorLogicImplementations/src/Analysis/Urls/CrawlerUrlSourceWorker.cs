/*
 * Collects URLs for analysis by crawling from a start address. GetUrls resets per-run state and
 * starts a depth-first recursion that adjusts each URL, checks robots.txt rules through a per-host
 * cache, records the URL, then fetches the page and follows qualifying anchor links one level
 * deeper. Only the start URL raises errors; failures on later pages are logged as handled and
 * skipped. A pending map of URL to queued depth keeps a page from being explored through a deeper
 * path when a shallower one will reach it. Collection stops at the model's limit, at the maximum
 * depth or on cancellation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Cache;
using Prirodor.API;
using Prirodor.API.Content;
using Prirodor.API.Http;
using Prirodor.API.LinksChecking;
using Prirodor.Base.App;
using Prirodor.Base.Net;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Interfaces.Html;
using Prirodor.Libraries.LinksChecking;
using Prirodor.Libraries.Parsing;
using Prirodor.Libraries.Urls;
using Prirodor.Libraries.Web.Html;
using Prirodor.Libraries.Web.Robots;
using Common;
using Common.Res;
using MoreLinq;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Prirodor.Base.Options;
using Prirodor.Base.AnalysisBase;

namespace Prirodor.Logic.Implementations.Analysis.Urls
{
    public class CrawlerUrlSourceWorker : UrlSourceWorker<CrawlerUrlSource>
    {
        public CrawlerUrlSourceWorker(INetProvider netProvider, IApplicationLog applicationLog, IDialogHelper dialogHelper, INavigation navigation, IAppHub appHub, IOptionsManager optionsManager, IErrorsManager errorsManager, ISoftwareDefaults softwareDefaults, IDomainHelper domainHelper, IHtmlDocumentService htmlDocumentService)
            : base(netProvider, applicationLog, dialogHelper, navigation, appHub, optionsManager, errorsManager, UrlSourceType.Crawler.GetDisplayName())
        {
            _softwareDefaults = softwareDefaults;
            _domainHelper = domainHelper;
            _htmlDocumentService = htmlDocumentService;
            _robotsFiles = new Dictionary<string, RobotsFile>();
        }

        protected override string[] GetUrls()
        {
            var urls = new List<string>();
            var pending = new Dictionary<string, int>();
            // Robots files are cached per host for one run only, so clearing here makes the next
            // run read them again.
            _robotsFiles.Clear();
            // Depth 1 with throwError true makes only the start URL raise errors to the caller;
            // every recursive call passes false.
            GetUrls(Model.StartUrl, urls, pending, 1, true);
            return urls.ToArray();
        }

        private void GetUrls(string url, List<string> urls, Dictionary<string, int> pending, int depth, bool throwError)
        {
            if (CancellationPending)
            {
                Interrupted();
                return;
            }

            #region Skip recursion, if url is expected in further processing requests.
            // pending holds links queued by an already fetched page, with the depth they will be
            // visited at. If this URL is queued at a smaller depth, it returns here and is visited
            // from there, so its own links get the larger remaining depth budget.
            int expectedDepth;
            if (pending.TryGetValue(url, out expectedDepth))
            {
                if (expectedDepth < depth)
                    return;
            }
            #endregion

            #region Skip recursion, if limit is reached.
            int urlCount = urls.Count;
            int? limit = Model.Limit;
            // A null limit means no limit; the count is checked before the URL is added, so at
            // most Limit URLs are collected.
            if (urlCount >= (limit != null ? limit.GetValueOrDefault() : int.MaxValue))
                return;
            #endregion

            #region Adjust URL

            url = url.Trim();

            if (url.EndsWith("/", StringComparison.Ordinal))
                url = url.Substring(0, url.Length - 1);

            if (!url.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                url = "http://" + url;

            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                // Only the start URL reports an invalid address; the message names Model.StartUrl,
                // which is the URL checked in that call.
                if (throwError)
                    throw new UserException(TextHelper.StringFormat(CommonResources.CrawlerInputUrl_Text_UrlNotValid, Model.StartUrl));
                else
                    return;
            }
            #endregion

            #region Skip not allowed URLs
            if (!IsAllowedForFurtherProcessing(uri))
                return;
            #endregion

            if (CancellationPending)
            {
                Interrupted();
                return;
            }

            uri = new Uri(url);

            #region Skip duplicates
            // The comparison uses the adjusted string, so URLs differing only by a trailing slash
            // count as one.
            if (urls.Any(i => string.Equals(i, url, StringComparison.Ordinal)))
                return;
            #endregion

            #region Add to available URLs

            urls.Add(url);
            // Once collected, the URL needs no queued depth; later links to it are dropped by the
            // Except over urls.
            pending.Remove(url);
            UpdateProgress(urls.Count);

            #endregion

            #region Skip further recursion if applicable
            // A URL deeper than MaxDepth is still collected but not fetched. With MaxDepth 2, the
            // start page (depth 1) and its links (depth 2) are fetched, while links found on depth
            // 2 pages are added at depth 3 without being opened.
            if (depth > Model.MaxDepth)
                return;
            #endregion

            HttpWebRequest request = NetProvider.CreateWebRequest(uri, RequestCacheLevel.BypassCache);

            // Only follow-up requests wait IdleTime; the start page is fetched at once.
            if (depth > 1)
                System.Threading.Thread.Sleep(IdleTime);

            string sourceCode = null;
            Uri responseUri;

            IWebResponse response = null;
            try
            {
                try
                {
                    response = NetProvider.GetWebResponse(UrlLogSource.Analyzer, request);
                    responseUri = response.ResponseUri;

                    #region Stop, if not allowed
                    // ResponseUri is the address after redirects, so robots rules are checked
                    // again for the final location.
                    if (!IsAllowedForFurtherProcessing(responseUri))
                        return;
                    #endregion

                    #region Stop, if response content is not parseable HTML.
                    if (!ContentTypesHelper.IsHtml(AnalysisHelper.ParseContentType(response.ContentType)))
                        return;
                    #endregion

                    #region Get and load source code
                    // Reading is limited by BytesPerSecond; a failed read leaves sourceCode null,
                    // which ends processing below.
                    TextData textData = AnalysisHelper.GetTextData(response, null, BytesPerSecond);
                    if (textData.Success)
                        sourceCode = textData.SourceCode;
                    #endregion
                }
                catch (Exception exception)
                {
                    // For the start URL any request error goes to the caller; for other URLs it is
                    // recorded as a handled error with the URL when the errors manager logs it,
                    // and the page's links are not followed.
                    if (throwError)
                        throw;

                    if (ErrorsManager.LogException(exception))
                        ErrorsManager.AddHandled(exception, CommonResources.HandledErrorSection_AutoCrawlerSource, url);
                    return;
                }

                #region Stop, if source code is not available.
                if (string.IsNullOrEmpty(sourceCode))
                    return;
                #endregion

                #region Stop if response robots restrictions are detected.
                string[] robotsValues = AnalysisHelper.GetHeaderRobots(response.Headers);

                // A robots response header with noindex or nofollow stops link extraction from this page,
                // although the page itself is already in the result.
                if (robotsValues.Any(MetaRobotsIndicatesNoIndexAndOrNoFollow))
                    return;
                #endregion
            }
            finally
            {
                // Returns inside the try also pass through here, so the response is disposed on
                // every path.
                if (response != null)
                    response.Dispose();
            }

            var document = _htmlDocumentService.Create(sourceCode);

            #region Stop if meta robots restrictions are detected.
            // Both the general meta robots tag and the one for the application's reading user
            // agent are checked; noindex or nofollow in either stops link extraction while the
            // page stays in the result.
            if (MetaRobotsIndicatesNoIndexAndOrNoFollow(AnalysisHelper.GetMetaRobots(document)) ||
                MetaRobotsIndicatesNoIndexAndOrNoFollow(
                    AnalysisHelper.GetMetaRobots(document, _softwareDefaults.UserAgentRead)))
                return;
            #endregion

            #region Stop, if system cancellation was requested
            if (CancellationPending)
            {
                Interrupted();
                return;
            }
            #endregion

            // Links resolved against the response URI are reduced to those not yet collected and
            // not queued at a smaller depth. Example: start page A links B and C, both queued at
            // depth 2; when B at depth 2 also links C, C's queued depth 2 is below 3, so B drops
            // it and C is visited from A at depth 2.
            string[] currentBatch =
                GetNextUrls(responseUri, document)
                    .Except(urls)
                    .Where(i =>
                    {
                        int expDepth;
                        if (pending.TryGetValue(i, out expDepth))
                            return expDepth >= depth + 1;
                        return true;
                    })
                    .ToArray();

            // The whole batch is queued before any recursion so sibling branches see it; an entry
            // queued deeper is lowered to this depth.
            currentBatch.ForEach(i => pending[i] = depth + 1);

            // Each link's whole subtree is crawled before the next sibling; the limit and
            // cancellation checks at the top end each branch.
            foreach (string nextUrl in currentBatch)
                GetUrls(nextUrl, urls, pending, depth + 1, false);
        }

        /// <summary>
        /// Returns true when the value contains noindex, nofollow, or both.
        /// </summary>
        private bool MetaRobotsIndicatesNoIndexAndOrNoFollow(string value)
        {
            string remainingString;
            if (!string.IsNullOrEmpty(value))
            {
                // Only the parsed flags matter; the unparsed rest is discarded. Null or empty
                // input returns false.
                var content = AnalysisHelper.ParseRobotsContent(value, out remainingString);
                if (content.Has(RobotContent.NoIndex) || content.Has(RobotContent.NoFollow))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Determine if URL is allowed for further processing.
        /// </summary>
        /// <param name="url">URL</param>
        /// <returns>TRUE, if it can be processed further. Otherwise FALSE.</returns>
        private bool IsAllowedForFurtherProcessing(Uri url)
        {
            #region Validate params
            if (url == null)
                throw new ArgumentNullException("url");
            #endregion

            RobotsFile file;
            string[] remainingUrls;
            // The cache key is the host only, so different schemes or ports of one host share one
            // robots file.
            if (!_robotsFiles.TryGetValue(url.Host, out file))
            {
                file = RobotsFile.LoadFromUrl(NetProvider, RobotsFile.CreateRobotsUrl(url), out remainingUrls);
                _robotsFiles.Add(url.Host, file); //Add even if null to not load robots.txt multiple times on each failed attempt.
            }

            // A host whose robots.txt could not be loaded is cached as null, and all its URLs are
            // allowed.
            return file == null || file.IsAllowed(url, _softwareDefaults.UserAgentRead);
        }

        private string[] GetNextUrls(Uri baseUri, IHtmlDocument document)
        {
            var links = new List<Link>();

            IEnumerable<IBaseHtmlNode> nodes = document.DocumentNode.SelectNodes("//a");
            // A null node set leaves links empty, so an empty array is returned.
            if (nodes != null)
            {
                foreach (IHtmlNode node in nodes)
                {
                    // An anchor is followed only when it is non-empty, inside body, outside any
                    // textarea, and its rel is not the whole value nofollow, ignoring case.
                    if (!node.IsEmpty() && node.HasParent(HtmlElements.Body) &&
                        !node.HasParent(HtmlElements.Textarea) &&
                        !string.Equals(node.GetAttributeValue(HtmlAttributes.Rel, null), "nofollow",
                            StringComparison.OrdinalIgnoreCase))
                    {
                        string href = NetHelper.DecodeHtmlLink(node.GetAttributeValue(HtmlAttributes.Href, null));
                        // Link.Create can return null, which skips the anchor just like a data
                        // URL.
                        Link link = Link.Create(baseUri, UrlNormalizer, _domainHelper, ResourceType.Link, href);

                        if (link == null || link.IsDataUrl)
                            continue;

                        if (Model.ExcludeCommonUnsupportedTypesByExtension)
                        {
                            // The extension is taken from the local path, so a query string does
                            // not affect it; the array lookup compares exactly against the
                            // lowercase entries. If GetExtension throws ArgumentException, the
                            // link is kept.
                            string path = link.Uri.LocalPath;
                            try
                            {
                                string extension = System.IO.Path.GetExtension(path);
                                if (CommonCrawlerUnsupportedExtensions.Contains(extension))
                                    continue;
                            }
                            catch (ArgumentException)
                            {
                            }
                        }

                        DestinationType type = link.DestinationType;
                        // Same-host links are kept; links to another host of the same domain only
                        // when IncludeDifferentHostsOnSameDomain is set; all others are dropped.
                        if (type == DestinationType.SameHost || (Model.IncludeDifferentHostsOnSameDomain && type == DestinationType.SameDomain))
                            links.Add(link);
                    }
                }
            }

            // Distinct works on absolute URLs, so a page linked many times is queued once.
            return links.Select(q => q.AbsoluteUrl).Distinct().ToArray();
        }

        private readonly ISoftwareDefaults _softwareDefaults;
        private readonly IDomainHelper _domainHelper;
        private readonly IHtmlDocumentService _htmlDocumentService;
        /// <summary>
        /// Maps host to its robots file, or to null when loading failed, for the current run.
        /// </summary>
        private readonly Dictionary<string, RobotsFile> _robotsFiles;

        /// <summary>
        /// Links whose path ends with one of these extensions are neither fetched nor collected
        /// when ExcludeCommonUnsupportedTypesByExtension is set.
        /// </summary>
        private static readonly string[] CommonCrawlerUnsupportedExtensions = new[]
        {
            ".png",
            ".jpg",
            ".jpeg",
            ".bmp",
            ".gif",
            ".bin",
            ".img",
            ".mp4",
            ".mp3",
            ".xml",
            ".doc",
            ".docx",
            ".xls",
            ".xlsx",
            ".tiff",
            ".rar",
            ".zip",
            ".7z",
            ".exe",
            ".dll",
            ".css",
            ".js",
            ".json",
            ".ini",
            ".cfg",
            ".cs",
            ".asmx",
            ".aspx"
        };
    }
}

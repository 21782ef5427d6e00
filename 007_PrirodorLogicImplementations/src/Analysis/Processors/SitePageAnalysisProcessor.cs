/*
 * Downloads one site page, fills its SitePage record with load, response and content data, and
 * then runs the page-level analyses on it. Process is the entry point and binds the instance to a
 * single page held in _page, so each instance serves one page only. Process first fetches the
 * response inside a load-time measurement. It then runs a second timed phase that either returns a
 * skip record (outside redirect, duplicate, unsupported type, robots, header or meta restriction)
 * or parses text and DOM and hands a shared analysis context to the HTTP, load, content, HTML and
 * SEO processors and the analysis plugins. Every private helper writes its results into _page.
 * CalculateContentSize is public because its totals depend on link checks that may still be
 * running when Process returns.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Prirodor.API.Analysis;
using Prirodor.API.Http;
using Prirodor.API.LinksChecking;
using Prirodor.API.Load;
using Prirodor.Base.App;
using Prirodor.Base.Net;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Http;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Interfaces.Html;
using Prirodor.Libraries.Interfaces.Processors;
using Prirodor.Libraries.Load;
using Prirodor.Libraries.Parsing;
using Prirodor.Libraries.Plugins;
using Prirodor.Libraries.Projects;
using Prirodor.Libraries.Web;
using Prirodor.Libraries.Web.Robots;
using Prirodor.Logic.Implementations.Plugins;
using Common;
using Common.Res;
using Prirodor.Libraries.Warnings;
using Prirodor.Libraries.LinksChecking;

namespace Prirodor.Logic.Implementations.Analysis.Processors
{
    public partial class SitePageAnalysisProcessor : ISitePageAnalysisProcessor
    {
        private readonly IAnalysisProcessorFactory _factory;
        private readonly INetProvider _netProvider;
        private readonly IPluginsManager _pluginsManager;
        private readonly ISoftwareDefaults _softwareDefaults;
        private readonly IContentParser _contentParser;
        private readonly IDomHelper _domHelper;
        private readonly IHtmlDocumentService _htmlDocumentService;

        /// <summary>
        /// The one page this instance works on. Process sets it and nothing clears it, so a second
        /// call to Process on the same instance throws.
        /// </summary>
        private SitePage _page;

        /// <summary>
        /// All dependencies are required, so a null fails here at construction rather than midway
        /// through an analysis.
        /// </summary>
        public SitePageAnalysisProcessor(IAnalysisProcessorFactory factory, INetProvider netProvider, IPluginsManager pluginsManager, ISoftwareDefaults softwareDefaults, IContentParser contentParser, IDomHelper domHelper, IHtmlDocumentService htmlDocumentService)
        {
            _factory = factory ?? throw new ArgumentNullException(nameof(factory));
            _netProvider = netProvider ?? throw new ArgumentNullException(nameof(netProvider));
            _pluginsManager = pluginsManager ?? throw new ArgumentNullException(nameof(pluginsManager));
            _softwareDefaults = softwareDefaults ?? throw new ArgumentNullException(nameof(softwareDefaults));
            _contentParser = contentParser ?? throw new ArgumentNullException(nameof(contentParser));
            _domHelper = domHelper ?? throw new ArgumentNullException(nameof(domHelper));
            _htmlDocumentService = htmlDocumentService ?? throw new ArgumentNullException(nameof(htmlDocumentService));
        }

        public SkippedUrl Process(SitePage target, ProjectSettings settings, ISpellcheckCache wordsCache, ILinkCheckManager linkCheckManager, Action<AnalysisWarning> warningsMethod, IRobotsTxtChecker robotsTxtChecker, IDomainsManager domainsManager, IEnumerable<string> finishedUrls)
        {
            // The guard makes the processor single-use: once a page is bound, any further call
            // fails before touching the new target.
            if (_page != null) throw new InvalidOperationException("SitePage already set");

            // The page is bound before the remaining arguments are checked, so a null argument
            // below still leaves this instance holding the page.
            _page = target ?? throw new ArgumentNullException(nameof(target));
            // The back-reference is set before any download, so it is present even when Process
            // returns a skip record or throws.
            _page.AnalysisProcessor = this;

            if (settings == null) throw new ArgumentNullException(nameof(settings));
            if (wordsCache == null) throw new ArgumentNullException(nameof(wordsCache));
            if (linkCheckManager == null) throw new ArgumentNullException(nameof(linkCheckManager));
            if (warningsMethod == null) throw new ArgumentNullException(nameof(warningsMethod));
            if (robotsTxtChecker == null) throw new ArgumentNullException(nameof(robotsTxtChecker));
            if (domainsManager == null) throw new ArgumentNullException(nameof(domainsManager));

            // Each page gets its own cookie container stored on the page, so cookies set by this
            // response stay with this page only.
            _page.Cookies = new CookieContainer();
            HttpWebRequest request = settings.CreateWebRequest(_netProvider, _page.Url);
            request.CookieContainer = _page.Cookies;
            // Registers the requested host and files the page URL under it before the download, so
            // the host is recorded even if the request fails.
            AddUrls(domainsManager.Add(_page.Uri));

            // Besides a failed request, a content-type mismatch found later also sets this flag,
            // and the flag decides whether error pages are analysed.
            bool hasWebError;
            IWebResponse response = null;
            // Load time covers the request and reading the body in SetBytesData; the decision
            // logic below is timed separately.
            Stopwatch loadTimeStopwatch = Stopwatch.StartNew();
            try
            {
                response = _netProvider.GetWebResponse(UrlLogSource.Analyzer, request);
                _page.StatusDescription = response.StatusCode;
                SetBytesData(response, settings);
                hasWebError = false;
            }
            catch (WebResponseException ex)
            {
                // A failed request may still carry a response, for example an error page with a
                // body; its bytes and status are kept so the page can still be analysed below.
                response = ex.Response;
                if (response != null)
                    SetBytesData(response, settings);

                loadTimeStopwatch.Stop();

                _page.Load.ErrorMessage = ex.Message;
                _page.Load.ExceptionStatus = (ExceptionStatus)ex.Status;
                if (response != null)
                    _page.StatusDescription = response.StatusCode;
                _page.Errors.Add(new SitePageWebError(_page, ex));

                hasWebError = true;
            }
            finally
            {
                // Runs for both outcomes; exceptions other than WebResponseException still pass
                // through here, so the load time is recorded before they propagate.
                loadTimeStopwatch.Stop();
                _page.LoadTime = loadTimeStopwatch.Elapsed;

                // If no status was obtained and nothing recorded an error, a generic
                // unknown-status error is added, so the page never ends up with neither a status
                // nor an error.
                if (_page.StatusDescription == StatusCode.Undefined && !_page.Errors.Any())
                {
                    _page.Errors.Add(new SitePageWebError(_page, TextHelper.StringFormat(CommonResources.SitePageAnalysisProcessor_Text_UnknownStatusCode, _page.StatusCode), _page.StatusDescription));
                }
            }

            // The finally block below records the analysis time and disposes the response on every
            // exit, including each early return of a skip record.
            Stopwatch analysisTimeStopwatch = Stopwatch.StartNew();
            try
            {
                // A null response is only possible when the exception carried none; the whole
                // analysis is then skipped, null is returned and the page keeps only its load
                // error.
                if (response != null)
                {
                    if (response.ResponseUri != null && settings.SkipAnalysisForOutsideRedirects)
                    {
                        if (!AnalysisHelper.AreSameDomain(domainsManager.DomainHelper, _page.Uri, response.ResponseUri))
                        {
                            return new SiteSkippedRedirect(_page.Url, response.ResponseUri);
                        }
                    }

                    // The final URL is normalized and compared using the normalizer as the
                    // equality comparer; the page is flagged as a duplicate even when duplicates
                    // are not skipped.
                    if (response.ResponseUri != null)
                    {
                        string normalizedResponseUrl = settings.DetailedUrlNormalizer.NormalizeUrl(response.ResponseUri);
                        if (finishedUrls.Contains(normalizedResponseUrl, settings.DetailedUrlNormalizer))
                        {
                            _page.IsDuplicate = true;
                            if (settings.SkipAnalysisForDuplicates)
                            {
                                return new DuplicateUrl(normalizedResponseUrl);
                            }
                        }
                    }

                    // Decodes the downloaded bytes using the content type from the response
                    // header; encoding and type are stored before the unsupported-type check, so a
                    // skipped page still reports them.
                    TextData textData = AnalysisHelper.GetTextData(_page.ContentBytes, response.ContentType);
                    _page.Encoding = textData.Encoding;
                    _page.ContentType = textData.ContentType;
                    _page.SupportedContentType = textData.SupportedContentType;
                    if (settings.SkipAnalysisForUnsupportedContentTypes && _page.SupportedContentType == SupportedContentType.None)
                    {
                        return new UnsupportedContentTypeUrl(_page.Url, _page.ContentType);
                    }

                    // Source code is kept only when decoding succeeded and the type is textual;
                    // otherwise SourceCode is left as it was.
                    if (textData.Success && ContentTypesHelper.IsTextType(textData.ContentType))
                    {
                        _page.SourceCode = textData.SourceCode;
                        _page.ByteOrderMarkLength = textData.ByteOrderMarkLength;
                    }

                    if (response.ResponseUri != null)
                    {
                        _page.ResponseUrl = response.ResponseUri.AbsoluteUri;
                        _page.ResponseUri = response.ResponseUri;

                        // AddUrls files the original page URL, not the response URL, under the
                        // redirect target's host.
                        AddUrls(domainsManager.Add(_page.ResponseUri));

                        // The ordinal comparison means URLs that differ only in letter case, such
                        // as /Page and /page, also count as a redirect.
                        if (!string.Equals(_page.Url, _page.ResponseUrl, StringComparison.Ordinal))
                        {
                            _page.IsRedirect = true;
                        }

                        if (_page.IsRedirect)
                        {
                            // Only the redirect target is checked against robots.txt here; the
                            // pattern binds the returned restriction and the robots file itself is
                            // discarded.
                            if (robotsTxtChecker.IsAllowed(_page.ResponseUri, out RobotsFile _) is IndexRestriction restriction &&
                                restriction != IndexRestriction.NoRestriction)
                            {
                                if (settings.IncludeWarnings && settings.IsEnabled(WarningCode.RedirectedUrlDisallowedInRobotsTxt))
                                    warningsMethod(new AnalysisWarning(_page.ResponseUrl, WarningCode.RedirectedUrlDisallowedInRobotsTxt));
                                return new SiteRestriction(_page.ResponseUrl, restriction);
                            }
                        }
                    }

                    // Sniffs the MIME type from the bytes and compares it with the declared type;
                    // a mismatch is recorded as a parsing error and also counts as a web error for
                    // the skip decision below.
                    if ((_page.HasContent) && (_page.SupportedContentType != SupportedContentType.None))
                    {
                        string mimeTypeFromBytes = FileSystemHelper.GetMimeTypeFromBytes(_page.ContentBytes);
                        if (!ContentTypesHelper.IsValidMimeType(_page.SupportedContentType, mimeTypeFromBytes))
                        {
                            _page.Errors.Add(new SitePageParsingError(_page, CommonResources.SitePage_Text_ContentTypesMismatch, new Exception(string.Format(CommonResources.SitePage_Text_ContentTypesMismatchText, _page.ContentType, mimeTypeFromBytes))));
                            hasWebError = true;
                        }
                    }

                    // The analysis body is skipped only when the page has an error and the
                    // settings ask to skip error pages; otherwise error pages are analysed like
                    // any other.
                    if (!(hasWebError && settings.SkipAnalysisForErrorPages))
                    {
                        IHtmlDocument htmlDocument = null;
                        // The HTML document is built only for HTML pages, so an SGML page that is
                        // not HTML reaches CreateDomTree with a null document.
                        if ((_page.HasContent) && (_page.CanParse))
                        {
                            if (_page.IsHtml)
                            {
                                htmlDocument = _htmlDocumentService.Create(_page.SourceCode, _page.Encoding);
                                SetTitle(htmlDocument);
                            }
                            if (_page.IsSgml)
                            {
                                CreateDomTree(htmlDocument);
                            }
                        }

                        // One context object carries the page, request, response, document and
                        // settings to every processor and plugin below, and routes their errors
                        // and warnings.
                        IAnalysisContext context = new AnalysisContext(_page, request, response, htmlDocument, settings, wordsCache, linkCheckManager, warningsMethod, false);

                        // Index restrictions from HTTP headers are checked before meta tags;
                        // either one ends processing with a restriction record and no further
                        // analysis.
                        IndexRestriction extensionRestriction = AnalysisHelper.IsDisallowedHeader(context.Response.Headers);
                        if (extensionRestriction != IndexRestriction.NoRestriction)
                        {
                            if (settings.IncludeWarnings && settings.IsEnabled(WarningCode.UrlDisallowedInHttpHeaders))
                                warningsMethod(new AnalysisWarning(_page.Url, WarningCode.UrlDisallowedInHttpHeaders));
                            return new SiteRestriction(_page.ResponseUrl, extensionRestriction);
                        }

                        // Meta robots rules are evaluated for the software's own user agent.
                        IndexRestriction metaRestriction = AnalysisHelper.GetMetaRestrictions(context, _softwareDefaults.UserAgentRead);
                        if (metaRestriction != IndexRestriction.NoRestriction)
                        {
                            if (settings.IncludeWarnings && settings.IsEnabled(WarningCode.UrlDisallowedInMetaTags))
                                warningsMethod(new AnalysisWarning(_page.Url, WarningCode.UrlDisallowedInMetaTags));
                            return new SiteRestriction(_page.ResponseUrl, metaRestriction);
                        }

                        // An empty or whitespace-only text page is reported as an error instead of
                        // being parsed, so it gets no plain text, words or title warning.
                        if (_page.IsTextType && string.IsNullOrWhiteSpace(_page.SourceCode))
                        {
                            context.OnError(new SitePageParsingError(context.Page, CommonResources.ContentTypesHelper_Text_SourceEmptyOrWhiteSpace, null));
                        }
                        else if (_page.CanParse)
                        {
                            // Plain text, cleaned text and keywords form a chain, so each step
                            // depends on the one before it.
                            _page.PlainText = ParsePlainText(context);
                            _page.CleanPlainText = AnalysisHelper.CleanPlainText(_page.PlainText);
                            _page.Words = AnalysisHelper.ParseKeywords(_page.CleanPlainText);
                            CheckTitle(context);
                        }

                        // The HTTP and load analyses run for every page that reaches this point,
                        // including pages that cannot be parsed.
                        _factory.GetProcessor<IPageHttpAnalysisProcessor>().Analyze(_page.Http, context);
                        _factory.GetProcessor<IPageLoadAnalysisProcessor>().Analyze(_page.Load, context);

                        if ((_page.HasContent) && (_page.CanParse))
                        {
                            // Content analysis can be turned off per content type;
                            // AnalysisDisabled records that the page was downloaded but
                            // deliberately not analysed.
                            if (settings.AnalyzeContent(_page.SupportedContentType))
                            {
                                _factory.GetProcessor<IPageContentAnalysisProcessor>().Analyze(_page.Content, context);
                                _factory.GetProcessor<IPageHtmlAnalysisProcessor>().Analyze(_page.Html, context);
                                _factory.GetProcessor<IPageSeoAnalysisProcessor>().Analyze(_page.Seo, context);

                                RunPlugins(_pluginsManager, context);
                                // Computed after the plugins; link checks may still be running, in
                                // which case the size state stays pending and CalculateContentSize
                                // can be called again later.
                                CalculateContentSize();
                            }
                            else
                            {
                                _page.AnalysisDisabled = true;
                            }
                        }
                    }
                }

                // Null tells the caller the page was processed rather than skipped.
                return null;
            }
            finally
            {
                response?.Dispose();
                // Called on every exit, so the page's references are set even when a skip record
                // is returned or an exception propagates.
                AnalysisHelper.SetReferenceToSitePage(_page);
                analysisTimeStopwatch.Stop();
                _page.AnalysisTime = analysisTimeStopwatch.Elapsed;
            }
        }

        /// <summary>
        /// When reading the body fails, the page's byte fields keep their previous values instead
        /// of being overwritten.
        /// </summary>
        private void SetBytesData(IWebResponse response, ProjectSettings settings)
        {
            BytesData data = AnalysisHelper.GetBytesData(response, settings);
            if (data.Success)
            {
                _page.DownloadedContentLength = data.DownloadedContentLength;
                _page.ContentBytes = data.ContentBytes;
                _page.UncompressedContentLength = data.UncompressedContentLength;
            }
        }

        /// <summary>
        /// Only ContentParsingException is turned into a page error with an empty result; other
        /// exceptions propagate out of Process. The parser is stored only on success.
        /// </summary>
        private string ParsePlainText(IAnalysisContext context)
        {
            try
            {
                ParserData parserData = new ParserData(_page, context.Document);
                string plainText = _contentParser.ParseContent(parserData);
                _page.Parser = parserData.Parser;
                return plainText;
            }
            catch (ContentParsingException ex)
            {
                context.OnError(new SitePageParsingError(context.Page, ex.Message, ex.InnerException));
                return string.Empty;
            }
        }

        /// <summary>
        /// Both additions are guarded by Contains, so calling this again with the same host, as
        /// happens when a page redirects within its own host, adds nothing.
        /// </summary>
        private void AddUrls(HostInfo hostInfo)
        {
            if (hostInfo == null) throw new ArgumentNullException(nameof(hostInfo));
            if (!hostInfo.Urls.Contains(_page.Url))
            {
                hostInfo.Add(_page.Url);
            }

            if (!_page.Hosts.Contains(hostInfo))
            {
                _page.Hosts.Add(hostInfo);
            }
        }

        /// <summary>
        /// Plugins run one at a time, each on its own task, and the caller waits up to the
        /// configured timeout. With a debugger attached, the int.MaxValue millisecond wait is
        /// effectively unbounded. A timed-out plugin is reported to the plugins manager and
        /// contributes no result. PluginResults is always assigned, and it is an empty array when
        /// plugins are disabled.
        /// </summary>
        private void RunPlugins(IPluginsManager pluginsManager, IAnalysisContext context)
        {
            List<PluginResult> pluginResultsList = new List<PluginResult>();

            if (context.Settings.IncludePlugins)
            {
                int timeOut = Debugger.IsAttached ? int.MaxValue : context.Settings.PluginExecutionTimeout;
                foreach (PluginWrapper<AnalysisPlugin> plugin in pluginsManager.GetPlugins<AnalysisPlugin>(context.Settings.Plugins))
                {
                    CancellationTokenSource tokenSource = new CancellationTokenSource();
                    CancellationToken token = tokenSource.Token;

                    Task<PluginResult> task = Task.Factory.StartNew(() => ExecutePlugin(pluginsManager, plugin, context), token);
                    if (!task.Wait(timeOut, token))
                    {
                        pluginsManager.InvokePluginError(plugin.Metadata, new PluginException(CommonResources.SitePage_Text_PluginTimeout));
                    }
                    else
                    {
                        PluginResult result = task.Result;
                        if (result != null)
                        {
                            pluginResultsList.Add(result);
                        }
                    }
                }
            }

            _page.PluginResults = pluginResultsList.ToArray();
        }

        /// <summary>
        /// Any exception from a plugin is reported to the plugins manager and turned into a null
        /// result, so one failing plugin does not stop the rest of the loop.
        /// </summary>
        private PluginResult ExecutePlugin(IPluginsManager pluginsManager, PluginWrapper<AnalysisPlugin> plugin, IAnalysisContext context)
        {
            try
            {
                AnalysisPluginResult pluginResult = plugin.Data.Value.Execute(new AnalysisPluginContext(_page, context.Request, context.Response));
                if (pluginResult == null) return null;

                if (context.Settings.IncludeWarnings)
                {
                    // Warnings are forwarded before the empty-result check, so an
                    // EmptyAnalysisPluginResult still has its warnings reported even though no
                    // PluginResult is kept.
                    foreach (API.Warnings.PluginWarning warning in pluginResult.Warnings)
                    {
                        context.OnWarning(AnalysisWarning.CreatePluginWarning(_page.Id, warning));
                    }
                }

                return pluginResult is EmptyAnalysisPluginResult ? null : new PluginResult(plugin.Metadata, pluginResult);
            }
            catch (Exception ex)
            {
                pluginsManager.InvokePluginError(plugin.Metadata, ex);
                return null;
            }
        }

        /// <summary>
        /// Takes the first node on the absolute /html/head/title path; a missing title becomes an
        /// empty string, which CheckTitle's whitespace test then catches.
        /// </summary>
        private void SetTitle(IHtmlDocument document)
        {
            IBaseHtmlNode bodyNode = document.DocumentNode.SelectSingleNode("/html/head/title");
            _page.Title = bodyNode != null ? bodyNode.InnerText : string.Empty;
        }

        private void CheckTitle(IAnalysisContext context)
        {
            // The warning is raised only for HTML pages and only when both warnings in general and
            // this specific code are enabled.
            if (_page.IsHtml && string.IsNullOrWhiteSpace(_page.Title) && context.Settings.IncludeWarnings && context.Settings.IsEnabled(WarningCode.PageTitleMissing))
            {
                context.OnWarning(new AnalysisWarning(WarningCode.PageTitleMissing));
            }
        }

        private void CreateDomTree(IHtmlDocument document)
        {
            _page.DomTree = _domHelper.Create(_page, document);
        }

        /// <summary>
        /// Sums the sizes of the page's checked resources (images, scripts, resource links and
        /// embedded content) into its content size. The size is finished once every such check
        /// has ended; until then it waits for the links checker.
        /// </summary>
        public void CalculateContentSize()
        {
            // When the load data has no content-size object, the method returns without changing
            // anything.
            var contentSize = _page.Load.ContentSize;
            if (contentSize == null)
            {
                return;
            }

            // Resources with type None and plain hyperlinks (Link) are excluded. Resources
            // therefore covers every remaining type, not just the three categories broken out
            // below.
            var resources = _page.LinksChecker.Where(i => i.ResourceType != ResourceType.None && i.ResourceType != ResourceType.Link).ToArray();
            contentSize.Images = CreateContentSizeOverview(resources.Where(i => i.ResourceType == ResourceType.Image));
            contentSize.Scripts = CreateContentSizeOverview(resources.Where(i => i.ResourceType == ResourceType.Script));
            contentSize.ResourceLinks = CreateContentSizeOverview(resources.Where(i => i.ResourceType == ResourceType.ResourceLink));
            contentSize.Resources = CreateContentSizeOverview(resources);
            // A resource sum that is not set counts as zero, so for example 10,000 bytes of source
            // plus resources summing to 25,000 gives a total of 35,000.
            contentSize.Total = contentSize.SourceCode + contentSize.Resources.Sum.GetValueOrDefault();
            // The state is Finished only when every resource check has finished or been canceled;
            // a page with no resources is therefore Finished at once.
            contentSize.State = resources.All(i => i.Status == LinkCheckStatus.Finished || i.Status == LinkCheckStatus.Canceled) ? ContentSizeState.Finished : ContentSizeState.LinksCheckerPending;
        }

        /// <summary>
        /// Only items with a known ContentLength are counted. For example, lengths 100, 300 and one
        /// unknown give Min 100, Max 300, Avg 200 and Sum 400. With no known lengths the fields
        /// stay unset, which is why the caller reads Sum with GetValueOrDefault.
        /// </summary>
        private static ContentSizeOverview CreateContentSizeOverview(IEnumerable<LinkCheck> items)
        {
            var sizes = items.Where(i => i.ContentLength.HasValue).ToArray();
            var overview = new ContentSizeOverview();
            if (sizes.Length > 0)
            {
                overview.Min = sizes.Min(i => i.ContentLength.Value);
                overview.Max = sizes.Max(i => i.ContentLength.Value);
                // The cast truncates the average, so lengths 100 and 101 give 100 rather than
                // 100.5.
                overview.Avg = (long)sizes.Average(i => i.ContentLength.Value);
                overview.Sum = sizes.Sum(i => i.ContentLength.Value);
                // Counts only items whose IsCacheable is exactly true; false and unknown both
                // count as not cacheable.
                overview.Cacheable = sizes.Where(i => i.IsCacheable == true).Sum(i => i.ContentLength.Value);
            }
            return overview;
        }
    }
}

/*
 * Builds web clients and HttpWebRequests that take their user agent and timeout from the software
 * defaults and get a new proxy from the proxy manager on each call. Each fetch validates its
 * source and URL, records the URL with its source in the urls log, and then asks the response
 * factory for the response. DownloadBytes and DownloadText return a DownloadResult when the
 * analysis helper reports success, and null otherwise. GetMimeType returns only the response's
 * content type, and TryGetMimeType turns any error it raises after validation into null.
 */
using Prirodor.API.Http;
using Prirodor.Base.App;
using Prirodor.Base.Net;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Web;
using Prirodor.Libraries.Parsing;
using Common;
using System;
using System.ComponentModel;
using System.Net;
using System.Net.Cache;
using System.Runtime.CompilerServices;

namespace Prirodor.Logic.Implementations.Core
{
    public class NetProvider : INetProvider
    {
        private readonly ISoftwareDefaults _softwareDefaults;

        private readonly IWebResponseFactory _webResponseFactory;

        private readonly IUrlsLog _urlsLog;

        private readonly IProxyManager _proxyManager;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NetProvider(ISoftwareDefaults softwareDefaults, IWebResponseFactory webResponseFactory, IUrlsLog urlsLog, IProxyManager proxyManager)
        {
            _softwareDefaults = softwareDefaults ?? throw new ArgumentNullException("softwareDefaults");
            _webResponseFactory = webResponseFactory ?? throw new ArgumentNullException("webResponseFactory");
            _urlsLog = urlsLog ?? throw new ArgumentNullException("urlsLog");
            _proxyManager = proxyManager ?? throw new ArgumentNullException("proxyManager");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IWebClient CreateWebClient()
        {
            // The urls log is passed into the client, and the client takes its settings from the
            // same defaults as CreateWebRequest.
            AdvancedWebClient webClient = new AdvancedWebClient(_urlsLog);
            webClient.UserAgent = _softwareDefaults.UserAgentWrite;
            webClient.Timeout = _softwareDefaults.DefaultRequestTimeout;
            webClient.Proxy = _proxyManager.CreateProxy();
            return webClient;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpWebRequest CreateWebRequest(Uri url, RequestCacheLevel cache = RequestCacheLevel.BypassCache, int? timeout = null)
        {
            if (url == null)
            {
                throw new ArgumentNullException("url");
            }
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            // An explicit timeout takes precedence. For example, 5000 gives 5000 ms, while null
            // falls back to DefaultRequestTimeout.
            httpWebRequest.Timeout = (timeout ?? _softwareDefaults.DefaultRequestTimeout);
            // Callers in this class always pass BypassCache, so each fetch goes to the network and
            // is not served from cache.
            httpWebRequest.CachePolicy = new RequestCachePolicy(cache);
            httpWebRequest.UserAgent = _softwareDefaults.UserAgentWrite;
            httpWebRequest.Proxy = _proxyManager.CreateProxy();
            return httpWebRequest;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IWebResponse GetWebResponse(UrlLogSource source, WebRequest request)
        {
            // A value cast from an integer that matches no UrlLogSource member is rejected here,
            // before anything is logged or sent.
            if (!Enum.IsDefined(typeof(UrlLogSource), source))
            {
                throw new InvalidEnumArgumentException("source", (int)source, typeof(UrlLogSource));
            }
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }
            // The request's own RequestUri is recorded before the response is fetched, so the
            // entry is kept even if the fetch then fails.
            _urlsLog.Add(request.RequestUri, source);
            return _webResponseFactory.GetResponse(request);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DownloadResult<byte[]> DownloadBytes(UrlLogSource source, Uri url, int? timeout = null)
        {
            if (!Enum.IsDefined(typeof(UrlLogSource), source))
            {
                throw new InvalidEnumArgumentException("source", (int)source, typeof(UrlLogSource));
            }
            if (url == null)
            {
                throw new ArgumentNullException("url");
            }
            HttpWebRequest request = CreateWebRequest(url, RequestCacheLevel.BypassCache, timeout);
            _urlsLog.Add(url, source);
            // The using statement disposes the response on every exit, including the path that
            // falls through to return null.
            using (IWebResponse httpResponse = _webResponseFactory.GetResponse(request))
            {
                // Whether a result is returned depends only on the Success flag of the extracted
                // data.
                BytesData bytesData = AnalysisHelper.GetBytesData(httpResponse, null, null);
                if (bytesData.Success)
                {
                    return new DownloadResult<byte[]>(bytesData.ContentBytes, httpResponse.ResponseUri, httpResponse.ContentType);
                }
            }
            // A null return means the fetch succeeded but extraction did not. Exceptions from the
            // request or the response factory still reach the caller.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DownloadResult<string> DownloadText(UrlLogSource source, Uri url, int? timeout = null)
        {
            if (!Enum.IsDefined(typeof(UrlLogSource), source))
            {
                throw new InvalidEnumArgumentException("source", (int)source, typeof(UrlLogSource));
            }
            if (url == null)
            {
                throw new ArgumentNullException("url");
            }
            HttpWebRequest request = CreateWebRequest(url, RequestCacheLevel.BypassCache, timeout);
            _urlsLog.Add(url, source);
            using (IWebResponse httpResponse = _webResponseFactory.GetResponse(request))
            {
                TextData textData = AnalysisHelper.GetTextData(httpResponse, null, null);
                if (textData.Success)
                {
                    // The result carries the URI and content type reported by the response, which
                    // can differ from the URL that was requested.
                    return new DownloadResult<string>(textData.SourceCode, httpResponse.ResponseUri, httpResponse.ContentType);
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string TryGetMimeType(UrlLogSource source, Uri url, int? timeout = null)
        {
            if (!Enum.IsDefined(typeof(UrlLogSource), source))
            {
                throw new InvalidEnumArgumentException("source", (int)source, typeof(UrlLogSource));
            }
            if (url == null)
            {
                throw new ArgumentNullException("url");
            }
            // Invalid arguments still throw because they are checked before the try block. Only
            // failures inside GetMimeType, such as network errors, become null.
            try
            {
                return GetMimeType(source, url, timeout);
            }
            catch
            {
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetMimeType(UrlLogSource source, Uri url, int? timeout = null)
        {
            if (!Enum.IsDefined(typeof(UrlLogSource), source))
            {
                throw new InvalidEnumArgumentException("source", (int)source, typeof(UrlLogSource));
            }
            if (url == null)
            {
                throw new ArgumentNullException("url");
            }
            // The request uses the default method, and only the ContentType header is read from
            // the response before it is disposed.
            HttpWebRequest request = CreateWebRequest(url, RequestCacheLevel.BypassCache, timeout);
            _urlsLog.Add(url, source);
            using (IWebResponse httpResponse = _webResponseFactory.GetResponse(request))
            {
                return httpResponse.ContentType;
            }
        }
    }
}

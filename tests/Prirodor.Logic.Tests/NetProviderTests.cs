using System;
using System.Collections.Generic;
using System.Net.Cache;
using System.Text;
using Common;
using Prirodor.API.Http;
using Prirodor.Base.Net;
using Xunit;

namespace Prirodor.Logic.Tests
{
    /// <summary>
    /// NetProvider (INetProvider ← NetProvider(SoftwareDefaults, WebResponseFactory, IUrlsLog,
    /// IProxyManager)) against a web site on 127.0.0.1.
    /// </summary>
    public class NetProviderTests : IDisposable
    {
        private readonly LocalWebServer _site = new LocalWebServer(request =>
        {
            switch (request.Url.AbsolutePath)
            {
                case "/page": return (200, null, "text/html; charset=utf-8", Encoding.UTF8.GetBytes("<p>Hello</p>"));
                case "/old": return (301, "/moved", null, null);
                case "/moved": return (302, "http://127.0.0.1:" + request.Url.Port + "/page", null, null);
                case "/loop": return (302, "/loop", null, null);
                default: return (404, null, "text/plain", Encoding.UTF8.GetBytes("not here"));
            }
        });

        private readonly UrlsLogDouble _log = new UrlsLogDouble();

        [Fact]
        public void DownloadBytes_GetsThePageWithTheProgramsUserAgentAndLogsTheUrl()
        {
            var netProvider = TestHost.CreateNetProvider(_log);
            var url = new Uri(_site.BaseUri, "page");

            var result = netProvider.DownloadBytes(UrlLogSource.Utilization, url);

            Assert.Equal("<p>Hello</p>", Encoding.UTF8.GetString(result.Result));
            Assert.Equal("text/html; charset=utf-8", result.ContentType);
            Assert.Equal(url, result.ResponseUri);
            Assert.Equal(new[] { url.AbsoluteUri }, _log.Added);
            Assert.StartsWith("GET /page Prirodor/", _site.Requests[0]);

            // An error status comes back as WebResponseException that still carries the response.
            var missing = Assert.Throws<WebResponseException>(() => netProvider.DownloadBytes(UrlLogSource.Utilization, new Uri(_site.BaseUri, "missing")));
            Assert.Equal(StatusCode.NotFound, missing.Response.StatusCode);
        }

        /// <summary>
        /// The redirect analyzer's hops (RedirectAnalyzer is a Worker and needs WPF, so its loop body is
        /// taken here on NetProvider): HEAD without auto-redirect, the Location header resolved against
        /// the current address, stopping at the first repeated address.
        /// </summary>
        [Fact]
        public void RedirectHops_FollowLocationHeadersOneHeadRequestAtATime()
        {
            var netProvider = TestHost.CreateNetProvider(_log);

            List<string> Follow(string path)
            {
                var hops = new List<string>();
                var seen = new HashSet<Uri>();
                for (var url = new Uri(_site.BaseUri, path); url != null && seen.Add(url);)
                {
                    var request = netProvider.CreateWebRequest(url, RequestCacheLevel.BypassCache);
                    request.Method = "HEAD";
                    request.AllowAutoRedirect = false;
                    using (var response = netProvider.GetWebResponse(UrlLogSource.Utilization, request))
                    {
                        hops.Add((int)response.StatusCode + " " + url.AbsolutePath);
                        var location = response.GetResponseHeader("Location");
                        url = string.IsNullOrEmpty(location) ? null : new Uri(NetHelper.CreateAbsoluteUrl(location, url));
                    }
                }
                return hops;
            }

            Assert.Equal(new[] { "301 /old", "302 /moved", "200 /page" }, Follow("old"));
            Assert.Equal(new[] { "302 /loop" }, Follow("loop"));
            Assert.Equal(new[] { "HEAD /old", "HEAD /moved", "HEAD /page", "HEAD /loop" }, _site.Requests.ConvertAll(i => i.Substring(0, i.IndexOf(' ', 5))));
        }

        public void Dispose() => _site.Dispose();
    }
}

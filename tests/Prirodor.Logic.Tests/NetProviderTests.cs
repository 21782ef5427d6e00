using System;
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

        public void Dispose() => _site.Dispose();
    }
}

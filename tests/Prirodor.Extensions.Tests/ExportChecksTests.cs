using System;
using System.Net;
using System.Net.Cache;
using Common;
using Prirodor.API.Http;
using Prirodor.Base.Net;
using Prirodor.Extensions.JsCssExport;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Html;
using Prirodor.Logic.Implementations.Base;
using Xunit;

namespace Prirodor.Extensions.Tests
{
    // The export extensions are Workers (CommandManager), so they do not run under Mono. These
    // tests take the checks they apply to resources one level below: the content that decides
    // which copies are one, and the MIME type that tells a linked CSS file.
    public class ExportChecksTests
    {
        [Fact]
        public void InlineStylesThatDifferOnlyInOuterWhitespaceAreOneCopy()
        {
            // The extension takes the duplicate checksum from Content, so equal Content is one copy.
            var first = new JsCssExportResult(new SiteStyle { Url = "http://127.0.0.1/a.html", Styles = "\r\n  body { color: red; }  \r\n" });
            var copy = new JsCssExportResult(new SiteStyle { Url = "http://127.0.0.1/b.html", Styles = "body { color: red; }" });
            var other = new JsCssExportResult(new SiteStyle { Url = "http://127.0.0.1/c.html", Styles = "body { color: blue; }" });
            var blank = new JsCssExportResult(new SiteStyle { Url = "http://127.0.0.1/d.html", Styles = " \n\t " });

            Assert.Equal(copy.Content, first.Content);
            Assert.NotEqual(first.Content, other.Content);
            // A style of whitespace only leaves no content, so the extension skips it.
            Assert.True(string.IsNullOrWhiteSpace(blank.Content));
        }

        [Fact]
        public void LinkedCssIsToldByTheCachedOrFetchedMimeType()
        {
            var cache = new ResourcesCache();
            var net = new MimeTypeNetProvider("text/javascript");
            cache.AddMimeType("http://127.0.0.1/site.css", "text/css; charset=utf-8");

            // A link not checked yet takes the cached type; the network is not asked.
            Assert.StartsWith("text/css", AnalysisHelper.GetMimeType(net, cache, "http://127.0.0.1/site.css", null));
            Assert.Equal(0, net.Requests);

            // Not cached: fetched once, then served from the cache.
            Assert.Equal("text/javascript", AnalysisHelper.GetMimeType(net, cache, "http://127.0.0.1/app.js", null));
            Assert.Equal("text/javascript", AnalysisHelper.GetMimeType(net, cache, "http://127.0.0.1/app.js", null));
            Assert.Equal(1, net.Requests);

            // No type known gives empty text, never null.
            net.MimeType = null;
            Assert.Equal(string.Empty, AnalysisHelper.GetMimeType(net, cache, "http://127.0.0.1/unknown", null));
        }

        // Stands in for NetProvider, whose requests are logged through AppHub (WPF): it answers
        // the MIME type lookup only.
        sealed class MimeTypeNetProvider : INetProvider
        {
            public MimeTypeNetProvider(string mimeType) { MimeType = mimeType; }
            public string MimeType { get; set; }
            public int Requests { get; private set; }

            public string TryGetMimeType(UrlLogSource source, Uri url, int? timeout = null)
            {
                Requests++;
                return MimeType;
            }

            public IWebClient CreateWebClient() => throw new NotSupportedException();
            public HttpWebRequest CreateWebRequest(Uri url, RequestCacheLevel cache = RequestCacheLevel.BypassCache, int? timeout = null) => throw new NotSupportedException();
            public IWebResponse GetWebResponse(UrlLogSource source, WebRequest request) => throw new NotSupportedException();
            public DownloadResult<byte[]> DownloadBytes(UrlLogSource source, Uri url, int? timeout = null) => throw new NotSupportedException();
            public DownloadResult<string> DownloadText(UrlLogSource source, Uri url, int? timeout = null) => throw new NotSupportedException();
            public string GetMimeType(UrlLogSource source, Uri url, int? timeout = null) => throw new NotSupportedException();
        }
    }
}

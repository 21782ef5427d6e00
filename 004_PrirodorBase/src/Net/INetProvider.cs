/*
 * Declares the network entry point: creating web clients and HTTP requests, fetching responses,
 * and downloading bytes, text or a MIME type. Each fetching call carries a UrlLogSource naming who
 * made it.
 */
using System;
using System.Net;
using System.Net.Cache;
using Prirodor.API.Http;
using Common;

namespace Prirodor.Base.Net {
    public interface INetProvider {
        IWebClient CreateWebClient();
        HttpWebRequest CreateWebRequest(Uri url, RequestCacheLevel cache = RequestCacheLevel.BypassCache, int? timeout = null);
        IWebResponse GetWebResponse(UrlLogSource source, WebRequest request);
        DownloadResult<byte[]> DownloadBytes(UrlLogSource source, Uri url, int? timeout = null);
        DownloadResult<string> DownloadText(UrlLogSource source, Uri url, int? timeout = null);
        string TryGetMimeType(UrlLogSource source, Uri url, int? timeout = null);
        string GetMimeType(UrlLogSource source, Uri url, int? timeout = null);
    }
}

/*
 * Describes a disposable web client with an optional timeout and a user agent. It exposes the
 * response URI and content type, synchronous form and file uploads, and an asynchronous file
 * download whose progress and completion arrive through the two events.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Net;

namespace Prirodor.Base.Net {
    public interface IWebClient : IDisposable {
        int? Timeout { get; set; }
        string UserAgent { get; set; }
        Uri ResponseUri { get; }
        string ContentType { get; }

        event DownloadProgressChangedEventHandler DownloadProgressChanged;
        event AsyncCompletedEventHandler DownloadFileCompleted;

        byte[] UploadValues(UrlLogSource source, string address, NameValueCollection data);
        byte[] UploadFile(UrlLogSource source, string address, string fileName);

        void DownloadFileAsync(UrlLogSource source, Uri address, string fileName);
    }
}

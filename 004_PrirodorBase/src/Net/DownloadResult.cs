using System;

namespace Common {
    /// <summary>
    /// Downloaded content together with the address that answered and the content type.
    /// </summary>
    public class DownloadResult<T> {
        public T Result { get; set; }

        public Uri ResponseUri { get; set; }

        public string ContentType { get; set; }

        public DownloadResult() {
        }

        public DownloadResult(T result, Uri responseUri, string contentType) {
            this.Result = result;
            this.ResponseUri = responseUri;
            this.ContentType = contentType;
        }
    }
}

// Stand-in for the CefSharp browser engine (CefSharp): the data of the browser's events and of
// downloads.
using System;

namespace CefSharp
{
    public class LoadingStateChangedEventArgs : EventArgs
    {
    }

    public class LoadErrorEventArgs : EventArgs
    {
        public LoadErrorEventArgs(IFrame frame, CefErrorCode errorCode, string errorText, string failedUrl)
        {
            Frame = frame;
            ErrorCode = errorCode;
            ErrorText = errorText;
            FailedUrl = failedUrl;
        }

        public IFrame Frame { get; }

        public CefErrorCode ErrorCode { get; }

        public string ErrorText { get; }

        public string FailedUrl { get; }
    }

    public enum CefErrorCode
    {
        Aborted
    }

    public class DownloadItem
    {
        public string SuggestedFileName { get; set; }
    }
}

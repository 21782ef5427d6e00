// Stand-in for the CefSharp browser engine (CefSharp): the interfaces of browsers and of the
// handlers the program gives them. With no engine behind them, the handler interfaces other than
// IDownloadHandler have no members.
using System;

namespace CefSharp
{
    public interface IWebBrowser
    {
        IResourceHandlerFactory ResourceHandlerFactory { get; }

        void Load(string url);
    }

    public interface IBrowser
    {
    }

    public interface IFrame
    {
        void LoadStringForUrl(string html, string url);
    }

    public interface IBrowserProcessHandler
    {
    }

    public interface IContextMenuHandler
    {
    }

    public interface IRequestHandler
    {
    }

    public interface IResourceHandlerFactory
    {
    }

    public interface IDownloadHandler
    {
        void OnBeforeDownload(IBrowser browser, DownloadItem downloadItem, IBeforeDownloadCallback callback);

        void OnDownloadUpdated(IBrowser browser, DownloadItem downloadItem, IDownloadItemCallback callback);
    }

    public interface IBeforeDownloadCallback : IDisposable
    {
        bool IsDisposed { get; }

        void Continue(string downloadPath, bool showDialog);
    }

    public interface IDownloadItemCallback
    {
    }
}

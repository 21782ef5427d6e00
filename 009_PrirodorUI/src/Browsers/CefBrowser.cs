/*
 * Static helpers for CefSharp browsers. Init starts the CEF runtime with fixed settings and throws
 * if startup fails. UnloadHtml removes the resource handler registered for a URL, then loads that
 * same URL so the browser requests it without that handler.
 */
using System;
using CefSharp;

namespace Prirodor.UI.Browsers
{
    #region Public Classes

    public static class CefBrowser
    {
        #region Public Methods

        public static void UnloadHtml(this IWebBrowser browser, string url)
        {
            IResourceHandlerFactory factory = browser.ResourceHandlerFactory;
            if (factory == null)
                throw new Exception("the handler factory has not been registered");

            // Only DefaultResourceHandlerFactory offers UnregisterHandler, so any other factory
            // type is rejected with an exception.
            DefaultResourceHandlerFactory defaultFactory = factory as DefaultResourceHandlerFactory;
            if (defaultFactory == null)
                throw new Exception("default factory was not used - cannot unregister handler");

            defaultFactory.UnregisterHandler(url);
            // Loading comes after unregistering, so the URL is no longer answered by the removed
            // handler.
            browser.Load(url);
        }

        public static void Init()
        {
            // Cef.Initialize returns false on failure. Dependency checking is skipped and no
            // browser process handler is supplied.
            if (!Cef.Initialize(new CefSettings()
            {
                LogSeverity = LogSeverity.Disable,
                MultiThreadedMessageLoop = true,
                WindowlessRenderingEnabled = true,
                CefCommandLineArgs =
                {
                    { "edge-swipe-min-distance", "100"},
                    {"disable-background-timer-throttling", "100"},
                },
                FocusedNodeChangedEnabled = true,
                IgnoreCertificateErrors = false
            }, performDependencyCheck: false, browserProcessHandler: null))
                throw new Exception("CEF Sharp not initialized.\n");
        }

        #endregion Public Methods
    }

    #endregion Public Classes
}

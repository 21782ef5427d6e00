// Stand-in for the CefSharp browser engine (CefSharp): the engine's start settings.
using System.Collections.Generic;

namespace CefSharp
{
    public class CefSettings
    {
        private readonly Dictionary<string, string> _cefCommandLineArgs = new Dictionary<string, string>();

        public LogSeverity LogSeverity { get; set; }

        public bool MultiThreadedMessageLoop { get; set; }

        public bool WindowlessRenderingEnabled { get; set; }

        public IDictionary<string, string> CefCommandLineArgs
        {
            get { return _cefCommandLineArgs; }
        }

        public bool FocusedNodeChangedEnabled { get; set; }

        public bool IgnoreCertificateErrors { get; set; }
    }

    public enum LogSeverity
    {
        Disable
    }
}

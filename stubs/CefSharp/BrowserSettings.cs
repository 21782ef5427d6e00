// Stand-in for the CefSharp browser engine (CefSharp): the settings of one browser.
namespace CefSharp
{
    public class BrowserSettings
    {
        public CefState WebSecurity { get; set; }

        public CefState FileAccessFromFileUrls { get; set; }

        public CefState UniversalAccessFromFileUrls { get; set; }
    }

    public enum CefState
    {
        Enabled,
        Disabled
    }
}

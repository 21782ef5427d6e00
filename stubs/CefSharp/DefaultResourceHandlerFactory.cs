// Stand-in for the CefSharp browser engine (CefSharp): the factory holding the pages registered
// for given URLs, which a browser shows instead of loading those URLs.
using System.Collections.Generic;

namespace CefSharp
{
    public class DefaultResourceHandlerFactory : IResourceHandlerFactory
    {
        private readonly Dictionary<string, string> _handlers = new Dictionary<string, string>();

        public void RegisterHandler(string url, string html)
        {
            _handlers[url] = html;
        }

        public bool UnregisterHandler(string url)
        {
            return _handlers.Remove(url);
        }
    }
}

// Stand-in for the CefSharp WPF browser control (CefSharp.Wpf): the browser control. No Chromium
// engine is behind it, so it renders no page: it shows the address it was asked to load. Loading
// finishes at once (IsLoading stays false) and raises LoadingStateChanged. HTML given through
// LoadHtml is kept in the DefaultResourceHandlerFactory under its URL, as the engine would serve it.
using System;
using System.Windows;
using System.Windows.Controls;

namespace CefSharp.Wpf
{
    public class ChromiumWebBrowser : ContentControl, IWebBrowser, IDisposable
    {
        public static readonly DependencyProperty AddressProperty =
            DependencyProperty.Register(nameof(Address), typeof(string), typeof(ChromiumWebBrowser),
                new PropertyMetadata(null, (d, e) => ((ChromiumWebBrowser)d).OnAddressChanged()));

        private readonly BrowserSettings _browserSettings = new BrowserSettings();
        private readonly TextBlock _addressText = new TextBlock { Margin = new Thickness(4), TextWrapping = TextWrapping.Wrap };

        public ChromiumWebBrowser()
        {
            ResourceHandlerFactory = new DefaultResourceHandlerFactory();
            Content = _addressText;
        }

        public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;

        public event EventHandler<LoadErrorEventArgs> LoadError;

        public string Address
        {
            get { return (string)GetValue(AddressProperty); }
            set { SetValue(AddressProperty, value); }
        }

        public bool IsLoading
        {
            get { return false; }
        }

        public BrowserSettings BrowserSettings
        {
            get { return _browserSettings; }
        }

        public IResourceHandlerFactory ResourceHandlerFactory { get; set; }

        public IContextMenuHandler MenuHandler { get; set; }

        public IDownloadHandler DownloadHandler { get; set; }

        public IRequestHandler RequestHandler { get; set; }

        public void Load(string url)
        {
            if (Address == url)
                OnAddressChanged();
            else
                Address = url;
        }

        public void LoadHtml(string html, string url)
        {
            var factory = ResourceHandlerFactory as DefaultResourceHandlerFactory;
            if (factory != null)
                factory.RegisterHandler(url, html);
            Load(url);
        }

        public void Reload(bool ignoreCache)
        {
            OnAddressChanged();
        }

        public void Stop()
        {
        }

        public void ShowDevTools()
        {
        }

        public void Dispose()
        {
        }

        private void OnAddressChanged()
        {
            _addressText.Text = Address;
            LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs());
        }
    }
}

/*
 * Keeps an observable list of URLs, each tagged with its source, for display. Add posts each new
 * entry through the app hub at background dispatcher priority, so entries appear asynchronously.
 * Clear runs at once on the caller's thread. Both paths take the same lock around the collection.
 */
using Prirodor.Base.App;
using Prirodor.Base.Net;
using Common;
using System;
using System.Collections.ObjectModel;
using System.Windows.Threading;

namespace Prirodor.Logic.Implementations.Analysis
{
    public sealed class UrlsLog : IUrlsLog
    {
        private readonly IAppHub _appHub;
        private readonly ObservableCollection<UrlLogItem> _log;
        private readonly object _lock;

        public ObservableCollection<UrlLogItem> Log => _log;

        public UrlsLog(IAppHub appHub)
        {
            _log = new ObservableCollection<UrlLogItem>();
            _lock = new object();
            _appHub = appHub ?? throw new ArgumentNullException(nameof(appHub));
        }

        public void Add(Uri uri, UrlLogSource source)
        {
            if (uri == null)
            {
                throw new ArgumentNullException(nameof(uri));
            }
            // A null Uri throws here; otherwise it is turned into its string form and goes through
            // the string overload's checks.
            Add(uri.ToString(), source);
        }

        public void Add(string url, UrlLogSource source)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(url));
            }
            // Null or whitespace URLs are rejected before anything is posted. The entry itself is
            // created inside the posted delegate.
            _appHub.Invoke(() => { lock (_lock) { _log.Add(new UrlLogItem(url, source)); } }, DispatcherPriority.Background);
        }

        public void Clear()
        {
            lock (_lock)
            {
                _log.Clear();
            }
        }
    }
}

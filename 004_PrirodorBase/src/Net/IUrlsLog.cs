/*
 * Keeps URLs tagged with a UrlLogSource in an observable collection, accepting Uri or string
 * input, and can clear it.
 */
using System;
using System.Collections.ObjectModel;

namespace Prirodor.Base.Net {
    public interface IUrlsLog {
        ObservableCollection<UrlLogItem> Log { get; }

        void Add(Uri uri, UrlLogSource source);
        void Add(string url, UrlLogSource source);
        void Clear();
    }
}

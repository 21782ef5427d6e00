/*
 * Keeps an observable list of DNS lookups, each a name and a record type, that other code can bind
 * to. New entries are handed to the app hub at background dispatcher priority, and the addition is
 * made inside that callback. Clear runs on the calling thread. Both paths take the same lock
 * around the collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Threading;

using Prirodor.API;
using Prirodor.API.Domains;

using Prirodor.Base.App;
using Prirodor.Base.Net;

using Common;

namespace Prirodor.Logic.Implementations.Net
{
    public class DnsLog : IDnsLog
    {
        private readonly IAppHub _appHub;

        private readonly ObservableCollection<DnsLogItem> _log;
        private readonly object _logLock;

        public ObservableCollection<DnsLogItem> Log
        {
            get { return _log; }
        }

        public DnsLog(IAppHub appHub)
        {
            _log = new ObservableCollection<DnsLogItem>();
            _logLock = new object();

            _appHub = appHub ?? throw new ArgumentNullException(nameof(appHub));
        }

        public void Add(string name, DnsRecordType recordType)
        {
            // Rejects null, empty and whitespace-only names before anything is queued.
            if (string.IsNullOrWhiteSpace(name))
                throw new ArgumentNullOrWhiteSpaceException(nameof(name));

            _appHub.Invoke(() =>
            {
                lock (_logLock)
                    _log.Add(new DnsLogItem(name, recordType));
            }, DispatcherPriority.Background);
        }

        public void Clear()
        {
            // Takes the same lock as the queued add, so a clear and an add never touch the
            // collection at the same time.
            lock (_logLock)
                _log.Clear();
        }
    }
}

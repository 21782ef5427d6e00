/*
 * Log of name and DnsRecordType entries, kept in an observable collection that Clear resets.
 */
using System.Collections.ObjectModel;
using Prirodor.API.Domains;

namespace Prirodor.Base.Net
{
    public interface IDnsLog
    {
        ObservableCollection<DnsLogItem> Log { get; }

        void Add(string name, DnsRecordType recordType);
        void Clear();
    }
}

using System.Collections.Generic;
using Prirodor.Libraries.Web;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// Looks up a host name or IP address in the DNS lists.
    /// </summary>
    public interface IDnsListLookup
    {
        IEnumerable<DnsListLookupResult> Lookup(DnsListLookupData data, int timeout);
    }
}

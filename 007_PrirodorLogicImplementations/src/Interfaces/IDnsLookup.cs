using System.Net;
using Prirodor.API.Domains;
using Prirodor.Libraries.Web.Dns;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// Asks the DNS for the records of a host name and resolves names and addresses.
    /// </summary>
    public interface IDnsLookup
    {
        DnsRecordGroup Lookup(string hostname, DnsRecordType type);
        DnsRecordGroup[] Lookup(string hostname);
        IPAddress[] ResolveHost(string name);
        IPAddress[] GetHostEntry(string name);
        string ResolvePtr(IPAddress address);
    }
}

// Stand-in for ARSoft.Tools.Net's stub resolver (the DNS library is served only for net6): it asks
// the servers of a DnsClient (DnsClient.Default unless given one), which hands on to DnsClient.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using DnsClient.Protocol;
using IDnsQueryResponse = DnsClient.IDnsQueryResponse;
using QueryType = DnsClient.QueryType;

namespace ARSoft.Tools.Net.Dns
{
    public class DnsStubResolver : IDnsResolver
    {
        private readonly DnsClient dnsClient;

        public DnsStubResolver()
            : this(DnsClient.Default)
        {
        }

        public DnsStubResolver(DnsClient dnsClient)
        {
            this.dnsClient = dnsClient ?? throw new ArgumentNullException(nameof(dnsClient));
        }

        /// <summary>
        /// The IPv6 (AAAA) and IPv4 (A) addresses of the host; empty when it has none.
        /// </summary>
        public List<IPAddress> ResolveHost(string name)
        {
            if (name == null)
                throw new ArgumentNullException(nameof(name));
            if (name.EndsWith(".", StringComparison.Ordinal))
                throw new ArgumentException("DomainName must not have a trailing dot.");

            var domainName = DomainName.Parse(name).ToString();
            var result = new List<IPAddress>();
            result.AddRange(Answers(dnsClient.Query(domainName, QueryType.AAAA)).OfType<AaaaRecord>().Select(i => i.Address));
            result.AddRange(Answers(dnsClient.Query(domainName, QueryType.A)).OfType<ARecord>().Select(i => i.Address));
            return result;
        }

        /// <summary>
        /// The name the address points to; null when it has none.
        /// </summary>
        public DomainName ResolvePtr(IPAddress address)
        {
            if (address == null)
                throw new ArgumentNullException(nameof(address));

            var ptr = Answers(dnsClient.ResolveReverse(address)).OfType<PtrRecord>().FirstOrDefault();
            return ptr == null ? null : DomainName.Parse(ptr.PtrDomainName.Value);
        }

        private static IEnumerable<DnsResourceRecord> Answers(IDnsQueryResponse response)
        {
            return response == null ? Enumerable.Empty<DnsResourceRecord>() : response.Answers;
        }
    }
}

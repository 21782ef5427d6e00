// Stand-in for ARSoft.Tools.Net's DNS client (the DNS library is served only for net6): each query
// is handed on to DnsClient's LookupClient. Default asks the system's resolvers; set it to a client
// made with other servers (and port) to ask those instead, for example a responder on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using DnsResponseException = DnsClient.DnsResponseException;
using IDnsQueryResponse = DnsClient.IDnsQueryResponse;
using LookupClient = DnsClient.LookupClient;
using LookupClientOptions = DnsClient.LookupClientOptions;
using QueryClass = DnsClient.QueryClass;
using QueryType = DnsClient.QueryType;

namespace ARSoft.Tools.Net.Dns
{
    public class DnsClient
    {
        private readonly LookupClient lookupClient;

        private static DnsClient defaultClient;

        /// <summary>
        /// The client that new DnsStubResolvers use; made on first read with the system's resolvers
        /// unless one was set before.
        /// </summary>
        public static DnsClient Default
        {
            get { return defaultClient ?? (defaultClient = new DnsClient(new LookupClientOptions { UseCache = false })); }
            set { defaultClient = value; }
        }

        public DnsClient(IPAddress dnsServer, int queryTimeout, int port = 53)
            : this(new[] { dnsServer }, queryTimeout, port)
        {
        }

        public DnsClient(IEnumerable<IPAddress> dnsServers, int queryTimeout, int port = 53)
            : this(new LookupClientOptions(dnsServers.Select(i => new IPEndPoint(i, port)).ToArray())
            {
                UseCache = false,
                Timeout = TimeSpan.FromMilliseconds(queryTimeout)
            })
        {
        }

        private DnsClient(LookupClientOptions options)
        {
            lookupClient = new LookupClient(options);
        }

        /// <summary>
        /// Asks for the records of the name; null when no server answered.
        /// </summary>
        public DnsMessage Resolve(DomainName name, RecordType recordType = RecordType.A, RecordClass recordClass = RecordClass.INet)
        {
            if (name == null)
                throw new ArgumentNullException(nameof(name));

            var response = Query(() => lookupClient.Query(name.ToString(), (QueryType) recordType, (QueryClass) recordClass));
            return response == null ? null : new DnsMessage(response.Answers.Select(i => new DnsRecordBase(i)).ToList());
        }

        /// <summary>
        /// Asks for the name that the address points to (PTR); null when no server answered.
        /// </summary>
        internal IDnsQueryResponse ResolveReverse(IPAddress address)
        {
            return Query(() => lookupClient.QueryReverse(address));
        }

        internal IDnsQueryResponse Query(string name, QueryType type)
        {
            return Query(() => lookupClient.Query(name, type));
        }

        private static IDnsQueryResponse Query(Func<IDnsQueryResponse> query)
        {
            try
            {
                return query();
            }
            catch (DnsResponseException)
            {
                // No answer (timeout, refused connection): no message, as the callers expect.
                return null;
            }
        }
    }
}

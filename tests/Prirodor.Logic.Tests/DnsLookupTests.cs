using System;
using System.Linq;
using System.Net;
using ARSoft.Tools.Net.Dns;
using Common;
using Prirodor.API.Domains;
using Prirodor.Logic.Implementations.Domains;
using Xunit;

namespace Prirodor.Logic.Tests
{
    /// <summary>
    /// DnsLookup (IDnsLookup ← DnsLookup(IDnsLog)) asking a DNS server on 127.0.0.1: the ARSoft
    /// client that the lookup uses is pointed at it through DnsClient.Default.
    /// </summary>
    public class DnsLookupTests : IDisposable
    {
        private readonly LocalDnsServer _server = new LocalDnsServer()
            .A("example.test", "192.0.2.10")
            .Mx("example.test", 10, "mail.example.test")
            .Txt("example.test", "v=spf1 -all");

        private readonly DnsLogDouble _log = new DnsLogDouble();
        private readonly DnsLookup _lookup;

        public DnsLookupTests()
        {
            DnsClient.Default = new DnsClient(IPAddress.Loopback, 10000, _server.Port);
            _lookup = new DnsLookup(_log);
        }

        [Fact]
        public void Lookup_ReadsARecordsMxAndTxtRecordsAndLogsEachQuery()
        {
            var a = _lookup.Lookup("example.test", DnsRecordType.A);
            Assert.Equal("192.0.2.10", a.Records.Single().Result);
            Assert.Equal(TimeSpan.FromSeconds(3600), a.Records.Single().Ttl);
            Assert.Equal("10 mail.example.test.", _lookup.Lookup("example.test", DnsRecordType.Mx).Records.Single().Result);
            Assert.Equal("\"v=spf1 -all\"", _lookup.Lookup("example.test", DnsRecordType.Txt).Records.Single().Result);
            Assert.Empty(_lookup.Lookup("missing.example.test", DnsRecordType.A).Records);

            // All types at once: one group per type, ordered by the type's name.
            var groups = _lookup.Lookup("example.test");
            Assert.Equal(new[] { "A", "Mx", "Txt" }, groups.Select(i => i.Type.ToString()));

            Assert.Equal(new[] { "A example.test", "Mx example.test", "Txt example.test", "A missing.example.test", "Any example.test" }, _log.Added);
        }

        [Fact]
        public void Lookup_RejectsBadInputBeforeAskingTheServer()
        {
            Assert.Throws<ArgumentNullOrWhiteSpaceException>(() => _lookup.Lookup(" ", DnsRecordType.A));
            Assert.Throws<ArgumentNotValidException>(() => _lookup.Lookup("bad..name", DnsRecordType.A));
            Assert.Throws<ArgumentOutOfRangeException>(() => _lookup.Lookup("example.test", DnsRecordType.Any));
            Assert.Empty(_log.Added);
        }

        public void Dispose()
        {
            DnsClient.Default = null;
            _server.Dispose();
        }
    }
}

using System;
using System.Linq;
using Common;
using Prirodor.API.Domains;
using Prirodor.Logic.Implementations.Domains.Whois;
using Xunit;

namespace Prirodor.Logic.Tests
{
    /// <summary>
    /// WhoisLookup (IWhoisLookup ← WhoisLookup(IDomainHelper)) asking a whois server on 127.0.0.1:
    /// WhoisHelper.IanaServer and WhoisHelper.Port are pointed at it, and its IANA-style answer for
    /// the TLD names it as the registry's server, whose answer refers the query to it again.
    /// </summary>
    public class WhoisLookupTests : IDisposable
    {
        private const string IanaAnswer = "% IANA WHOIS server\n\ndomain:       COM\norganisation: Example Registry\nwhois:        127.0.0.1\n";
        private const string Referral = "Domain Name: EXAMPLE.COM\nThe record is held in another whois server:\nwhois: 127.0.0.1\n";
        private const string DomainRecord = "Domain Name: EXAMPLE.COM\nRegistrar: Example Registrar\n";
        private int _domainQueries;

        private readonly LocalWhoisServer _server;

        private readonly WhoisLookup _lookup = new WhoisLookup(DomainTests.Helper);

        public WhoisLookupTests()
        {
            // The registry's server answers with a referral first, the referred server with the record.
            _server = new LocalWhoisServer(query =>
                query == "com" ? IanaAnswer : query == "example.com" ? (_domainQueries++ == 0 ? Referral : DomainRecord) : "");
            WhoisHelper.IanaServer = "127.0.0.1";
            WhoisHelper.Port = _server.Port;
        }

        [Fact]
        public void Lookup_AsksIanaForTheTldThenTheRegistryThenTheReferredServer()
        {
            var record = _lookup.Lookup("www.example.com");

            Assert.Equal(("example.com", WhoisQueryType.Domain, "com"), (record.Query, record.QueryType, record.Tld));
            Assert.Equal(new[] { "127.0.0.1 com", "127.0.0.1 example.com", "127.0.0.1 example.com" }, record.Requests.Select(i => i.Url + " " + i.Command));
            Assert.Equal(DomainRecord.Replace("\n", Environment.NewLine), record.LastRequest.Response);
        }

        [Fact]
        public void Lookup_RejectsBadInputAndStopsWhenIanaNamesNoServer()
        {
            Assert.Throws<ArgumentNullOrWhiteSpaceException>(() => _lookup.Lookup(" "));
            Assert.Throws<ArgumentNotValidException>(() => _lookup.Lookup("bad..name"));
            Assert.Empty(_server.Queries);

            // No whois server for the TLD: the record holds only the unanswered IANA request.
            var record = _lookup.Lookup("example.org");
            Assert.Equal(new[] { "org" }, record.Requests.Select(i => i.Command));
            Assert.True(record.LastRequest.NoResponse);
        }

        public void Dispose()
        {
            WhoisHelper.IanaServer = "whois.iana.org";
            WhoisHelper.Port = 43;
            _server.Dispose();
        }
    }
}

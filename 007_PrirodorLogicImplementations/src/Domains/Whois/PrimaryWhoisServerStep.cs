/*
 * Finds the whois server for a record's query, asks it, and logs every request on the record. For
 * IP queries the server comes from WhoisHelper.FindWhoisServer. For other queries the IANA server
 * is first asked about the record's Tld, and the server is taken from its refer: or whois: line.
 * If that server's answer mentions registration information, the same server is asked again with
 * the query prefixed by "domain ". Process stores the record in a field that the private steps
 * read, so they only run after it is set.
 */
using System;
using Prirodor.API.Domains;
using Prirodor.Libraries.Web.Whois;
using System.Text.RegularExpressions;


namespace Prirodor.Logic.Implementations.Domains.Whois
{
    internal sealed class PrimaryWhoisServerStep : IWhoisStep
    {
        /// <summary>
        /// Captures the server named on the 'refer:' or 'whois:' line of IANA's answer.
        /// </summary>
        private static readonly Regex WhoisServerRegex = new Regex(@"^(?:refer|whois):[ \t]*(\S+)", RegexOptions.Compiled | RegexOptions.Multiline);
        private WhoisRecord _record;

        public void Process(WhoisRecord record)
        {
            _record = record ?? throw new ArgumentNullException(nameof(record));
            var whoisServer = GetWhoisServer();
            // Without a server the step ends, and the record then holds at most the IANA request.
            if (string.IsNullOrEmpty(whoisServer))
                return;
            QueryWhoisServer(whoisServer);
            QueryRegistrationInformation();
            UpdateRegistrationStatus();
        }

        private string GetWhoisServer()
        {
            string whoisServer;
            if (_record.QueryType == WhoisQueryType.IpAddress)
            {
                whoisServer = WhoisHelper.FindWhoisServer(_record.GetIpAddress());
            }
            else
            {
                whoisServer = QueryIanaWhoisServer();
            }
            return whoisServer;
        }

        private string QueryIanaWhoisServer()
        {
            var request = new WhoisRequest(WhoisHelper.IanaServer, _record.Tld);
            WhoisHelper.ReadTcp(request);
            _record.AddRequest(request);
            if (request.NoResponse)
                return null;
            // Multiline mode lets ^ match at any line start, and the first such line in the answer
            // wins.
            var match = WhoisServerRegex.Match(request.Response);
            if (!match.Success)
                return null;
            return match.Groups[1].Value;
        }

        private void QueryWhoisServer(string whoisServer)
        {
            var request = new WhoisRequest(whoisServer, _record.Query);
            WhoisHelper.ReadTcp(request);
            _record.AddRequest(request);
        }

        private void QueryRegistrationInformation()
        {
            var lastRequest = _record.LastRequest;
            // LastRequest is the request QueryWhoisServer has just added; for example.com the
            // follow-up query is "domain example.com".
            if (lastRequest.Response.Contains("Registration information"))
            {
                var request = new WhoisRequest(lastRequest.Url, "domain " + _record.Query);
                WhoisHelper.ReadTcp(request);
                _record.AddRequest(request);
            }
        }

        private void UpdateRegistrationStatus()
        {
        }
    }
}

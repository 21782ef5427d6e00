/*
 * Follows a referral in the latest response on the record. When that response contains "in another
 * whois server:", the named server is queried with the record's original query, and the request is
 * appended to the record.
 */
using System;
using System.Text.RegularExpressions;
using Prirodor.Libraries.Web.Whois;

namespace Prirodor.Logic.Implementations.Domains.Whois
{
    internal sealed class SecondaryWhoisServerStep :
        IWhoisStep
    {
        private WhoisRecord _record;
        private static readonly Regex WhoisServerRegex = new Regex(@"^\w+:\s*(\S+)\s*$", RegexOptions.Compiled | RegexOptions.Multiline);


        public void Process(WhoisRecord record)
        {
            _record = record ?? throw new ArgumentNullException(nameof(record));
            if (TryGetReferralServer(out string whoisServer))
            {
                var request = new WhoisRequest(whoisServer, _record.Query);
                WhoisHelper.ReadTcp(request);
                _record.AddRequest(request);
            }
        }

        private bool TryGetReferralServer(out string whoisServer)
        {
            var lastResponse = _record.LastRequest.Response;
            if (lastResponse.Contains("in another whois server:"))
            {
                // Multiline mode takes the first line of the whole response shaped like a word, a
                // colon and one token, which need not be the line holding the referral phrase.
                var match = WhoisServerRegex.Match(lastResponse);
                if (match.Success)
                {
                    whoisServer = match.Groups[1].Value;
                    return true;
                }
            }
            whoisServer = null;
            return false;
        }
    }
}

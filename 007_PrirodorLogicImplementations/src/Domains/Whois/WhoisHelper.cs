using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using Prirodor.Libraries.Web.Whois;

namespace Prirodor.Logic.Implementations.Domains.Whois
{
    internal static class WhoisHelper
    {
        /// <summary>
        /// Ranges are checked in insertion order and the first one containing the address wins, so
        /// more specific ranges must come before wider ones.
        /// </summary>
        private static readonly Dictionary<IPAddressRange, string> KnownWhoisServers = new Dictionary<IPAddressRange, string>
        {
            { new IPAddressRange("wgs84.co.uk"), "whois.arin.net" },
            { new IPAddressRange("lacnic.lat"), "whois.lacnic.net" },
            { new IPAddressRange("whois.lacnic.net"), "whois.arin.net" },
            { new IPAddressRange("6to4.co"), "whois.nic.mil" },
            { new IPAddressRange("58.cl"), "whois.nic.mil" },
            { new IPAddressRange("agency.pa"), "whois.lacnic.net" },
            { new IPAddressRange("bg.mil"), "whois.nic.mil" },
            { new IPAddressRange("br.gov"), "whois.nic.mil" },
            { new IPAddressRange("lacnic.net"), "whois.arin.net" },
            { new IPAddressRange("my-profile-is.online"), "whois.arin.net" },
            { new IPAddressRange("7.p.f.ip6.arpa"), "whois.arin.net" },
            { new IPAddressRange("7.c.f.ip6.arpa"), "whois.arin.net" },
            { new IPAddressRange("7.c.f.ip6.arpa"), "whois.lacnic.net" },
            { new IPAddressRange("7.c.f.ip6.arpa"), "whois.lacnic.net" },
            { new IPAddressRange("7.c.f.ip6.arpa"), "whois.lacnic.net" },
            { new IPAddressRange("7.c.f.ip6.arpa"), "whois.arin.net" },
            { new IPAddressRange("7.c.f.ip6.arpa"), "whois.afrinic.net" }
        };

        /// <summary>
        /// Connects on port 43 and records the elapsed time, including connection setup, into
        /// QueryTime.
        /// </summary>
        public static void ReadTcp(WhoisRequest request)
        {
            Stopwatch sw = Stopwatch.StartNew();

            using (TcpReader tcpReader = new TcpReader(System.Text.Encoding.UTF8))
            {
                // The call happens inside the using block so the connection is closed even when
                // Read throws, though QueryTime is then never set.
                request.Response = tcpReader.Read(request.Url, 43, request.Command);
                sw.Stop();
                request.QueryTime = sw.Elapsed;
            }
        }

        /// <summary>
        /// Returns null when no range contains the address, because FirstOrDefault yields a default
        /// pair.
        /// </summary>
        public static string FindWhoisServer(IPAddress ipAddress) => KnownWhoisServers.FirstOrDefault(px => px.Key.Contains(ipAddress)).Value;
    }
}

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
            // Address blocks that IANA lists as delegated to each registry (IPv4 /8s and IPv6
            // prefixes).
            { new IPAddressRange("23.0.0.0/8"), "whois.arin.net" },
            { new IPAddressRange("200.0.0.0/8"), "whois.lacnic.net" },
            { new IPAddressRange("24.0.0.0/8"), "whois.arin.net" },
            { new IPAddressRange("11.0.0.0/8"), "whois.nic.mil" },
            { new IPAddressRange("21.0.0.0/8"), "whois.nic.mil" },
            { new IPAddressRange("201.0.0.0/8"), "whois.lacnic.net" },
            { new IPAddressRange("22.0.0.0/8"), "whois.nic.mil" },
            { new IPAddressRange("26.0.0.0/8"), "whois.nic.mil" },
            { new IPAddressRange("63.0.0.0/8"), "whois.arin.net" },
            { new IPAddressRange("64.0.0.0/8"), "whois.arin.net" },
            { new IPAddressRange("2600::/12"), "whois.arin.net" },
            { new IPAddressRange("2610::/23"), "whois.arin.net" },
            { new IPAddressRange("2800::/12"), "whois.lacnic.net" },
            { new IPAddressRange("2001:1200::/23"), "whois.lacnic.net" },
            { new IPAddressRange("2620::/23"), "whois.arin.net" },
            { new IPAddressRange("2c00::/12"), "whois.afrinic.net" }
        };

        /// <summary>
        /// The server asked first for a domain's whois server, and the port every whois server is
        /// asked on. A run or a test may point them at a server on this machine.
        /// </summary>
        internal static string IanaServer = "whois.iana.org";
        internal static int Port = 43;

        /// <summary>
        /// Connects on the whois port and records the elapsed time, including connection setup, into
        /// QueryTime.
        /// </summary>
        public static void ReadTcp(WhoisRequest request)
        {
            Stopwatch sw = Stopwatch.StartNew();

            using (TcpReader tcpReader = new TcpReader(System.Text.Encoding.UTF8))
            {
                // The call happens inside the using block so the connection is closed even when
                // Read throws, though QueryTime is then never set.
                request.Response = tcpReader.Read(request.Url, Port, request.Command);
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

/*
 * Checks hostnames and IPv4 addresses against configured DNS-based lists by putting the input, or
 * the reversed address, in front of each list's hostname and resolving the result. The public
 * Lookup overloads validate their arguments and pass to the private Lookup. That method either
 * queries the list's server through LookupServer or, when the list carries return-code entries,
 * resolves once and matches the returned addresses against each entry. LookupIP gives a
 * three-state outcome: true means listed, false means not found and null means error. Every
 * resolution runs on a task bounded by the caller's timeout, and each outcome becomes a
 * DnsListLookupResult holding a cloned list, the query, the input, timing and any error or TXT
 * data.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using ARSoft.Tools.Net;
using Prirodor.API.Domains;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Settings;
using Prirodor.Libraries.Web;
using Prirodor.Libraries.Web.Dns;
using Prirodor.Logic.Implementations.Domains.Whois;
using Common;
using Common.Res;

namespace Prirodor.Logic.Implementations.Domains
{
    public class DnsListLookup : IDnsListLookup
    {
        private readonly IDnsLookup dnsLookup;
        /// <summary>
        /// Source of list definitions; its Items are read afresh for each input type when the
        /// combined Lookup is enumerated.
        /// </summary>
        private readonly IDnsListManager dnsListManager;

        /// <summary>
        /// Both dependencies are required, and a null one throws at construction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DnsListLookup(IDnsLookup dnsLookup, IDnsListManager dnsListManager)
        {
            this.dnsLookup = dnsLookup ?? throw new ArgumentNullException(nameof(dnsLookup));
            this.dnsListManager = dnsListManager ?? throw new ArgumentNullException(nameof(dnsListManager));
        }
  
        /// <summary>
        /// Because this is an iterator, the null and IsValid checks run only when enumeration
        /// begins, not at the call. Results stream out hostnames first, each against every
        /// hostname-capable list, then IPv4 addresses against every IPv4-capable list. A list
        /// flagged for both input types is used in both passes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<DnsListLookupResult> Lookup(DnsListLookupData data, int timeout)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            if (!data.IsValid())
            {
                throw new ArgumentNotValidException(nameof(data));
            }

            var definitions = this.dnsListManager.Items.Where(i => i.List.InputType.Value.HasFlag(DnsListInputType.Hostname)).ToArray();
            foreach (var hostname in data.Hostnames)
            {
                foreach (var definition in definitions)
                {
                    foreach (var entry in this.Lookup(definition, hostname, timeout))
                    {
                        yield return entry;
                    }
                }
            }

            // Items is read again only after all hostname results have been consumed, so this pass
            // sees whatever the manager holds at that point.
            definitions = this.dnsListManager.Items.Where(i => i.List.InputType.Value.HasFlag(DnsListInputType.IPv4)).ToArray();
            foreach (var ipAddress in data.IPv4Addresses)
            {
                foreach (var definition in definitions)
                {
                    foreach (var entry in this.Lookup(definition, ipAddress, timeout))
                    {
                        yield return entry;
                    }
                }
            }
        }

        /// <summary>
        /// Validates the definition and the hostname, then uses the hostname both as the query
        /// prefix and as the reported input.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DnsListLookupResult[] Lookup(DnsListDefinition definition, string hostname, int timeout)
        {
            if (definition == null)
            {
                throw new ArgumentNullException(nameof(definition));
            }

            definition.ThrowOnErrors(nameof(definition));
            if (!NetHelper.IsHostname(hostname))
            {
                throw new ArgumentNotValidException(nameof(hostname));
            }

            return this.Lookup(definition.List, hostname, timeout, DnsListInputType.Hostname, hostname);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DnsListLookupResult[] Lookup(DnsListDefinition definition, IPAddress ipAddress, int timeout)
        {
            if (definition == null)
            {
                throw new ArgumentNullException(nameof(definition));
            }

            definition.ThrowOnErrors(nameof(definition));
            if (ipAddress == null)
            {
                throw new ArgumentNullException(nameof(ipAddress));
            }

            // The reversed address, not the original, goes in front of the list's hostname, while
            // the original text is kept as the reported Input.
            var ipAddressReverse = ipAddress.Reverse();
            return this.Lookup(definition.List, ipAddressReverse.ToString(), timeout, DnsListInputType.IPv4, ipAddress.ToString());
        }

        /// <summary>
        /// True if any resolved address matches the entry; an empty array gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ReturnCodeMatchesIpAddresses(DnsList list, IPAddress[] addresses)
        {
            return addresses.Any(i => ReturnCodeMatchesIpAddress(list, i));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ReturnCodeMatchesIpAddress(DnsList list, IPAddress address)
        {
            if (!list.IsReturnCodeRange)
            {
                return string.Equals(address.ToString(), list.ReturnCode, StringComparison.Ordinal);
            }

            var range = new IPAddressRange(string.Join("-", list.ReturnCodeRangeStart, list.ReturnCodeRangeEnd));
            return range.Contains(address);
        }

        /// <summary>
        /// Entries of the parent list whose ReturnCode text equals the given entry's; the entry
        /// itself is counted, so a unique code yields a length of 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DnsList[] GetReturnCodes(DnsList list, DnsList code)
        {
            return list.ReturnCodes.Where(i => string.Equals(i.ReturnCode, code.ReturnCode, StringComparison.Ordinal)).ToArray();
        }

        /// <summary>
        /// A list without return-code entries yields exactly one result from LookupServer. A list
        /// with entries is resolved once under its own hostname and yields exactly one result per
        /// entry in every branch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DnsListLookupResult[] Lookup(DnsList list, string query, int timeout, DnsListInputType type, string input)
        {
            var result = new List<DnsListLookupResult>();
            if (list.ReturnCodes.Count == 0)
            {
                result.Add(this.LookupServer(list, query, timeout, type, input));
            }
            else
            {
                // The prefix without the list hostname is kept for duplicate-code entries that
                // carry their own hostname.
                var baseQuery = query;
                query = string.Join(".", query, list.Hostname);
                IPAddress[] ipAddresses = null;
                var time = TimeSpan.Zero;
                string error = null;
                // Task.Wait takes the timeout in milliseconds, and -1 waits without limit.
                var cancellationTokenSource = new CancellationTokenSource();
                var cancellationToken = cancellationTokenSource.Token;
                var task = Task.Factory.StartNew(() => this.LookupIP(query, out ipAddresses, out time, out error), cancellationToken);
                // If LookupIP throws anything other than SocketException, the task faults and Wait
                // rethrows it wrapped in an AggregateException.
                if (!task.Wait(timeout, cancellationToken))
                {
                    // Every entry is reported with IsListed null and the timeout text; time comes
                    // from the closure and is normally still zero, since the task has not
                    // finished.
                    result.AddRange(this.GetResultsForReturnCodeLists(list, null, CommonResources.DnsListLookup_Text_Timeout, time, query, type, input));
                }
                else
                {
                    var lookupResult = task.Result;
                    if (!lookupResult.HasValue || !lookupResult.Value) // lookup error or not listed
                    {
                        // Both false (name not found) and null (error, with its message) are
                        // copied unchanged to every entry.
                        result.AddRange(this.GetResultsForReturnCodeLists(list, lookupResult, error, time, query, type, input));
                    }
                    else
                    {
                        // TXT records are fetched once and given to every single-match entry
                        // without checking AllowsTxtRecord, unlike LookupServer.
                        var txtRecords = this.GetTxtRecords(query);
                        foreach (var code in list.ReturnCodes)
                        {
                            if (ReturnCodeMatchesIpAddresses(code, ipAddresses))
                            {
                                var returnCodeCount = GetReturnCodes(list, code).Length;
                                // When several entries share the same return code text, an address
                                // match alone can't tell them apart. Each such entry is queried
                                // again through LookupServer under its own hostname, or the
                                // list's when it has none, with its own timeout.
                                if (returnCodeCount > 1)
                                {
                                    // LookupServer appends the entry's hostname again, so an entry
                                    // without one gets the full query plus a trailing dot, e.g.
                                    // "4.3.2.1.bl.example" becomes "4.3.2.1.bl.example.".
                                    result.Add(this.LookupServer(code, string.IsNullOrEmpty(code.Hostname) ? query : baseQuery, timeout, type, input));
                                }
                                else
                                {
                                    result.Add(new DnsListLookupResult { List = code.CloneForResult(), IsListed = true, QueryTime = time, TxtRecordData = txtRecords, Query = query, QueryType = type, Input = input });
                                }
                            }
                            else
                            {
                                // Entries whose code matches none of the returned addresses are
                                // reported as not listed, with no TXT data.
                                result.Add(new DnsListLookupResult { List = code.CloneForResult(), IsListed = false, QueryTime = time, Query = query, QueryType = type, Input = input });
                            }
                        }
                    }
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Builds one result per return-code entry, all sharing the same status, error, time and
        /// query; used when the single resolution leaves no addresses to match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DnsListLookupResult[] GetResultsForReturnCodeLists(DnsList list, bool? isListed, string error, TimeSpan time, string query, DnsListInputType type, string input)
        {
            var result = new List<DnsListLookupResult>();
            foreach (var returnCodeList in list.ReturnCodes)
            {
                result.Add(new DnsListLookupResult { List = returnCodeList.CloneForResult(), IsListed = isListed, Error = error, QueryTime = time, Query = query, QueryType = type, Input = input });
            }

            return result.ToArray();
        }

        /// <summary>
        /// Queries one list or entry under its own hostname and fills a single result from inside
        /// the task. TXT data is fetched only when the name resolved and AllowsTxtRecord is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DnsListLookupResult LookupServer(DnsList list, string query, int timeout, DnsListInputType type, string input)
        {
            query = string.Join(".", query, list.Hostname);
            var result = new DnsListLookupResult();
            result.List = list.CloneForResult();
            result.Query = query;
            result.QueryType = type;
            result.Input = input;
            var cancellationTokenSource = new CancellationTokenSource();
            var cancellationToken = cancellationTokenSource.Token;
            var task = Task.Factory.StartNew(() =>
            {
                IPAddress[] ipAddresses;
                System.TimeSpan time;
                string error;
                result.IsListed = this.LookupIP(query, out ipAddresses, out time, out error);
                result.QueryTime = time;
                result.Error = error;
                if (result.IsListed.HasValue && result.IsListed.Value)
                {
                    if (list.AllowsTxtRecord.HasValue && list.AllowsTxtRecord.Value)
                    {
                        result.TxtRecordData = this.GetTxtRecords(query);
                    }
                }
            }, cancellationToken);

            if (!task.Wait(timeout, cancellationToken))
            {
                // After a timed-out wait the timeout text is set only if no listing status has
                // been recorded yet; the result is returned in either case.
                if (result.IsListed == null)
                {
                    result.Error = CommonResources.DnsListLookup_Text_Timeout;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true when at least one address came back, false when the name does not exist
        /// (HostNotFound), and null with the exception message for other socket errors. The time is
        /// measured on both the success and the SocketException paths; other exceptions propagate
        /// without a value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool? LookupIP(string hostname, out IPAddress[] ipAddresses, out TimeSpan time, out string error)
        {
            error = null;
            ipAddresses = null;
            var stopwatch = Stopwatch.StartNew();

            try
            {
                ipAddresses = this.dnsLookup.GetHostEntry(hostname);
                stopwatch.Stop();
                time = stopwatch.Elapsed;
                return ipAddresses.Length > 0;
            }
            catch (SocketException e)
            {
                stopwatch.Stop();
                time = stopwatch.Elapsed;
                if (e.SocketErrorCode == SocketError.HostNotFound)
                {
                    return false;
                }

                error = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Resolves TXT records under the same query and strips surrounding quotation marks from
        /// each record's Result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string[] GetTxtRecords(string query)
        {
            return this.dnsLookup.Lookup(query, DnsRecordType.Txt).Records.Select(i => i.Result).Select(i => i.RemoveSurroundingQuotations()).ToArray();
        }
    }
}

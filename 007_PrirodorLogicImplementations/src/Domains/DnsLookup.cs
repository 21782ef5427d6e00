/*
 * Runs DNS queries for hostnames, reverse lookups and host address resolution, and adds each
 * request to the injected DNS log before any query is sent. The typed and any-type lookups
 * validate the hostname, time the query, and map the ARSoft.Tools.Net answer records into the
 * API's DnsRecord and DnsRecordGroup shapes. Address and pointer resolution go through the stub
 * resolver built in the constructor, while GetHostEntry uses the platform's System.Net.Dns. Record
 * types and classes are mapped by plain enum casts, which keep the numeric value, so a mapping is
 * right only where both enums use the same numbers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using Prirodor.API;
using Prirodor.API.Domains;
using Prirodor.Base.App;
using Prirodor.Base.Net;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Web.Dns;
using ARSoft.Tools.Net;
using ARSoft.Tools.Net.Dns;
using Common;

namespace Prirodor.Logic.Implementations.Domains
{
    public class DnsLookup : IDnsLookup
    {
        private readonly IDnsResolver _resolver;
        private readonly IDnsLog _dnsLog;

        public DnsLookup(IDnsLog dnsLog)
        {
            // ResolveHost and ResolvePtr use this stub resolver, while both Lookup overloads query
            // through DnsClient.Default instead.
            _resolver = new DnsStubResolver();

            _dnsLog = dnsLog ?? throw new ArgumentNullException(nameof(dnsLog));
        }

        public DnsRecordGroup Lookup(string hostname, DnsRecordType type)
        {
            if (string.IsNullOrWhiteSpace(hostname))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(hostname));
            }

            if (!isValidHostname(hostname))
            {
                throw new ArgumentNotValidException(nameof(hostname));
            }

            // Any is refused here because the overload without a type performs that query and
            // returns the answers split into one group per type.
            if (type == DnsRecordType.Any)
            {
                throw new ArgumentOutOfRangeException($"{nameof(type)} cannot be: {type}.");
            }

            // The entry is logged before the query runs, so a query that throws is still recorded.
            _dnsLog.Add(hostname, type);

            var sw = Stopwatch.StartNew();
            // The measured time covers parsing the name and the Resolve call, but not converting
            // the records.
            var message = DnsClient.Default.Resolve(DomainName.Parse(hostname), convert(type));
            sw.Stop();

            return new DnsRecordGroup
            {
                Hostname = hostname,
                Type = type,
                QueryTime = sw.Elapsed,
                Records = convert(message, hostname)
            };
        }

        public DnsRecordGroup[] Lookup(string hostname)
        {
            if (string.IsNullOrWhiteSpace(hostname))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(hostname));
            }

            if (!isValidHostname(hostname))
            {
                throw new ArgumentNotValidException(nameof(hostname));
            }

            _dnsLog.Add(hostname, DnsRecordType.Any);

            var sw = Stopwatch.StartNew();
            var message = DnsClient.Default.Resolve(DomainName.Parse(hostname), RecordType.Any);
            sw.Stop();

            return convert(message, hostname, sw.Elapsed);
        }

        public IPAddress[] ResolveHost(string name)
        {
            // One call is logged as two entries, AAAA first and then A. Unlike Lookup, the name is
            // not validated here.
            _dnsLog.Add(name, DnsRecordType.Aaaa);
            _dnsLog.Add(name, DnsRecordType.A);

            try
            {
                return _resolver.ResolveHost(name).ToArray();
            }
            catch (Exception ex)
            {
                // Only an exact ArgumentException with this precise message becomes a
                // UserException; subclasses and any other message are rethrown unchanged by the
                // bare throw, which keeps the stack trace.
                if (ex.GetType() == typeof(ArgumentException) &&
                    ex.Message == "DomainName must not have a trailing dot.")
                {
                    throw new UserException(ex.Message, ex);
                }

                throw;
            }
        }

        public IPAddress[] GetHostEntry(string name)
        {
            _dnsLog.Add(name, DnsRecordType.A);

            // This goes through the platform resolver, not the stub resolver, and returns its
            // whole address list, though only an A entry is logged.
            return Dns.GetHostEntry(name).AddressList;
        }

        public string ResolvePtr(IPAddress address)
        {
            _dnsLog.Add(address.ToString(), DnsRecordType.Ptr);

            try
            {
                var result = _resolver.ResolvePtr(address)?.ToString();

                // A single trailing root dot is removed, so "host.example.com." becomes
                // "host.example.com"; a null pointer result passes through as null.
                if (result != null && result.EndsWith("."))
                {
                    result = result.Substring(0, result.Length - 1);
                }

                return result;
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(ArgumentException) &&
                    ex.Message == "DomainName must not have a trailing dot.")
                {
                    throw new UserException(ex.Message, ex);
                }

                throw;
            }
        }

        private static bool isValidHostname(string hostname)
        {
            if (string.IsNullOrWhiteSpace(hostname))
            {
                return false;
            }

            // The parsed name is discarded; only whether parsing succeeds matters.
            return DomainName.TryParse(hostname, out var _);
        }

        private static RecordType convert(DnsRecordType type)
        {
            return (RecordType) type;
        }

        private static DnsRecordType convert(RecordType type)
        {
            return (DnsRecordType) type;
        }

        private static DnsRecordClass convert(RecordClass type)
        {
            return (DnsRecordClass) type;
        }

        private static DnsRecord[] convert(DnsMessage message, string hostname)
        {
            // A null message yields an empty array instead of throwing.
            if (message == null)
            {
                return new DnsRecord[0];
            }

            // Only the answer section is converted; authority and additional records are ignored.
            var records = new DnsRecord[message.AnswerRecords.Count];

            for (var i = 0; i < records.Length; i++)
            {
                records[i] = convert(message.AnswerRecords[i], hostname);
            }

            return records;
        }

        private static DnsRecordGroup[] convert(DnsMessage message, string hostname, TimeSpan queryTime)
        {
            if (message == null)
            {
                return new DnsRecordGroup[0];
            }

            var groups = new List<DnsRecordGroup>();

            DnsRecordGroup group = null;

            // Records are grouped by type while keeping their order within each group. For answers
            // A, A, MX, A, the first A creates a group, the second is appended through the outer
            // else, MX creates a new group, and the last A finds the existing A group through
            // SingleOrDefault. Every append copies the group's array through Concat.
            foreach (var record in message.AnswerRecords)
            {
                var type = convert(record.RecordType);

                if (group == null || type != group.Type)
                {
                    group = groups.SingleOrDefault(i => i.Type == type);

                    if (group == null)
                    {
                        group = new DnsRecordGroup
                        {
                            Hostname = hostname,
                            Type = type,
                            QueryTime = queryTime,
                            Records = new[] {convert(record, hostname)}
                        };

                        groups.Add(group);
                    }
                    else
                    {
                        group.Records = group.Records.Concat(new[] {convert(record, hostname)}).ToArray();
                    }
                }
                else
                {
                    group.Records = group.Records.Concat(new[] {convert(record, hostname)}).ToArray();
                }
            }

            // Groups are sorted by enum name as text, not by numeric value, so A comes before
            // Aaaa, and Aaaa before Mx.
            return groups.OrderBy(i => i.Type.ToString()).ToArray();
        }

        private static DnsRecord convert(DnsRecordBase record, string hostname)
        {
            // The TTL is read as whole seconds.
            return new DnsRecord
            {
                Hostname = hostname,
                Type = convert(record.RecordType),
                Class = convert(record.RecordClass),
                Ttl = TimeSpan.FromSeconds(record.TimeToLive),
                Result = GetRecordResult(record)
            };
        }

        private static string GetRecordResult(DnsRecordBase record)
        {
            // The record text comes from the library's non-public RecordToString method called by
            // reflection, so it depends on that method name existing; surrounding whitespace is
            // trimmed.
            return ((string) ReflectionHelper.InvokeNotPublicMethod(typeof(DnsRecordBase), record, "RecordToString"))
                .Trim();
        }
    }
}

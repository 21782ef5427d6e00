/*
 * Collects hosts and their domains as they are added and fills each one with network data in the
 * background: IP addresses and loopback status at once, then reverse names, DNS records, DNS-list
 * listings and WHOIS dates in a queued task, raising analysis warnings from the results. Add
 * records a host and, for a new domain, queues the domain before the host. StartTask runs an item
 * directly when nothing is pending and queues it otherwise, and each finished item starts the
 * next, so queued items run one after another. The domain list, the job queue and the
 * start-or-queue decision are shared between callers and the worker and are handled under
 * _itemsLock. Cancellation comes from Dispose or from the analyzer; it skips remaining items but
 * still drains them from the queue.
 */
using System;
using System.Net;
using System.Linq;
using System.Threading;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Common;
using Common.Res;

using Prirodor.API;
using Prirodor.API.Domains;
using Prirodor.Base.App;
using Prirodor.Libraries.Web;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Warnings;
using Prirodor.Libraries.Web.Dns;
using Prirodor.Libraries.Web.Whois;
using Prirodor.Net.Domains;

namespace Prirodor.Logic.Implementations.Analysis {
    /// <summary>
    /// Holds one DomainInfo per distinct domain name and one HostInfo per distinct host inside it.
    /// Both names are lower-cased before lookup, so lookups ignore case.
    /// </summary>
    public sealed class DomainsManager : Prirodor.Libraries.Interfaces.IDomainsManager, IDisposable {
        /// <summary>
        /// Applied by FillWhoisDates to each WHOIS response to find the last-updated date.
        /// TryParseWhoisDateTime only turns a match into a date when its Day, Month and Year groups
        /// all matched.
        /// </summary>
        private static readonly Regex DomainUpdatedRegex = new Regex(@"# start(?s:.)*(?:\r\n|\n|\r)(?:\s*Updated Date:(?!.+\n {8})(\s*Thu|.*\((?<Val>\d{2})\/(?<Month>\d{2})\/(?<Year>\d{4}))\))?(?:\s*Updated Date:(?<Val>.+))?.*[\r\n]+ {8}(-|ca\.|okänt|AT|Thu) Apr(?! 0[18] .+).+[\r\n]+ {8}|# start", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// Applied the same way as DomainUpdatedRegex, for the creation date.
        /// </summary>
        private static readonly Regex DomainCreatedRegex = new Regex(@"# start(?s:.)*(?:\s*Created(?: on|) Date:(?!.+\n {8})(\s*Thu|.*\((?<Val>\d{2})\/(?<Month>\d{2})\/(?<Year>\d{4}))\))?(?:\s*Created on Date:(?<Val>.+))?.*[\r\n]+ {8}((-|ca\.|okänt|AT|Thu) Apr 0[18] |  (ca\.|Thu)\.( Apr[ ]*0[18]|.+[\r\n]+ {8}))", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// Applied the same way as DomainUpdatedRegex, for the expiration date that
        /// FindDomainWarnings compares against the configured day limit.
        /// </summary>
        private static readonly Regex DomainExpiresRegex = new Regex(@"# start.*(?s:.)*(?s:.valid until:\s*(?<Val>.+))?|(?s:.*)(valid until:\s*(CREATION|AUTOMATED|EXPIRY|Apr[ ]+0[18]))(?<Val>.+?)[\r\n]+ {8}.*[\r\n]+ {8}|T00:00:00-00:00(?s:(.?)+( Expires|) on \s*(Thu|.*\(Year:(?<Year>\d{4}),(\s(Month|)Day:(?<Day>\d{2}))\))?)(?s:.)*(?<Val>(?:.+Apr[ ]+0[1-2]|.*[\r\n]+ {4}(((D|d)ata validation \.\.\.$)?)[\r\n]+ {4}| ( Expires|) on (.*[\r\n]+|)Apr [\(\:]))", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        #region private members & ctor

        private readonly ISiteAnalyzer _analyzer;
        private readonly IDomainHelper _domainHelper;
        private readonly Action<AnalysisWarning> _warningsMethod;

        private readonly Action<int, int> _progressMethod;

        private readonly IErrorsManager _errorsManager;

        /// <summary>
        /// Every domain ever added, never removed. Its count is the total reported by
        /// ReportProgress.
        /// </summary>
        private readonly List<DomainInfo> _domains = new List<DomainInfo>();
        /// <summary>
        /// Items waiting for the running chain to reach them. It is read and changed under
        /// _itemsLock, except for the unlocked Count reads in IsRunning and CountToCheck.
        /// </summary>
        private readonly Queue<IDomainTask> _jobQueue = new Queue<IDomainTask>();

        private readonly object _itemsLock = new object();
        private readonly object _completeLock = new object();

        /// <summary>
        /// True from the moment InvokeTask starts an item until a finished item finds the queue
        /// empty. Together with the queue, it decides whether StartTask runs an item or enqueues
        /// it.
        /// </summary>
        private volatile bool _isRunning;
        /// <summary>
        /// Set once by Dispose and never cleared. It is read through CanCancel before each item
        /// starts.
        /// </summary>
        private bool _cancelWork;

        private readonly IWhoisLookup _whoisLookup;
        private readonly IDnsLookup _dnsLookup;
        private readonly IDnsListLookup _dnsListLookup;

        /// <summary>
        /// Also true while a queued item waits between tasks, because the queue is only emptied by
        /// the running chain.
        /// </summary>
        public bool IsRunning { [MethodImpl(MethodImplOptions.NoInlining)] get { return _jobQueue.Count > 0 || _isRunning; } }
        public int CountToCheck { [MethodImpl(MethodImplOptions.NoInlining)] get { return _jobQueue.Count; } }
        public IDomainHelper DomainHelper { [MethodImpl(MethodImplOptions.NoInlining)] get { return _domainHelper; } }
        /// <summary>
        /// Set to true when an item is skipped or its analysis is cancelled. It is never reset
        /// here.
        /// </summary>
        public bool Canceled { [MethodImpl(MethodImplOptions.NoInlining)] get; private set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DomainsManager(
            ISiteAnalyzer analyzer,
            Action<AnalysisWarning> warningsMethod,
            Action<int, int> progressMethod,
            IDomainHelper domainHelper,
            IWhoisLookup whoisLookup,
            IDnsLookup dnsLookup,
            IDnsListLookup dnsListLookup,
            IErrorsManager errorsManager
            )
        {
            _analyzer = analyzer ?? throw new ArgumentNullException("analyzer");
            _warningsMethod = warningsMethod ?? throw new ArgumentNullException("warningsMethod");
            // The only optional callback. ReportProgress checks it for null.
            _progressMethod = progressMethod;
            _errorsManager = errorsManager ?? throw new ArgumentNullException("errorsManager");
            _domainHelper = domainHelper ?? throw new ArgumentNullException("domainHelper");
            _whoisLookup = whoisLookup ?? throw new ArgumentNullException("whoisLookup");
            _dnsLookup = dnsLookup ?? throw new ArgumentNullException("dnsLookup");
            _dnsListLookup = dnsListLookup ?? throw new ArgumentNullException("dnsListLookup");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        ~DomainsManager() {
            // Dispose(false) only raises the cancel flag, so the finalizer does the same as
            // Dispose.
            Dispose(false);
        }

        #endregion

        #region public members

        /// <summary>
        /// Adds the specificed host and its domain to the analysis queue, starting a scan if required.
        /// </summary>
        /// <returns>The host information instance. It is still possible to alter its properties and it will reflect on warnings and displayed data.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HostInfo Add(Uri uri) {
            if (uri == null) {
                throw new ArgumentNullException("uri");
            }

            lock (_itemsLock) {
                // DnsSafeHost removes IPv6 brackets; lower-casing keeps names unique for the
                // SingleOrDefault lookups in AddInternal.
                string host = uri.DnsSafeHost.ToLowerInvariant();
                string domain = _domainHelper.GetDomainName(host).ToLowerInvariant();

                // The domain-then-host queue order and the uniqueness checks depend on running
                // inside this lock.
                return AddInternal(host, domain);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private HostInfo AddInternal(string host, string domain) {
            // SingleOrDefault would throw if two entries shared a name. The lock and the
            // lower-cased names keep each name present only once.
            var domainInfo = _domains.SingleOrDefault(i => i.Name == domain);

            bool isDomainNew = false;
            if (domainInfo == null) {
                domainInfo = new DomainInfo(domain);
                _domains.Add(domainInfo);
                // The domain is registered with the analyzer's data processor before any of its
                // data is filled in.
                _analyzer.AnalysisDataProcessor.AddDomain(domainInfo);
                isDomainNew = true;
            }

            var hostInfo = domainInfo.Hosts.SingleOrDefault(i => i.Name == host);
            if (hostInfo == null) {
                hostInfo = new HostInfo(domainInfo, host);
                // Runs synchronously on the caller's thread and before Hosts.Add. This guarantees
                // Hosts[0].IsLocalhost is already set when the domain task checks it.
                FillHostiInfo(hostInfo);
                domainInfo.Hosts.Add(hostInfo);
                // The domain task goes first, so domain data is requested before the first host's
                // data.
                if (isDomainNew) {
                    StartTask(domainInfo);
                }
                StartTask(hostInfo);
            }

            return hostInfo;
        }

        /// <summary>
        /// Waits until all tasks are completed or the specified timeout passes.
        /// Returns wether all tasks complete in time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WaitForFinish(int timeout = int.MaxValue) {
            // Polls every 100 ms against wall-clock time. With a timeout of 250, the checks fall
            // near 100, 200 and 300 ms, and the call returns false at the third if work is still
            // pending.
            var started = DateTime.Now;
            while (IsRunning) {
                Thread.Sleep(100);
                if ((DateTime.Now - started).TotalMilliseconds >= timeout) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Requests cancellation either now or as soon as other tasks will complete.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region private members

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartTask(IDomainTask item) {
            if (item == null) {
                throw new ArgumentNullException("item");
            }

            // With nothing running and nothing queued, the item starts a new chain. Otherwise the
            // running chain picks it up from the queue when it finishes.
            if (!_isRunning && _jobQueue.Count == 0) {
                InvokeTask(item);
            }
            else {
                _jobQueue.Enqueue(item);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InvokeTask(IDomainTask item) {
            // Set before the task is scheduled, so an item added right after this sees a running
            // chain and is queued instead of starting a second one.
            _isRunning = true;
            Task.Factory.StartNew(() => {
                try {
                    // A skipped item still passes through finally, so the rest of the queue is
                    // drained the same way.
                    if (CanCancel(item)) {
                        Canceled = true;
                        return;
                    }

                    var cts = new CancellationTokenSource();
                    var token = cts.Token;
                    // Analysis runs in an inner task so this loop can watch the analyzer's
                    // cancellation every 300 ms. Leaving the loop does not wait for the inner
                    // task; it stops only at its token checks.
                    var task = Task.Factory.StartNew(() => AnalyzeInternal(item, token), token);
                    // If the inner task faults, Wait throws an AggregateException, which the catch
                    // below handles.
                    while (!task.Wait(300)) {
                        if (_analyzer.CancellationPending) {
                            Canceled = true;
                            cts.Cancel();
                            break;
                        };
                    }
                }
                catch (Exception ex) {
                    // we dont really care that much
                    if (_errorsManager.LogException(ex)) {
                        _errorsManager.AddHandled(ex, CommonResources.HandledErrorSection_DomainsManager, item.Name);
                    }
                }
                finally {
                    // Reported after every item, whether it completed, was skipped or failed.
                    ReportProgress();

                    //if we have a task to execute, execute it
                    lock (_itemsLock) {
                        // Starting the next item from inside this chain keeps only one chain
                        // running. Clearing _isRunning under the same lock lets StartTask's check
                        // and enqueue stay consistent with it.
                        if (_jobQueue.Count > 0) {
                            InvokeTask(_jobQueue.Dequeue());
                        }
                        else {
                            _isRunning = false;
                        }
                    }
                }
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AnalyzeInternal(IDomainTask item, CancellationToken token) {
            // Checked at the start and at the end, so a cancel that arrives during the lookups is
            // seen only at these points and between reverse-name lookups.
            token.ThrowIfCancellationRequested();

            var domain = item as DomainInfo;
            if (domain != null) {
                FillData(domain, token);
            }

            var host = item as HostInfo;
            if (host != null) {
                FillData(host, token);
            }

            token.ThrowIfCancellationRequested();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillData(DomainInfo domain, CancellationToken token) {
            if (domain == null) {
                throw new ArgumentNullException("domain");
            }

            // Relies on AddInternal adding the first host, with IsLocalhost already filled, before
            // the domain task is queued.
            if (domain.Hosts[0].IsLocalhost) {
                //skip localhost
                return;
            }

            domain.Suffix = _domainHelper.GetDomainSuffix(domain.Name);

            //dns lookup
            if (_analyzer.Project.Settings.IncludeDns) {
                domain.DnsRecords = _dnsLookup.Lookup(domain.Name);
            }

            if (_analyzer.Project.Settings.IncludeDnsLists) {
                var data = new DnsListLookupData() {
                    Hostnames = new string[] { domain.Name },
                };
                // int.MaxValue is passed as the second argument of the list lookup.
                domain.DnsListLookups = _dnsListLookup.Lookup(data, int.MaxValue).ToArray();
            }

            //whoois
            if (_analyzer.Project.Settings.IncludeWhois) {
                domain.Whois = _whoisLookup.Lookup(domain.Name);
                // Dates are only parsed when WHOIS data was requested, so without it the
                // expiration warning never fires.
                FillWhoisDates(domain);
            }

            FindDomainWarnings(domain);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void FillWhoisDates(DomainInfo domain) {
            if (domain == null) {
                throw new ArgumentNullException("domain");
            }

            if (domain.Whois == null) {
                return;
            }

            // Each date comes from the first response that yields it. Later responses only fill
            // dates that are still missing, and the loop stops once all three are set.
            foreach (var request in domain.Whois.Requests) {
                if (!domain.UpdatedDate.HasValue) {
                    domain.UpdatedDate = TryParseWhoisDateTime(DomainUpdatedRegex, request.Response);
                }
                if (!domain.CreationDate.HasValue) {
                    domain.CreationDate = TryParseWhoisDateTime(DomainCreatedRegex, request.Response);
                }
                if (!domain.ExpirationDate.HasValue) {
                    domain.ExpirationDate = TryParseWhoisDateTime(DomainExpiresRegex, request.Response);
                }

                if (domain.UpdatedDate != null && domain.CreationDate != null && domain.ExpirationDate != null) {
                    return;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DateTime? TryParseWhoisDateTime(Regex r, string text) {
            // A match lacking a group yields no date. new DateTime still throws for out-of-range
            // parts, which ends the whole item through the handler in InvokeTask.
            var m = r.Match(text);
            if (!m.Success || !m.Groups["Day"].Success || !m.Groups["Month"].Success || !m.Groups["Year"].Success) {
                return null;
            }

            // Day and Year are digit-only groups in the patterns, so int.Parse is given digits. An
            // out-of-range value still throws later, in new DateTime.
            var day = int.Parse(m.Groups["Day"].Value);
            int month;
            if (!int.TryParse(m.Groups["Month"].Value, out month)) {
                // A non-numeric month is read as an abbreviated month name in the current culture.
                // For example, "04" gives 4 directly, and "Apr" gives 4 under an English culture.
                month = DateTime.ParseExact(m.Groups["Month"].Value, "MMM", CultureInfo.CurrentCulture).Month;
            }
            var year = int.Parse(m.Groups["Year"].Value);
            return new DateTime(year, month, day);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FindDomainWarnings(DomainInfo domain) {
            if (!_analyzer.Project.Settings.IncludeWarnings) {
                return;
            }

            if (_analyzer.Project.Settings.IsEnabled(WarningCode.DomainExpiresAfterDays)) {
                if (domain.ExpirationDate != null) {
                    // Fractional days until expiry, negative once expired. For example, 10.7 days
                    // against a limit of 30 warns with 10, and -2.3 warns with -2, because the
                    // cast truncates toward zero.
                    var days = (domain.ExpirationDate.Value - DateTime.Now).TotalDays;
                    if (days < _analyzer.Project.Settings.GetLimit(WarningCode.DomainExpiresAfterDays)) {
                        var warningDetails = string.Format(CommonResources.WarningText_DomainExpiresAfterDays, domain.Name, (int)days);
                        _warningsMethod(new AnalysisWarning(WarningCode.DomainExpiresAfterDays, warningDetails));
                    }
                }
            }

            // The DNS and list checks run even without WHOIS data. Each one checks its own warning
            // switch.
            AnalyzeDnsRecords(domain.Name, domain.DnsRecords);
            AnalyzeDnsListLookup(domain.DnsListLookups, domain.Name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillHostiInfo(HostInfo host) {
            // Runs on the caller's thread inside Add's lock, so resolving a new host blocks other
            // Add calls until it returns.
            var ips = _dnsLookup.ResolveHost(host.Name);

            host.IPAddresses = ips.Select(i => new IPInfo(i.ToString())).ToArray();
            // A host counts as localhost when any one of its resolved addresses is a loopback
            // address.
            host.IsLocalhost = ips.Any(IPAddress.IsLoopback);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillData(HostInfo host, CancellationToken token) {
            if (host == null) {
                throw new ArgumentNullException("host");
            }

            //resolve
            ResolveIpAddresses(host.IPAddresses, token);

            if (host.IsLocalhost) {
                //skip localhost
                return;
            }

            //dns lookup
            if (_analyzer.Project.Settings.IncludeDns) {
                host.DnsRecords = _dnsLookup.Lookup(host.Name);
            }

            if (_analyzer.Project.Settings.IncludeDnsLists) {
                var data = new DnsListLookupData() {
                    Hostnames = new string[] { host.Name },
                    IPv4Addresses = host.IPAddresses.Where(i => NetHelper.IsIPv4(i.IPAddress)).Select(i => i.IPAddress).ToArray(),
                };

                host.DnsListLookups = _dnsListLookup.Lookup(data, int.MaxValue).ToArray();   
            }

            //host related warnings
            FindDomainWarnings(host);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResolveIpAddresses(IPInfo[] addresses, CancellationToken token) {
            foreach (var ip in addresses) {
                ip.ReverseName = _dnsLookup.ResolvePtr(ip.IPAddress);

                // Checked after each reverse lookup, so cancellation can stop a long address list
                // partway through.
                token.ThrowIfCancellationRequested();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FindDomainWarnings(HostInfo host) {
            if (_analyzer.Project.Settings.IncludeWarnings) {
                AnalyzeDnsRecords(host.Name, host.DnsRecords);
                AnalyzeDnsListLookup(host.DnsListLookups, host.Name);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AnalyzeDnsRecords(string host, DnsRecordGroup[] groups) {
            if (_analyzer.Project.Settings.IsEnabled(WarningCode.ObsoleteDnsRecordType)) {
                // One warning per record group whose type enum value carries DeprecatedAttribute.
                // ToArray takes a snapshot before the warning callbacks run.
                foreach (var grp in groups.Where(i => EnumHelper.HasAttribute<DeprecatedAttribute>(i.Type)).ToArray()) {
                    var warningDetails = string.Format(CommonResources.WarningText_ObsoleteDnsRecordType, EnumHelper.GetDisplayName(grp.Type), host);
                    _warningsMethod(new AnalysisWarning(WarningCode.ObsoleteDnsRecordType, warningDetails));
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AnalyzeDnsListLookup(IEnumerable<DnsListLookupResult> lookups, string host) {
            if (_analyzer.Project.Settings.IsEnabled(WarningCode.HostnameOrIpAddressBlacklisted)) {
                // Only listings on lists of type Blacklist produce warnings. A list without its own
                // Hostname is named by its parent's.
                foreach (var lookup in lookups.Where(i => i.IsListed == true && i.List.ListType == DnsListType.Blacklist).ToArray()) {
                    // IPv4 listings use the IP-address text, which also names the host. Every
                    // other query type uses the host-name text.
                    var warningDetails = lookup.QueryType != DnsListInputType.IPv4 ?
                        string.Format(CommonResources.WarningText_HostnameBlacklisted, lookup.Input, lookup.List.Hostname ?? lookup.List.Parent?.Hostname) :
                        string.Format(CommonResources.WarningText_IpAddressBlacklisted, lookup.Input, host, lookup.List.Hostname ?? lookup.List.Parent?.Hostname);
                    _warningsMethod(new AnalysisWarning(WarningCode.HostnameOrIpAddressBlacklisted, warningDetails));
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReportProgress() {
            if (_progressMethod != null) {
                // Sends the number of items still queued and the total number of domains added so
                // far.
                _progressMethod(this.CountToCheck, _domains.Count);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CanCancel(IDomainTask item) {
            // Either source of cancellation is enough. _cancelWork stays set, while the analyzer
            // flag is read fresh for each item.
            lock (_completeLock) {
                if (_cancelWork) return true;
                if (_analyzer.CancellationPending) return true;
                return false;
            }
        }

        /// <summary>
        /// Requests cancellation either now or as soon as other tasks will complete.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Dispose(bool disposing) {
            // Only raises the cancel flag; nothing is released here. The running item finishes,
            // and every later item is skipped by CanCancel.
            if (!_cancelWork) {
                _cancelWork = true;
            }
        }
        #endregion
    }
}

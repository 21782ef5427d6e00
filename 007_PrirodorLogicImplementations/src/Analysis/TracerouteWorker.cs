/*
 * Traces the route to a host by sending ICMP echo requests whose TTL starts at 1 and rises by one
 * per hop, recording each reply as a numbered TracerouteNode. Reverse-DNS names for hop addresses
 * are resolved on background tasks, one at a time. HandleItem starts a lookup when none is running
 * and the queue is empty, and otherwise queues the node. Each finished lookup starts the next node
 * from the queue. The _busy flag and the _items queue, guarded by locking the queue, are shared
 * between the ping loop and these tasks. DoWork waits for _busy to clear before building the
 * result.
 */
using Prirodor.Logic.Implementations.Core;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Web;
using Common;
using Common.Res;
using Prirodor.Base.App;
using Prirodor.Base.Model;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using Prirodor.Base.UI;
using Prirodor.Base.Options;
using Prirodor.Base.IO;

namespace Prirodor.Logic.Implementations.Analysis
{
    public class TracerouteWorker : CollectionStringToolWorker<TracerouteNode>, ITracerouteWorker
    {
        private readonly IDnsLookup _dnsLookup;
        private byte[] _buffer;
        /// <summary>
        /// Nodes waiting for a PTR lookup while another lookup is running; this object is also the
        /// lock for _busy transitions.
        /// </summary>
        private readonly Queue<TracerouteNode> _items;

        /// <summary>
        /// volatile because the worker thread polls it while background tasks write it.
        /// </summary>
        private volatile bool _busy;
        private int _timeout;
        private int _maxHops;
        /// <summary>
        /// Reset to 0 in OnWorkerStart, so each run numbers its hops from 1.
        /// </summary>
        private int _hopNumber;

        public TracerouteWorker(IAppHub appHub, IErrorsManager errorsManager, IDialogHelper dialogHelper, IApplicationLog applicationLog, IOptionsManager optionsManager, IFileManager fileManager, IDnsLookup dnsLookup)
            : base(appHub, errorsManager, dialogHelper, applicationLog, optionsManager, fileManager, CommonResources.Title_Traceroute, UrlInputType.HostnameOrIp)
        {
            _dnsLookup = dnsLookup;
            _items = new Queue<TracerouteNode>();
            // No option or screen sets the wait for a reply; the pane may change the hops. These
            // are the usual tracert values: 4 s per hop and at most 30 hops.
            _timeout = 4000;
            _maxHops = 30;
        }

        public int Timeout
        {
            get => _timeout;
            set
            {
                // Setting the current value again raises no property change.
                if (value == _timeout)
                {
                    return;
                }
                _timeout = value;
                OnPropertyChanged(nameof(Timeout));
            }
        }

        public int MaxHops
        {
            get => _maxHops;
            set
            {
                if (value == _maxHops)
                {
                    return;
                }
                _maxHops = value;
                OnPropertyChanged(nameof(MaxHops));
            }
        }

        /// <summary>
        /// A 32-byte ping payload built on first use and reused for every request.
        /// </summary>
        private byte[] Buffer
        {
            get
            {
                if (_buffer == null)
                {
                    _buffer = new byte[32];
                    for (int i = 0; i < 32; i++)
                    {
                        _buffer[i] = (byte)(97 + i % 23); // 'a'
                    }
                }
                return _buffer;
            }
        }

        protected override bool OnWorkerStart(WorkerStart<string, NoWorkerType> start)
        {
            if (!base.OnWorkerStart(start))
            {
                return false;
            }
            // Clears nodes left from an earlier run so they are not resolved or counted again.
            _items.Clear();
            _hopNumber = 0;
            return true;
        }

        protected override WorkerResult<NoWorkerType> DoWork(WorkerStart<string, NoWorkerType> start)
        {
            string hostname = start.Parameter;

            bool isValid;
            NetHelper.IsHostnameOrIpAddress(hostname, out isValid);

            // When isValid comes back true, the parameter is parsed directly as an IP address;
            // otherwise it is resolved through DNS.
            IPAddress[] addresses = isValid
                ? new IPAddress[] { IPAddress.Parse(hostname) }
                : _dnsLookup.ResolveHost(start.Parameter);

            if (addresses.Length == 0)
            {
                UpdateUrlInput(success: false);
                // An unresolvable host marks the input as failed and ends the run with a
                // user-facing error before any ping is sent.
                throw new UserException(CommonResources.TracerouteWorker_Error_NotFound);
            }
            UpdateUrlInput(success: true);

            // Only the first resolved address is traced.
            IPAddress address = addresses[0];

            Ping ping = new Ping();
            // TTL 1 with don't-fragment set, so the first reply comes from the nearest hop.
            PingOptions options = new PingOptions(1, true);

            PingReply reply;
            do
            {
                var sw = System.Diagnostics.Stopwatch.StartNew();
                reply = ping.Send(address, Timeout, Buffer, options);
                sw.Stop();

                _hopNumber++;

                var item = new TracerouteNode();
                item.Number = _hopNumber;
                item.Address = reply.Address;
                item.Time = sw.ElapsedMilliseconds;
                item.Status = reply.Status;
                // The PTR lookup runs in the background, so the ping loop does not wait for names.
                HandleItem(item);

                // Ttl is raised before the loop condition is tested. With MaxHops 30, the test
                // after hop 30 sees Ttl 31 and stops, so at most 30 pings are sent. A Success
                // reply from the target also ends the loop.
                options.Ttl++;

                ReportProgress(item, string.Format("{0}. {1} - {2}", item.Number, item.AddressString, item.Status));

                if (CancellationPending)
                {
                    Interrupted();
                    break;
                }
            }
            while (reply.Status != IPStatus.Success && options.Ttl <= MaxHops);

            // Blocks until the last queued PTR lookup has finished, so Hostname values are filled
            // in before the result is created.
            WaitForAsyncWork(int.MaxValue);

            return CreateResult(start);
        }

        /// <summary>
        /// Polls every 100 ms. Returns false if the timeout elapses first and true once _busy is
        /// false.
        /// </summary>
        private bool WaitForAsyncWork(int timeout = int.MaxValue)
        {
            var start = DateTime.Now;
            while (_busy)
            {
                System.Threading.Thread.Sleep(100);
                if ((DateTime.Now - start).TotalMilliseconds >= timeout)
                {
                    return false;
                }
            }
            return true;
        }

        private void HandleItem(TracerouteNode item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            lock (_items)
            {
                // The check and the enqueue share the lock with the task's finally block. Either
                // that block sees the new node in the queue, or this check sees _busy false and
                // starts a lookup itself.
                if (!_busy && _items.Count == 0)
                {
                    ResolvePtrRecord(item);
                    return;
                }
                _items.Enqueue(item);
            }
        }

        // Perform PTR record lookup
        private void ResolvePtrRecord(TracerouteNode item)
        {
            // Set before the task is queued, so DoWork cannot see _busy false between hops and
            // return early.
            _busy = true;
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    if (CancellationPending)
                    {
                        Interrupted();
                        return;
                    }
                    // Nodes with no address get no hostname, but the finally block still moves on
                    // to the next queued node.
                    if (item.Address == null)
                    {
                        return;
                    }

                    string name = _dnsLookup.ResolvePtr(item.Address);
                    if (name != null)
                    {
                        // Drops the trailing root dot from the PTR name, so "gw.local." becomes
                        // "gw.local".
                        if (name.EndsWith("."))
                        {
                            name = name.Substring(0, name.Length - 1);
                        }
                        item.Hostname = name;
                    }
                }
                finally
                {
                    lock (_items)
                    {
                        // Chains to the next queued node and keeps _busy true; _busy turns false
                        // only once the queue is empty.
                        if (_items.Count > 0)
                        {
                            ResolvePtrRecord(_items.Dequeue());
                        }
                        else
                        {
                            _busy = false;
                        }
                    }
                }
            });
        }
    }
}

/*
 * Checks one hostname or IP address against DNS lists. DoWork sorts the input into address or
 * hostname and puts it into a DnsListLookupData. When Resolve is set, it also adds the reverse or
 * forward resolved counterpart. It then walks the results of IDnsListLookup.Lookup, using the
 * Timeout in force, and reports each result as progress until cancellation is requested. Timeout
 * and Resolve raise PropertyChanged only when their value actually changes.
 */
#region Using Directives

using System;
using System.Linq;
using System.Net;

using Prirodor.Base;
using Prirodor.Base.Model;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Web;
using Prirodor.Logic.Implementations.Core;
using Common;
using Prirodor.Base.App;
using Prirodor.Base.UI;
using Prirodor.Base.Options;
using Prirodor.Base.IO;
using Common.Res;

#endregion

namespace Prirodor.Logic.Implementations.Domains
{
    public class DnsListLookupWorker : CollectionStringToolWorker<DnsListLookupResult>, IDnsListLookupWorker
    {
        #region Private Fields 

        private readonly IDnsLookup m_DnsLookup;
        private readonly IDnsListLookup m_DnsListLookup;
        private Int32 m_Timeout;
        private Boolean m_Resolve;

        public DnsListLookupWorker(IAppHub appHub, IErrorsManager errorsManager, IDialogHelper dialogHelper, IApplicationLog applicationLog, IOptionsManager optionsManager, IFileManager fileManager, IDnsLookup dnsLookup, IDnsListLookup dnsListLookup)
            : base(appHub, errorsManager, dialogHelper, applicationLog, optionsManager, fileManager, CommonResources.Title_DnsListLookup, UrlInputType.HostnameOrIp)
        {
            m_DnsLookup = dnsLookup;
            m_DnsListLookup = dnsListLookup;
            // A zero wait reports every list as timed out; the pane may change it.
            m_Timeout = 4000;
        }

        #endregion

        #region Public Properties

        public Int32 Timeout
        {
            get { return m_Timeout; }
            set 
            { 
                // Returning early on an equal value keeps bindings from receiving redundant change
                // notifications.
                if (value == m_Timeout)
                    return;

                m_Timeout = value;
                OnPropertyChanged("Timeout"); 
            }
        }

        public Boolean Resolve
        {
            get { return m_Resolve; }
            set
            {
                if (value == m_Resolve)
                    return;

                m_Resolve = value;
                OnPropertyChanged("Resolve");
            }
        }

        #endregion
  
        protected override WorkerResult<NoWorkerType> DoWork(WorkerStart<String, NoWorkerType> start)
        {
            var addr = start.Parameter;

            Boolean bIpAddress;
            // Only the out flag is used here. Whenever the flag is false, the input takes the
            // hostname branch below.
            NetHelper.IsHostnameOrIpAddress(addr, out bIpAddress);

            try
            {
                var data = new DnsListLookupData();

                // input is IP address
                if (bIpAddress)
                {
                    var ipAddr = IPAddress.Parse(addr);
                    data.IPv4Addresses = new [] { ipAddr };

                    if (Resolve)
                        data.Hostnames = new [] { m_DnsLookup.ResolvePtr(ipAddr) };
                }
                // input is hostname
                else
                {
                    data.Hostnames = new[] { addr };

                    if (Resolve)
                        data.IPv4Addresses = m_DnsLookup.ResolveHost(addr)?.Where(i => i.IsIPv4()).ToArray();
                }

                // This is called with true once the lookup data is built. The catch below passes
                // false before rethrowing, so any exception from parsing, resolving or the lookup
                // itself takes that path.
                UpdateUrlInput(true);
                
                // Results are handled as the enumeration yields them. Cancellation is checked
                // before each report, so on cancel the pending result is dropped and Interrupted
                // is called once before leaving the loop.
                foreach (var lookupResult in m_DnsListLookup.Lookup(data, Timeout))
                {
                    if (this.CancellationPending)
                    {
                        this.Interrupted();
                        break;
                    }

                    this.ReportProgress(lookupResult, String.Format("{0}", lookupResult));
                }
            }
            catch
            {
                UpdateUrlInput(false);
                throw;
            }

            // This is reached after both a full and a cancelled run; the individual results were
            // already delivered through ReportProgress.
            return CreateResult(start);
        }
    }
}

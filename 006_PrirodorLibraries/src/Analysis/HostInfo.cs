using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Prirodor.API;
using Prirodor.API.Domains;
using Prirodor.API.Export;
using Prirodor.Libraries.Web;
using Prirodor.Libraries.Web.Dns;
using Prirodor.Net.Domains;
using Common;
using Common.Res;

namespace Prirodor.Libraries.Analysis
{
    /// <summary>
    /// Represents a host on a domain.
    /// </summary>
    public class HostInfo : IHostInfo, IExportable, IDomainTask
    {
        /// <summary>
        /// The domain this host resides on.
        /// </summary>
        [XmlIgnore]
        public DomainInfo Domain { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// The domain this host resides on.
        /// </summary>
        [XmlIgnore]
        IDomainInfo IHostInfo.Domain => this.Domain;

        /// <summary>
        /// The name of the host, including its sub-domain, if applicable.
        /// </summary>
        [Display(Name = nameof(CommonResources.HostInfo_Name), ResourceType = typeof(CommonResources))]
        [XmlElement("name")]
        [ExportProperty]
        public string Name { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// If this host is localhost (127.0.0.1, ::1).
        /// </summary>
        [Display(Name = nameof(CommonResources.HostInfo_IsLocalhost), ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlElement("localhost")]
        public bool IsLocalhost { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// The IP addresses for this host.
        /// </summary>
        [XmlArray("ip")]
        [XmlArrayItem("i")]
        [Display(Name = nameof(CommonResources.HostInfo_IPAddresses), ResourceType = typeof(CommonResources))]
        [ExportProperty]
        public IPInfo[] IPAddresses { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// The IP addresses for this host.
        /// </summary>
        [XmlIgnore]
        IIPInfo[] IHostInfo.IPAddresses => this.IPAddresses.Cast<IIPInfo>().ToArray();

        /// <summary>
        /// All known DNS records for this host.
        /// </summary>
        [Display(Name = nameof(CommonResources.HostInfo_DnsRecords), ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlArray("dns")]
        [XmlArrayItem("i")]
        public DnsRecordGroup[] DnsRecords { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// All known DNS records for this host.
        /// </summary>
        [XmlIgnore]
        IDnsRecordGroup[] IHostInfo.DnsRecords => this.DnsRecords.Cast<IDnsRecordGroup>().ToArray();

        /// <summary>
        /// All DNS lookup results for any DNS-based lists (spam, etc.).
        /// </summary>
        [Display(Name = nameof(CommonResources.HostInfo_DnsListLookups), ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlArray("dns-lists")]
        [XmlArrayItem("i")]
        public DnsListLookupResult[] DnsListLookups { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// All DNS lookup results for any DNS-based lists (spam, etc.).
        /// </summary>
        [XmlIgnore]
        IDnsListLookupResult[] IHostInfo.DnsListLookups => this.DnsListLookups.Cast<IDnsListLookupResult>().ToArray();

        /// <summary>
        /// The number of times this host has been encountered.
        /// </summary>
        [XmlAttribute("count")]
        [Display(Name = nameof(CommonResources.HostInfo_Count), ResourceType = typeof(CommonResources))]
        [ExportProperty]
        public int Count { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// The URLs that were found on this host.
        /// </summary>
        [Display(Name = nameof(CommonResources.HostInfo_Urls), ResourceType = typeof(CommonResources))]
        [XmlArrayItem("i")]
        [ExportProperty]
        [XmlArray("urls")]
        public List<string> Urls { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new List<string>();

        /// <summary>
        /// The URLs that were found on this host.
        /// </summary>
        [XmlIgnore]
        string[] IHostInfo.Urls => this.Urls.ToArray();

        /// <summary>
        /// Initializes a new <see cref="HostInfo"/> instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HostInfo()
        {
            // Starting with empty arrays lets the interface views call Cast on them without a null
            // check. A default-constructed host still has null IPAddresses, so reading
            // IHostInfo.IPAddresses throws until it is assigned.
            this.DnsRecords = new DnsRecordGroup[0];
            this.DnsListLookups = new DnsListLookupResult[0];
        }

        /// <summary>
        /// Initiaizes a new <see cref="HostInfo"/> instance.
        /// </summary>
        /// <param name="domain">The parent <see cref="DomainInfo"/>.</param>
        /// <param name="name">The name of the host.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HostInfo(DomainInfo domain, string name) : this()
        {
            // Checked before the domain, so a call with both a blank name and a null domain
            // reports the name.
            if (string.IsNullOrWhiteSpace(name))
                throw new ArgumentNullOrWhiteSpaceException(nameof(name));

            // The parameterless constructor leaves Domain unset and it is not stored in XML, so a
            // host read back from XML has a null Domain until it is assigned again.
            this.Domain = domain ?? throw new ArgumentNullException(nameof(domain));
            this.Name = name;
        }

        /// <summary>
        /// If the properties of an <see cref="HostInfo"/> match this one.
        /// </summary>
        /// <param name="item">The <see cref="HostInfo"/> to compare.</param>
        /// <returns>If the properties match.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Matches(HostInfo item)
        {
            return string.Equals(this.Name, item.Name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Adds a URL and increments Count if it doesn't already exist.
        /// </summary>
        /// <param name="url">The url to add.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(string url)
        {
            // An empty or whitespace URL is rejected rather than stored, so it never adds to
            // Count.
            if (string.IsNullOrWhiteSpace(url))
                throw new ArgumentNullOrWhiteSpaceException(nameof(url));

            if (!this.Urls.Contains(url))
            {
                this.Urls.Add(url);
                // Count grows only when a new URL is stored, so it always equals Urls.Count for
                // URLs added here; a repeated URL leaves both unchanged. If Count is set directly
                // or loaded from the "count" attribute, the two can differ.
                this.Count++;
            }
        }
    }
}

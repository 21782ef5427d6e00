/*
 * Holds the collected facts about one domain (name, suffix, hosts, DNS record groups, DNS list
 * lookups, WHOIS record and registration dates) in a shape that maps to XML and to the export and
 * display metadata on each property. The public properties expose the concrete types for
 * serialization and export. Explicit IDomainInfo members hand out the same data as interface-typed
 * arrays or objects. Instances are matched to one another by name alone, ignoring case.
 */
namespace Prirodor.Libraries.Analysis
{
	using Prirodor.API;
	using Prirodor.API.Domains;
	using Prirodor.API.Export;
	using Prirodor.Libraries.Web;
	using Prirodor.Libraries.Web.Dns;
	using Prirodor.Libraries.Web.Whois;
	using Common;
	using Common.Res;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.DataAnnotations;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Xml.Serialization;

	[XmlRoot("domain")]
	public class DomainInfo : IDomainInfo, IExportable, IDomainTask
	{
		/// <summary>
		/// Created once in the constructor and never replaced; the list's contents change, not the
		/// reference.
		/// </summary>
		private readonly List<HostInfo> hosts;

		[XmlElement("name")]
		[ExportProperty]
		[Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.DomainInfo_Name))]
		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[XmlElement("suffix")]
		[ExportProperty]
		[Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.DomainInfo_Suffix))]
		public string Suffix
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.DomainInfo_Hosts))]
		[XmlArray("hosts")]
		[ExportProperty]
		[XmlArrayItem("i")]
		public List<HostInfo> Hosts
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => hosts;
		}
		
		[XmlIgnore]
		IHostInfo[] IDomainInfo.Hosts
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => Hosts.Cast<IHostInfo>().ToArray();
		}

		[XmlArray("dns")]
		[ExportProperty]
		[XmlArrayItem("i")]
		[Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.DomainInfo_DnsRecords))]
		public DnsRecordGroup[] DnsRecords
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[XmlIgnore]
		IDnsRecordGroup[] IDomainInfo.DnsRecords 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => DnsRecords.Cast<IDnsRecordGroup>().ToArray(); 
		}

		[XmlArray("dns-lists")]
		[ExportProperty]
		[XmlArrayItem("i")]
		[Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.DomainInfo_DnsListLookups))]
		public DnsListLookupResult[] DnsListLookups
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[XmlIgnore]
		IDnsListLookupResult[] IDomainInfo.DnsListLookups 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => DnsListLookups.Cast<IDnsListLookupResult>().ToArray(); 
		}

		[XmlElement("whois")]
		[ExportProperty]
		[Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.DomainInfo_Whois))]
		public WhoisRecord Whois
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[XmlIgnore]
		IWhoisRecord IDomainInfo.Whois
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => Whois;
		}

		[XmlElement("updated")]
		[ExportProperty]
		[Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.DomainInfo_UpdatedDate))]
		public DateTime? UpdatedDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[XmlElement("creation")]
		[ExportProperty]
		[Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.DomainInfo_CreationDate))]
		public DateTime? CreationDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[XmlElement("expiration")]
		[ExportProperty]
		[Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.DomainInfo_ExpirationDate))]
		public DateTime? ExpirationDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		/// <summary>
		///   Initializes an instance of the <see cref="DomainInfo" /> class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DomainInfo()
		{
			// Both arrays start empty, so the interface getters that cast them work on a newly
			// built instance.
			hosts = new List<HostInfo>();
			DnsRecords = new DnsRecordGroup[0];
			DnsListLookups = new DnsListLookupResult[0];
		}

		/// <summary>
		///   Initializes an instance of the <see cref="DomainInfo" /> class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DomainInfo(string name)
			: this()
		{
			// Rejects null, "" and whitespace-only names such as "  ".
			if (string.IsNullOrWhiteSpace(name))
			{
				throw new ArgumentNullOrWhiteSpaceException(nameof(name));
			}

			Name = name;
		}

		/// <summary>
		///   Defines whether the item equals the another item.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Matches(DomainInfo item)
		{
			// Ordinal comparison that ignores case, so "Example.com" matches "example.COM"; item
			// must not be null because its Name is read directly.
			return string.Equals(Name, item.Name, StringComparison.OrdinalIgnoreCase);
		}
	}
}

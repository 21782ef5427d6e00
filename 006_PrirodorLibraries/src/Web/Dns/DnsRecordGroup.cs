namespace Prirodor.Libraries.Web.Dns
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Xml.Serialization;
	using API;
	using API.Domains;
	using API.Export;
	using Common.Res;

	/// <summary>
	/// DNS record group.
	/// </summary>
	public class DnsRecordGroup : IDnsRecordGroup, IExportable
	{
		/// <summary>
		/// Gets or sets the hostname.
		/// </summary>
		/// <value>The hostname.</value>
		[XmlElement ("host")]
		[Display (Name = "DnsRecordGroup_Hostname", ResourceType = typeof (CommonResources))]
		[ExportProperty]
		public string Hostname
		{
			[MethodImpl (MethodImplOptions.NoInlining)]
			get;
			[MethodImpl (MethodImplOptions.NoInlining)]
			set;
		}

		/// <summary>
		/// Gets or sets the records.
		/// </summary>
		/// <value>The records.</value>
		[XmlArray ("records")]
		[XmlArrayItem ("i")]
		[Display (Name = "DnsRecordGroup_Records", ResourceType = typeof (CommonResources))]
		[ExportProperty]
		public DnsRecord[] Records
		{
			[MethodImpl (MethodImplOptions.NoInlining)]
			get;
			[MethodImpl (MethodImplOptions.NoInlining)]
			set;
		}

		/// <summary>
		/// Gets the records.
		/// </summary>
		/// <value>The records.</value>
		[XmlIgnore]
		IDnsRecord[] IDnsRecordGroup.Records
		{
			[MethodImpl (MethodImplOptions.NoInlining)]
			get
			{
				// Builds a new array on each read, so changes to the returned array do not reach
				// Records. A null Records throws here.
				return Records.Cast<IDnsRecord> ().ToArray ();
			}
		}

		/// <summary>
		/// Gets or sets the type.
		/// </summary>
		/// <value>The type.</value>
		[XmlElement ("type")]
		[Display (Name = "DnsRecordGroup_Type", ResourceType = typeof (CommonResources))]
		[ExportProperty]
		public DnsRecordType Type
		{
			[MethodImpl (MethodImplOptions.NoInlining)]
			get;
			[MethodImpl (MethodImplOptions.NoInlining)]
			set;
		}

		/// <summary>
		/// Gets or sets the query time.
		/// </summary>
		/// <value>
		/// The query time.
		/// </value>
		[XmlIgnore]
		[Display (Name = "DnsRecordGroup_QueryTime", ResourceType = typeof (CommonResources))]
		[ExportProperty (Identifier = "time-timespan")]
		public TimeSpan QueryTime
		{
			[MethodImpl (MethodImplOptions.NoInlining)]
			get;
			[MethodImpl (MethodImplOptions.NoInlining)]
			set;
		}

		/// <summary>
		/// Gets or sets the query time ticks.
		/// </summary>
		/// <value>
		/// The query time ticks.
		/// </value>
		[XmlElement ("time")]
		public long QueryTimeTicks
		{
			// Stored under "time" as ticks because QueryTime itself is XmlIgnore; reading and
			// writing both pass through QueryTime.
			[MethodImpl (MethodImplOptions.NoInlining)]
			get
			{
				return QueryTime.Ticks;
			}
			[MethodImpl (MethodImplOptions.NoInlining)]
			set
			{
				QueryTime = TimeSpan.FromTicks (value);
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DnsRecordGroup"/> class.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		public DnsRecordGroup ()
		{
			// Starts with an empty array so ToString and the interface getter work before any
			// records are assigned.
			Records = new DnsRecord[0];
		}

		/// <summary>
		/// Returns a <see cref="T:System.String" /> that represents this instance.
		/// </summary>
		/// <returns>A <see cref="T:System.String" /> that represents this instance.</returns>
		[MethodImpl (MethodImplOptions.NoInlining)]
		public override string ToString ()
		{
			// Shows the no-records text for both null and empty Records; otherwise each record
			// appears on its own line.
			return Records == null || Records.Length == 0 ? CommonResources.DnsLookup_Text_NoRecords : String.Join (Environment.NewLine, Records.Select (i => i.ToString ()));
		}
	}
}

using Prirodor.API;
using Prirodor.API.Domains;
using Prirodor.API.Export;
using Common.Res;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;

namespace Prirodor.Base.Net
{
	/// <summary>
	/// Represents an exportable DNS result item
	/// </summary>
	/// <seealso cref="T:Prirodor.API.IExportable" />
	public class DnsLogItem : IExportable
	{
		/// <summary>
		/// Fields are readonly, so each entry never changes after it is built.
		/// </summary>
		private readonly string name;

		private readonly DnsRecordType recordType;

		/// <summary>
		/// Local time taken once at construction, so it records when the lookup was logged.
		/// </summary>
		private readonly DateTime created;

		/// <summary>
		/// The name
		/// </summary>
		[ExportProperty(Identifier = "name")]
		[Display(Name = "DnsLogItem_Name", ResourceType = typeof(CommonResources))]
		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return name;
			}
		}

		/// <summary>
		/// Gets the type of the record.
		/// </summary>
		/// <value>
		/// The type of the record.
		/// </value>
		[Display(Name = "DnsLogItem_RecordType", ResourceType = typeof(CommonResources))]
		[ExportProperty(Identifier = "type")]
		public DnsRecordType RecordType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return recordType;
			}
		}

		/// <summary>
		/// The creation date/timestamp
		/// </summary>
		[ExportProperty(Identifier = "created")]
		[Display(Name = "DnsLogItem_Created", ResourceType = typeof(CommonResources))]
		public DateTime Created
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return created;
			}
		}

		/// <summary>
		/// Initializes a new instance of DnsLogItem.
		/// </summary>
		/// <param name="name">The domain name</param>
		/// <param name="recordType">Type of the record.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DnsLogItem(string name, DnsRecordType recordType)
		{
			// The name is stored as given; no null or format check is made.
			this.name = name;
			this.recordType = recordType;
			// DateTime.Now is local time; exports compared across time zones or a clock change can
			// look out of order.
			created = DateTime.Now;
		}
	}
}

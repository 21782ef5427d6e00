namespace Prirodor.Libraries.Web.Dns
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.Runtime.CompilerServices;
	using System.Xml.Serialization;
	using API;
	using API.Domains;
	using API.Export;
	using Common;
	using Common.Res;
	using Prirodor.Libraries.Properties;

	/// <summary>
	/// DNS record.
	/// </summary>
	public class DnsRecord : IDnsRecord, IExportable
	{
		/// <summary>
		/// Gets or sets the hostname.
		/// </summary>
		/// <value>The hostname.</value>
		[XmlElement ("host")]
		[Display (Name = "DnsRecord_Hostname", ResourceType = typeof (CommonResources))]
		[ExportProperty]
		public string Hostname
		{
			[MethodImpl (MethodImplOptions.NoInlining)]
			get;
			[MethodImpl (MethodImplOptions.NoInlining)]
			set;
		}

		/// <summary>
		/// Gets or sets the type.
		/// </summary>
		/// <value>The type.</value>
		[XmlElement ("type")]
		[Display (Name = "DnsRecord_Type", ResourceType = typeof (CommonResources))]
		[ExportProperty]
		public DnsRecordType Type
		{
			[MethodImpl (MethodImplOptions.NoInlining)]
			get;
			[MethodImpl (MethodImplOptions.NoInlining)]
			set;
		}

		/// <summary>
		/// Gets or sets the class.
		/// </summary>
		/// <value>The class.</value>
		[XmlElement ("class")]
		[Display (Name = "DnsRecord_Class", ResourceType = typeof (CommonResources))]
		[ExportProperty]
		public DnsRecordClass Class
		{
			[MethodImpl (MethodImplOptions.NoInlining)]
			get;
			[MethodImpl (MethodImplOptions.NoInlining)]
			set;
		}

		/// <summary>
		/// Gets or sets the time to live.
		/// </summary>
		/// <value>The time to live.</value>
		[XmlIgnore]
		[Display (Name = "DnsRecord_Ttl", ResourceType = typeof (CommonResources))]
		[ExportProperty (Identifier = "ttl-timespan")]
		public TimeSpan Ttl
		{
			[MethodImpl (MethodImplOptions.NoInlining)]
			get;
			[MethodImpl (MethodImplOptions.NoInlining)]
			set;
		}

		/// <summary>
		/// Gets or sets the time to live ticks.
		/// </summary>
		/// <value>
		/// The time to live ticks.
		/// </value>
		[XmlElement ("ttl")]
		public long TtlTicks
		{
			// XmlSerializer writes this tick count under "ttl" instead of the TimeSpan, which is
			// XmlIgnore. Reading and writing go through Ttl, so the two always agree.
			[MethodImpl (MethodImplOptions.NoInlining)]
			get
			{
				return Ttl.Ticks;
			}
			[MethodImpl (MethodImplOptions.NoInlining)]
			set
			{
				// Loading XML sets Ttl through this setter; for example 600000000 ticks give 60
				// seconds.
				Ttl = TimeSpan.FromTicks (value);
			}
		}

		/// <summary>
		/// Gets or sets the result.
		/// </summary>
		/// <value>The result.</value>
		[XmlText]
		[Display (Name = "DnsRecord_Result", ResourceType = typeof (CommonResources))]
		[ExportProperty (Identifier = "result")]
		public string Result
		{
			// Serialized as the element's text content rather than as a child element.
			[MethodImpl (MethodImplOptions.NoInlining)]
			get;
			[MethodImpl (MethodImplOptions.NoInlining)]
			set;
		}

		/// <summary>
		/// Returns a <see cref="T:System.String" /> that represents this instance.
		/// </summary>
		/// <returns>A <see cref="T:System.String" /> that represents this instance.</returns>
		[MethodImpl (MethodImplOptions.NoInlining)]
		public override string ToString ()
		{
			// Ttl is shown in whole and fractional seconds, with Class and Type shown by display
			// name, so the format string in Localization must take four arguments in this order.
			return String.Format (Resources.DnsRecordToString, Ttl.TotalSeconds, Class.GetDisplayName (), Type.GetDisplayName (), Result);
		}
	}
}

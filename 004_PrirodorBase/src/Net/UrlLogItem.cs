using Prirodor.API;
using Prirodor.API.Export;
using Common.Res;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;

namespace Prirodor.Base.Net
{
	/// <summary>
	/// Represents an exportable visited URL
	/// </summary>
	/// <seealso cref="T:Prirodor.API.IExportable" />
	public class UrlLogItem : IExportable
	{
		/// <summary>
		/// The entry never changes after construction because all fields are readonly.
		/// </summary>
		private readonly string url;

		private readonly UrlLogSource source;

		private readonly DateTime created;

		/// <summary>
		/// The URL
		/// </summary>
		[ExportProperty(Identifier = "url")]
		[Display(Name = "UrlLogItem_Url", ResourceType = typeof(CommonResources))]
		public string Url
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return url;
			}
		}

		/// <summary>
		/// Gets the source.
		/// </summary>
		/// <value>
		/// The source.
		/// </value>
		[ExportProperty(Identifier = "source")]
		[Display(Name = "UrlLogItem_Source", ResourceType = typeof(CommonResources))]
		public UrlLogSource Source
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return source;
			}
		}

		/// <summary>
		/// The creation date/timestamp
		/// </summary>
		[ExportProperty(Identifier = "created")]
		[Display(Name = "UrlLogItem_Created", ResourceType = typeof(CommonResources))]
		public DateTime Created
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return created;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:Prirodor.Base.Net.UrlLogItem" /> class.
		/// </summary>
		/// <param name="url">The URL</param>
		/// <param name="source">The source.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UrlLogItem(string url, UrlLogSource source)
		{
			// The URL is stored as passed, without validation, so it may be null or relative.
			this.url = url;
			this.source = source;
			// Local time at logging, not the time the response arrived.
			created = DateTime.Now;
		}
	}
}

using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

using Prirodor.API;
using Prirodor.API.Export;
using Prirodor.API.Http;
using Prirodor.Libraries.Analysis;

namespace Prirodor.Libraries.Http
{
	/// <summary>
	/// Provides information about a cookie after analysis.
	/// </summary>
	public class SiteCookie : SiteItem, ISiteCookie, IExportable
	{
		#region PROPERTIES

		/// <summary>
		/// Gets or sets the name of the cookie.
		/// </summary>
		[Display(Name = @"SiteCookie_Name", ResourceType = typeof(Common.Res.CommonResources))]
		[ExportProperty]
		[XmlAttribute("name")]
		public string Name { get; set; }
		#endregion
		/// <summary>
		/// Initializes a new instance of the SiteCookie class.
		/// </summary>
		public SiteCookie()
		{
		}
		/// <summary>
		/// Initializes a new instance of the SiteCookie class.
		/// </summary>
		/// <param name="obj">The cookie to use as the original data source.</param>
		public SiteCookie(PageCookie obj)
		{
			// Only the name is copied from the page cookie. A null obj throws.
			this.Name = obj.Name;
		}
		/// <summary>
		/// Determines if the specified PageCookie object belongs to the same site cookie group as the current instance.
		/// </summary>
		/// <param name="item">The cookie to check for a match.</param>
		public bool Matches(PageCookie item)
		{
			// The comparison is ordinal and case-sensitive, so "SessionId" and "sessionid" form
			// separate groups. Two null names count as a match.
			return String.Equals(this.Name, item.Name, StringComparison.Ordinal);
		}
	}
}

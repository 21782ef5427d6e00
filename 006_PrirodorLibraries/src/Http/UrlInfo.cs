/*
 * Breaks an absolute, non-file URI into string, number and flag parts that are exported and
 * XML-serialized, and turns its query string into an array of name/value parameters. The
 * constructor that takes a Uri checks the URI, copies its parts, keeps the Uri and then builds
 * Parameters from the copied Query. DomainName and Suffix stay null until UpdateDomain is called
 * with a helper. Equality, hashing and ToString rest on the Url string alone.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Web;
using System.Xml.Serialization;
using Prirodor.API;
using Prirodor.API.Export;
using Prirodor.API.Http;
using Prirodor.Libraries.Interfaces;
using Common.Res;

namespace Prirodor.Libraries.Http
{
	/// <summary>
	/// Provide information about an URL.
	/// </summary>
	public class UrlInfo : IUrlInfo, IExportable, INotifyPropertyChanged
	{
		/// <summary>
		/// Gets/sets URL.
		/// </summary>
		[Display(Name = "UrlInfo_Url", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		[XmlElement("url")]
		public string Url { get; set; }
		/// <summary>
		/// Gets/sets the scheme.
		/// </summary>
		[Display(Name = "UrlInfo_Scheme", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		[XmlElement("scheme")]
		public string Scheme { get; set; }
		/// <summary>
		/// Gets/sets the host.
		/// </summary>
		[Display(Name = "UrlInfo_Host", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		[XmlElement("host")]
		public string Host { get; set; }
		/// <summary>
		/// Gets/sets the domain name.
		/// </summary>
		[Display(Name = "UrlInfo_DomainName", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		[XmlElement("domain")]
		public string DomainName { get; set; }
		/// <summary>
		/// Gets/sets the domain suffix.
		/// </summary>
		[Display(Name = "UrlInfo_Suffix", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		[XmlElement("suffix")]
		public string Suffix { get; set; }
		/// <summary>
		/// Gets/sets the authority.
		/// </summary>
		[Display(Name = "UrlInfo_Authority", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		[XmlElement("authority")]
		public string Authority { get; set; }
		/// <summary>
		/// Gets/sets the port.
		/// </summary>
		[Display(Name = "UrlInfo_Port", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		[XmlElement("port")]
		public int Port { get; set; }
		/// <summary>
		/// Gets/sets the query string.
		/// </summary>
		[Display(Name = "UrlInfo_Query", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		[XmlElement("query")]
		public string Query { get; set; }
		/// <summary>
		/// Gets/sets the path.
		/// </summary>
		[Display(Name = "UrlInfo_Path", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		[XmlElement("path")]
		public string Path { get; set; }
		/// <summary>
		/// Gets/sets parameters from the query string.
		/// </summary>
		[Display(Name = "UrlInfo_Parameters", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		[XmlArray("params")]
		[XmlArrayItem("i")]
		public UrlParameter[] Parameters { get; set; }
		/// <summary>
		/// Gets/sets path and query string.
		/// </summary>
		[Display(Name = "UrlInfo_PathAndQuery", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		[XmlElement("path-query")]
		public string PathAndQuery { get; set; }
		/// <summary>
		/// Gets/sets the fragment.
		/// </summary>
		[Display(Name = "UrlInfo_Fragment", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		[XmlElement("fragment")]
		public string Fragment { get; set; }
		/// <summary>
		/// Gets/sets the user informations.
		/// </summary>
		[Display(Name = "UrlInfo_UserInfo", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		[XmlElement("user-info")]
		public string UserInfo { get; set; }
		/// <summary>
		/// Gets if the address is secured or not.
		/// </summary>
		[Display(Name = "UrlInfo_IsSecured", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		[XmlElement("secured")]
		public bool IsSecured { get; set; }
		/// <summary>
		/// Gets if the address points to localhost.
		/// </summary>
		[Display(Name = "UrlInfo_IsLocalhost", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		[XmlElement("localhost")]
		public bool IsLocalhost { get; set; }

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Set only by the Uri constructor; it stays null on instances made with the parameterless
		/// constructor, and UpdateDomain passes it to the helper as it is.
		/// </summary>
		private readonly Uri _uri;

		/// <summary>
		/// Returns a <see cref="UrlInfo"/> object with null value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UrlInfo()
		{
			// Gives a default-built instance an empty parameter array instead of null; every other
			// property keeps its default value.
			Parameters = new UrlParameter[] { };
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UrlInfo(Uri uri)
		{
			if (uri == null)
			{
				throw new ArgumentNullException(CommonResources.GetResourceString("PrirodorPluginResources_ContentWorkerUriIsNull"));
			}
			// The absolute check comes first because Uri.IsFile and Uri.IsUnc throw
			// InvalidOperationException on a relative URI.
			if (uri.IsAbsoluteUri == false)
			{
				throw new ArgumentException(CommonResources.GetResourceString("PrirodorPluginResources_ContentWorkerUriMustBeAbsolute"));
			}
			if (uri.IsFile)
			{
				throw new ArgumentException(CommonResources.GetResourceString("PrirodorPluginResources_ContentWorkerUriIsFile"));
			}
			if (uri.IsUnc)
			{
				throw new ArgumentException(CommonResources.GetResourceString("PrirodorPluginResources_ContentWorkerUriIsFromNetwork"));
			}
			// The value that Equals, GetHashCode and ToString use.
			Url = uri.ToString();
			Scheme = uri.Scheme;
			Host = uri.Host;
			Authority = uri.Authority;
			Port = uri.Port;
			Query = uri.Query;
			Path = uri.AbsolutePath;
			PathAndQuery = uri.PathAndQuery;
			Fragment = uri.Fragment;
			UserInfo = uri.UserInfo;
			IsSecured = Scheme == Uri.UriSchemeHttps;
			IsLocalhost = uri.IsLoopback;
			_uri = uri;
			// Must run after Query is set, since GetParameters reads only that property.
			Parameters = GetParameters();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateDomain(IDomainHelper domainHelper)
		{
			if (domainHelper == null)
				throw new ArgumentNullException(nameof(domainHelper));
			// Both values come from the helper; this class does not check or change them.
			DomainName = domainHelper.GetDomainName(_uri);
			Suffix = domainHelper.GetDomainSuffix(_uri);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			UrlInfo other = obj as UrlInfo;
			if (other == null)
			{
				return false;
			}
			// A case-sensitive ordinal comparison of Url, so two instances with the same Url are
			// equal even if their domain fields differ.
			return Url.Equals(other.Url);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			return Url.GetHashCode();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return Url;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private UrlParameter[] GetParameters()
		{
			List<UrlParameter> l = new List<UrlParameter>();
			// ParseQueryString skips a leading '?' and URL-decodes names and values; repeated
			// names are merged, so "?a=1&b=2&a=3" gives keys "a" and "b", with query["a"] being
			// "1,3".
			NameValueCollection query = HttpUtility.ParseQueryString(Query);
			// A part without '=', such as "flag" in "?flag", is stored under a null key, so one
			// parameter can have a null name.
			foreach (string k in query)
			{
				l.Add(new UrlParameter(k, query[k]));
			}
			// One UrlParameter per distinct name, in the order each name first appears; an empty
			// query gives an empty array.
			return l.ToArray();
		}
	}
}

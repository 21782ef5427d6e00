using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml.Serialization;

using Prirodor.API;
using Prirodor.API.Export;
using Prirodor.API.Http;

namespace Prirodor.Libraries.Http
{
	/// <summary>
	/// Holds http-related data for a site page in an analysis.
	/// </summary>
	public class PageHttp : IPageHttp, IExportable, INotifyPropertyChanged
	{
		#region PROPERTIES

		/// <summary>
		/// Gets or sets the url of the request.
		/// </summary>
		[Display(Name = @"PageHttp_RequestUrl", ResourceType = typeof(Common.Res.CommonResources))]
		[ExportProperty]
		[XmlElement("request-url")]
		public UrlInfo RequestUrl { get; set; }
		/// <summary>
		/// Gets the url of the request.
		/// </summary>
		[XmlIgnore]
		IUrlInfo IPageHttp.RequestUrl
		{
			// The interface view returns the same UrlInfo instance, not a copy.
			get { return RequestUrl; }
		}

		/// <summary>
		/// Gets or sets the url of the response.
		/// </summary>
		[Display(Name = @"PageHttp_ResponseUrl", ResourceType = typeof(Common.Res.CommonResources))]
		[ExportProperty]
		[XmlElement("response-url")]
		public UrlInfo ResponseUrl { get; set; }
		/// <summary>
		/// Gets the url of the response.
		/// </summary>
		[XmlIgnore]
		IUrlInfo IPageHttp.ResponseUrl
		{
			get { return ResponseUrl; }
		}

		/// <summary>
		/// Gets or sets the protocol version.
		/// </summary>
		[XmlIgnore]
		public Version ProtocolVersionObj { get; set; }
		/// <summary>
		/// Gets the protocol version.
		/// </summary>
		[Display(Name = @"PageHttp_ProtocolVersion", ResourceType = typeof(Common.Res.CommonResources))]
		[ExportProperty]
		[XmlElement("protocol-version")]
		public string ProtocolVersion
		{
			// This string form is what gets serialized and exported. For example, Version 1.1 is
			// written as "1.1", and a null version is written as null.
			get { return (ProtocolVersionObj == null) ? null : ProtocolVersionObj.ToString(); }
			// A null or empty string clears the version. Any other string must be in Version
			// format, such as "1.1"; a value like "HTTP/1.1" throws during set, including during
			// XML deserialization.
			set { ProtocolVersionObj = (!String.IsNullOrEmpty(value)) ? new Version(value) : null; }
		}

		/// <summary>
		/// Gets or sets the character set of the page.
		/// </summary>
		[Display(Name = @"PageHttp_CharacterSet", ResourceType = typeof(Common.Res.CommonResources))]
		[ExportProperty]
		[XmlElement("charset")]
		public string CharacterSet { get; set; }

		/// <summary>
		/// Gets or sets the name of the server returned during the response.
		/// </summary>
		[Display(Name = @"PageHttp_Server", ResourceType = typeof(Common.Res.CommonResources))]
		[ExportProperty]
		[XmlElement("server")]
		public string Server { get; set; }

		/// <summary>
		/// Gets or sets the method that was used to request the resource.
		/// </summary>
		[Display(Name = @"PageHttp_Method", ResourceType = typeof(Common.Res.CommonResources))]
		[ExportProperty]
		[XmlElement("method")]
		public string Method { get; set; }

		/// <summary>
		/// Gets or sets the last modified value in the HTTP headers.
		/// </summary>
		[Display(Name = @"PageHttp_LastModified", ResourceType = typeof(Common.Res.CommonResources))]
		[ExportProperty]
		[XmlElement("last-mod")]
		public DateTime LastModified { get; set; }

		/// <summary>
		/// Gets or sets an array of HTTP response headers returned from the server.
		/// </summary>
		[Display(Name = @"PageHttp_Headers", ResourceType = typeof(Common.Res.CommonResources))]
		[XmlArray(@"headers")]
		[XmlArrayItem(@"i")]
		[ExportProperty]
		public PageHeader[] Headers { get; set; }
		/// <summary>
		/// Gets the number of PageHeaders in the Headers array.
		/// </summary>
		[XmlIgnore]
		public int HeadersCount
		{
			// This throws if Headers has been set to null. The constructor starts it empty, so the
			// count is 0 until headers are assigned.
			get { return this.Headers.Length; }
		}
		/// <summary>
		/// Gets an array of IPageHeaders attached to the response.
		/// </summary>
		[XmlIgnore]
		IPageHeader[] IPageHttp.Headers
		{
			// Each read builds a new array, so changes made to the returned array do not reach
			// Headers.
			get { return this.Headers.Cast<IPageHeader>().ToArray(); }
		}

		/// <summary>
		/// Gets or sets an array of cookies returned in the response.
		/// </summary>
		[Display(Name = @"PageHttp_Cookies", ResourceType = typeof(Common.Res.CommonResources))]
		[XmlArray(@"cookies")]
		[XmlArrayItem(@"i")]
		[ExportProperty]
		public PageCookie[] Cookies { get; set; }
		/// <summary>
		/// Gets the number of PageCookies in the Cookies array.
		/// </summary>
		[XmlIgnore]
		public int CookiesCount
		{
			// Like HeadersCount, this throws when Cookies is null and relies on the constructor's
			// empty array.
			get { return this.Cookies.Length; }
		}
		/// <summary>
		/// Gets an array of IPageCookies in the response.
		/// </summary>
		[XmlIgnore]
		IPageCookie[] IPageHttp.Cookies
		{
			// Each read returns a fresh array, separate from Cookies.
			get { return this.Cookies.Cast<IPageCookie>().ToArray(); }
		}

		/// <summary>
		/// Gets or sets the SSL certificate for the SSL protocol.
		/// </summary>
		[Display(Name = @"PageHttp_Certificate", ResourceType = typeof(Common.Res.CommonResources))]
		[ExportProperty]
		[XmlElement("certificate")]
		public Certificate Certificate { get; set; }
		/// <summary>
		/// Gets the number of certificates attached to the response.
		/// </summary>
		[XmlIgnore]
		public int CertificatesCount
		{
			// A page holds at most one certificate, so the count is always 0 or 1.
			get { return (this.Certificate == null) ? 0 : 1; }
		}
		/// <summary>
		/// Gets the SSL certificate for the SSL protocol.
		/// </summary>
		[XmlIgnore]
		ICertificate IPageHttp.Certificate
		{
			get { return this.Certificate; }
		}

		#endregion

		#region EVENTS

		/// <summary>
		/// Triggers when a property value is changed on the current instance.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion

		/// <summary>
		/// Initializes a new instance of the PageHttp class.
		/// </summary>
		public PageHttp()
		{
			// Both arrays start empty rather than null, so the count properties and interface
			// casts work before any data is assigned.
			Cookies = new PageCookie[0];
			Headers = new PageHeader[0];
		}
	}
}

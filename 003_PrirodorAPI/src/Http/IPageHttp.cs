namespace Prirodor.API.Http
{
	using System;
	using IO = System.IO;

	/// <summary> Provides detailed information about HTTP request and response of a page. </summary>
	public interface IPageHttp : IExportable
	{
		/// <summary> Gets the request URL and related information. </summary>
		IUrlInfo RequestUrl { get; }

		/// <summary> Gets the final request URL after all redirects and related information. </summary>
		IUrlInfo ResponseUrl { get; }

		/// <summary> Gets the HTTP protocol version. </summary>
		Version ProtocolVersionObj { get; }

		/// <summary> Gets the character set from <see cref="IPageHttp.ContentType"/>. </summary>
		string CharacterSet { get; }

		/// <summary> Gets the http server name. </summary>
		string Server { get; }

		/// <summary> Gets the HTTP request method used. </summary>
		string Method { get; }

		/// <summary> Gets the last modified date, as reported by the HTTP response. </summary>
		DateTime LastModified { get; }

		/// <summary> Gets the list of HTTP response headers returned by the server. </summary>
		IPageHeader[] Headers { get; }

		/// <summary> Gets the list of HTTP response cookies returned by the server. </summary>
		IPageCookie[] Cookies { get; }
		
		/// <summary> Gets the security certificate. </summary>
		ICertificate Certificate { get; }
	}
}

namespace Prirodor.API.Http
{
	/// <summary> Provides lexical information about a URL. </summary>
	public interface IUrlInfo : IExportable
	{
		/// <summary> Gets the absolute uri pertaining to this URL. </summary>
		string Url { get; }

		/// <summary> Gets the scheme name of this URL. </summary>
		string Scheme { get; }

		/// <summary> Gets the host component of this URL. </summary>
		string Host { get; }

		/// <summary> Gets the name of the domain. </summary>
		string DomainName { get; }

		/// <summary> Gets the domain suffix. </summary>
		string Suffix { get; }

		/// <summary> Gets the Domain Name System (DNS) host name or IP address and the port number for a server, as specified by URL. </summary>
		string Authority { get; }

		/// <summary> Gets the port number of this URL. </summary>
		int Port { get; }

		/// <summary> Gets this URL's query information. </summary>
		string Query { get; }

		/// <summary> Gets the absolute path of this URL. </summary>
		string Path { get; }

		/// <summary> Gets the absolute query path of this URL. </summary>
		string PathAndQuery { get; }

		/// <summary> Gets this URL's fragment portion. </summary>
		string Fragment { get; }

		/// <summary> Gets the URI user information. </summary>
		string UserInfo { get; }

		/// <summary> Gets a value that indicates whether the URI uses a secured transport or not. </summary>
		bool IsSecured { get; }

		/// <summary> Gets a value indicating whether the URL is a localhost (loopback) URL. </summary>
		bool IsLocalhost { get; }
	}
}

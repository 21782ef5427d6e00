namespace Prirodor.API.Http
{
	using System;
	using System.Net;
	using IO = System.IO;

	/// <summary> Represents a web response. </summary>
	public interface IWebResponse : IDisposable
	{
		/// <summary> Gets the URI of the Internet resource that actually responded to the request. </summary>
		Uri ResponseUri { get; }

		/// <summary> Gets the status of the response. </summary>
		StatusCode StatusCode { get; }

		/// <summary> Gets the method that is used to encode the body of the response. </summary>
		string ContentEncoding { get; }

		/// <summary> Gets the content type of the response. </summary>
		string ContentType { get; }

		/// <summary> Gets the collection of header name/value pairs associated with the response. </summary>
		WebHeaderCollection Headers { get; }

		/// <summary> Gets the version of the protocol that is used in the response. </summary>
		Version ProtocolVersion { get; }

		/// <summary> Gets the character set used by the response. </summary>
		string CharacterSet { get; }

		/// <summary> Gets the last date and time that the contents of the response were modified. </summary>
		DateTime LastModified { get; }

		/// <summary> Gets the name of the server that sent the response. </summary>
		string Server { get; }

		/// <summary> Gets the method that is used to return the response. </summary>
		string Method { get; }
		
		/// <summary> Returns the data stream from the Internet resource. </summary>
		/// <returns> An IO.Stream instance that contains the bytes received from the Internet resource. </returns>
		IO.Stream GetResponseStream();

		/// <summary> Gets the value of the specified header. </summary>
		/// <param name="headerName">The name of a header. </param>
		/// <returns> If non-empty, the value of the response header. </returns>
		string GetResponseHeader(string headerName);
	}
}

namespace Prirodor.API.LinksChecking
{
	using System;
	using Content = Prirodor.API.Content;
	using Http = Prirodor.API.Http;
	using Load = Prirodor.API.Load;

	/// <summary> Represents a link check. </summary>
	public interface ILinkCheck : IExportable
	{
		/// <summary> Gets the URL to be checked. Cannot be null. </summary>
		string Url { get; }

		/// <summary> Gets the destination type (local, external, javascript, phone number, anchor...). </summary>
		Content.DestinationType DestinationType { get; }

		/// <summary> Gets the resource type. </summary>
		ResourceType ResourceType { get; }

		/// <summary> Gets one or more links with the same absolute URL. Each occurence represents a page and its anchor (or resource it is on). </summary>
		ILinkOccurrence[] Occurrences { get; }

		/// <summary> Gets the status code; can be between one hundred and five hundred (HTTP). </summary>
		int StatusCode { get; }

		/// <summary> Gets the exact status description; can be compared to HttpStatusCode. </summary>
		Http.StatusCode StatusDescription { get; }

		/// <summary> Gets the value indicating a internal request processing status. </summary>
		Http.ExceptionStatus? ExceptionStatus { get; }

		/// <summary> Gets the error message, if any. Only available if this link has been checked by an external instance of the broker. </summary>
		string ErrorMessage { get; }

		/// <summary> Gets a value indicating whether the link is valid (HTTP 200 OK only)? </summary>
		bool? Valid { get; }

		/// <summary> Gets the link load time. </summary>
		TimeSpan LoadTime { get; }

		/// <summary> Gets the content type of the resource the current link points to, if available. We have used the Content-Type header, if available. </summary>
		string ContentType { get; }

		/// <summary> Gets the length of the resource, as reported by the web server. We have used the Content-Length header, if available. </summary>
		long? ContentLength { get; }

		/// <summary> Gets the time when the check was performed. </summary>
		DateTime? CheckDateTime { get; }

		/// <summary> Gets the link check status. </summary>
		LinkCheckStatus Status { get; }

		/// <summary> Gets the link check headers. </summary>
		ILinkCheckHeader[] Headers { get; }

		/// <summary> Gets a value indicating whether the resource can be cached (e.g. true if the HTTP response contains a Cache-Control header which indicates the resource can be cached; false if successfully determined the resource is not cacheable; otherwise null. </summary>
		bool? IsCacheable { get; }

		/// <summary> Gets the HTTP Cache-Control duration, or the cache duration set by the Expires HTTP response header. </summary>
		TimeSpan? CacheDuration { get; }

		/// <summary> Gets the resource minification information. </summary>
		Load.IMinificationResult Minification { get; }

		/// <summary> Gets the source code of the current link, if this link represents a content. If the content wasn't downloaded, returns null. </summary>
		string SourceCode { get; }

		/// <summary> Gets the not-yet-decoded bytes of the current link, if this link represents a content. If the content wasn't downloaded, returns null. </summary>
		byte[] ContentBytes { get; }
	}
}

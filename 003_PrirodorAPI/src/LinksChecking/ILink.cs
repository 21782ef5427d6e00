namespace Prirodor.API.LinksChecking
{
	using System;

	using Content = Prirodor.API.Content;
	using Html = Prirodor.API.Html;

	/// <summary> Encapsulates a link to another site or data domain. </summary>
	public interface ILink : IExportable
	{
		/// <summary> Gets the absolute URL (decoded/ToString) </summary>
		string AbsoluteUrl { get; }

		/// <summary> Gets the absolute URL (Unicode/DnsSafeHost) </summary>
		string UnicodeAbsoluteUrl { get; }

		/// <summary> Gets a value indicating whether Unicode URL is different from the "original" ToString URL </summary>
		bool IsUnicodeUrlDifferent { get; }

		/// <summary> Gets the data URL, if supported. Otherwise null. </summary>
		Html.IDataUrl DataUrl { get; }

		/// <summary> Gets a value indicating whether this instance is a valid data URL. </summary>
		bool IsDataUrl { get; }

		/// <summary> Gets an URI object for this link, if possible. Otherwise null. </summary>
		Uri Uri { get; }

		/// <summary> Gets the destination type (local or external). </summary>
		Content.DestinationType DestinationType { get; }

		/// <summary> Gets the type of the resource associated with this link (Link, Image, Resource...) </summary>
		ResourceType ResourceType { get; }

		/// <summary> Gets the link check associated with this link, if any. If there is none, returns null. </summary>
		ILinkCheck LinkCheck { get; }

		/// <summary>
		/// Gets the length of the resource, as reported by the web server. We have used the Content-Length header, if available.
		/// </summary>
		long? ContentLength { get; }
	}
}

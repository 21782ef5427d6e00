namespace Prirodor.API.Http
{
	/// <summary> Represents a site object containing URLs of all pages where a specific content type was found. </summary>
	public interface ISiteContentType : IExportable
	{
		/// <summary> Gets the content type. </summary>
		string ContentType { get; }

		/// <summary> Gets the number of pages where the same content type was found. </summary>
		int Count { get; }

		/// <summary> Gets the URLs of all pages where the same content type was found. </summary>
		string[] Urls { get; }
	}
}

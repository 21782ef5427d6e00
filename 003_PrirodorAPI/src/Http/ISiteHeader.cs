namespace Prirodor.API.Http
{
	/// <summary> Represents a site object containing URLs of all pages where a specific HTTP response header key was found. </summary>
	public interface ISiteHeader : IExportable
	{
		/// <summary> Gets the HTTP header key. </summary>
		string Key { get; }

		/// <summary> Gets all unique header values for this header key for all pages. </summary>
		string[] Values { get; }

		/// <summary> Gets the number of pages where the same header key was found. </summary>
		int Count { get; }

		/// <summary> Gets the list of URLs where the header key was found. </summary>
		string[] Urls { get; }
	}
}

namespace Prirodor.API.Http
{
	/// <summary> Represents other instances of the same response status code and description. </summary>
	public interface ISiteStatusCode : IExportable
	{
		/// <summary> Gets the status description of the HTTP response. </summary>
		StatusCode StatusDescription { get; }

		/// <summary> Gets the value of the status code of the HTTP response. </summary>
		int StatusCode { get; }

		/// <summary> Gets the number of URLs where the same status code and status description combination was found. </summary>
		int Count { get; }

		/// <summary> Gets the URLs where the same status code and status description combination was found. </summary>
		string[] Urls { get; }
	}
}

namespace Prirodor.API.Load
{
	/// <summary> Represents a URL which was skipped by the Crawler and not listed among the results because it contains an unsupported content (MIME) type. </summary>
	public interface IUnsupportedContentTypeUrl : ISkippedUrl
	{
		/// <summary> Gets the unsupported content type which caused an incident. </summary>
		string ContentType { get; }
	}
}

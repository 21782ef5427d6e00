namespace Prirodor.API.Load
{
	/// <summary> Represents a URL which was skipped by the Crawler because it is the same as the previously crawled URL (redirect). The client application may use this information e.g. to indicate that maximum requests exceeded because of too many redirects, or similar. </summary>
	public interface ISiteSkippedRedirect : ISkippedUrl
	{
		/// <summary> Gets the redirect destination URL (resource new location). </summary>
		string RedirectUrl { get; }
	}
}

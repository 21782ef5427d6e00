namespace Prirodor.API.Load
{
	/// <summary> Represents a URL which was skipped by the Crawler and not listed among the results. </summary>
	public interface ISiteRestriction : ISkippedUrl
	{
		/// <summary> Gets the index restriction type. </summary>
		IndexRestriction Restriction { get; }
	}
}

namespace Prirodor.API.Load
{
	/// <summary> Represents a skipped URL and the reason it was skipped. </summary>
	public interface ISkippedUrl : IExportable
	{
		/// <summary> Gets the skipped URL. </summary>
		string Url { get; }

		/// <summary> Gets the reason why the URL was skipped (translation required for non-English readability). </summary>
		string Reason { get; }

		/// <summary> Gets the skipped URL type. Replaces the infamous "exception" property. </summary>
		SkippedUrlType Type { get; }
	}
}

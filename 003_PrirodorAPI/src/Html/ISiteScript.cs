namespace Prirodor.API.Html
{
	using Prirodor.API.LinksChecking;

	/// <summary> Represents another instance of the same HTML script link. </summary>
	public interface ISiteScript : IHasLinkCheck, IExportable
	{
		/// <summary> Gets the absolute Url associated with the script. </summary>
		string Url { get; }

		/// <summary> Gets the number of URLs where the same script was found. </summary>
		int Count { get; }

		/// <summary> Gets the URLs where the script was found. </summary>
		string[] Urls { get; }
	}
}

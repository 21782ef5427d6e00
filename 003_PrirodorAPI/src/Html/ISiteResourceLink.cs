namespace Prirodor.API.Html
{
	using Prirodor.API.LinksChecking;

	/// <summary> Represents another instance of the same HTML link resource. </summary>
	public interface ISiteResourceLink : IHasLinkCheck, IExportable
	{
		/// <summary> Gets the absolute Url associated with the link. </summary>
		string Url { get; }

		/// <summary> Gets the number of URLs where the same link was found. </summary>
		int Count { get; }

		/// <summary> Gets the URLs where the link was found. </summary>
		string[] Urls { get; }
	}
}

namespace Prirodor.API.LinksChecking
{
	using Prirodor.API.Analysis;

	/// <summary> Each occurrence represents a page (and/or resource) and its anchor or position. </summary>
	public interface ILinkOccurrence : IExportable, IHasSourcePositions
	{
		/// <summary> Gets the page. </summary>
		ISitePage Page { get; }
	}
}

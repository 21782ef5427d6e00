namespace Prirodor.API.Html
{
	using Prirodor.API.Analysis;
	using Prirodor.API.LinksChecking;

	/// <summary> Represents an HTML script. </summary>
	public interface IPageScript : IHasSourcePosition, IHasSourcePositions, IHasLink, IExportable
	{
		/// <summary> Gets the absolute Url to the script. </summary>
		string Source { get; }

		/// <summary> Gets the type of the script. </summary>
		string Type { get; }
		
		/// <summary> Gets a value indicating whether the `async` flag is present. </summary>
		bool Async { get; }
		
		/// <summary> Gets a value indicating whether the `defer` flag is present. </summary>
		bool Defer { get; }
		
		/// <summary> Gets the `charset` attribute. </summary>
		string Charset { get; }
	}
}

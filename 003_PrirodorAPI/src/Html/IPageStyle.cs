namespace Prirodor.API.Html
{
	using Prirodor.API.Analysis;

	/// <summary> Represents an HTML style sheet. </summary>
	public interface IPageStyle : IHasSourcePosition, IHasSourcePositions, IExportable
	{		
		/// <summary> Gets the type of the style, if specified in the `type` attribute. </summary>
		string Type { get; }
		
		/// <summary> Gets the `media` attribute. </summary>
		string Media { get; }
		
		/// <summary> Gets a value indicating whether styles apply to an ancestor element. </summary>
		bool Scoped { get; }
	}
}

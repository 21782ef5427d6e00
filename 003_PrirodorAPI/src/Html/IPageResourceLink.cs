namespace Prirodor.API.Html
{
	using Prirodor.API.Analysis;
	using Prirodor.API.LinksChecking;

	/// <summary> Represents an HTML resource link. </summary>
	public interface IPageResourceLink : IHasSourcePosition, IHasSourcePositions, IHasLink, IExportable
	{
		/// <summary> Gets the absolute Url to the resource. </summary>
		string Href { get; }

		/// <summary> Gets the type of the resource. </summary>
		string Type { get; }

		/// <summary> Gets the value of the `rel` attribute. </summary>
		string Rel { get; }

		/// <summary> Gets the value of the `media` attribute. </summary>
		string Media { get; }
	}
}

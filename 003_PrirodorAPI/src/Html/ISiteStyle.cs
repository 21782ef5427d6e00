namespace Prirodor.API.Html
{
	/// <summary> Represents another instance of the same HTML style element. </summary>
	public interface ISiteStyle : IExportable
	{
		/// <summary> Gets the absolute Url of the source file of the referenced external style sheet. </summary>
		string Url { get; }

		/// <summary> Gets the list of all unique styles. </summary>
		string Styles { get; }
	}
}

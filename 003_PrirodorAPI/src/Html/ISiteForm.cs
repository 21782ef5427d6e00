namespace Prirodor.API.Html
{
	/// <summary> Represents another instance of the same form with its `action` attribute (absolute Url). </summary>
	public interface ISiteForm : IExportable
	{
		/// <summary> Gets the absolute Url specified in the `action` attribute. </summary>
		string Url { get; }

		/// <summary> Gets the method specified in the `method` attribute. </summary>
		string Method { get; }

		/// <summary> Gets the number of URLs where the same form was found. </summary>
		int Count { get; }

		/// <summary> Gets the URLs where the form was found. </summary>
		string[] Urls { get; }
	}
}

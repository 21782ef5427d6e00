namespace Prirodor.API.Html
{
	/// <summary> Represents another instance of the same data URL. </summary>
	public interface ISiteDataUrl : IExportable
	{		
		/// <summary> Gets the data url. </summary>
		IDataUrl DataUrl { get; }

		/// <summary> Gets the number of URLs where this data URL was found. </summary>
		int Count { get; }

		/// <summary> Gets the URLs where the same data url was found. </summary>
		string[] Urls { get; }
	}
}

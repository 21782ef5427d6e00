namespace Prirodor.API.Load
{
	/// <summary> Contains information about URL load time. </summary>
	public interface IPageContentSize : IExportable
	{
		/// <summary> Gets a value indicating how the page/content size detail was calculated. </summary>
		ContentSizeState State { get; }

		/// <summary> Gets the length of the HTML. </summary>
		long SourceCode { get; }

		/// <summary> Gets the total size of the page (all contents/resources including the source). </summary>
		long Total { get; }

		/// <summary> Gets the overview of all embedded resources' sizes: minimum, maximum, average and sum. </summary>
		IContentSizeOverview Resources { get; }

		/// <summary> Gets the overview of all image sizes: minimum, maximum, average and sum. </summary>
		IContentSizeOverview Images { get; }

		/// <summary> Gets the overview of all JavaScript file sizes: minimum, maximum, average and sum. </summary>
		IContentSizeOverview Scripts { get; }

		/// <summary> Gets the overview of all web resource link (CSS) sizes: minimum, maximum, average and sum. </summary>
		IContentSizeOverview ResourceLinks { get; }
	}
}

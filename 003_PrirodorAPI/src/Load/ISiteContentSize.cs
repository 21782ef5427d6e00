namespace Prirodor.API.Load
{
	/// <summary> Represents another occurrence of the same resource type and its aggregate content sizes. </summary>
	public interface ISiteContentSize : IExportable
	{
		/// <summary> Gets the name of the asset (resources, images, scripts, resource links, or page). </summary>
		string Name { get; }

		/// <summary> Gets the aggregated content sizes (average, minimum, maximum and sum). </summary>
		IContentSizeOverview Detail { get; }
	}
}

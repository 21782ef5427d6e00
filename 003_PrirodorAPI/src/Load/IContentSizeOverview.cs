namespace Prirodor.API.Load
{
	/// <summary> Contains aggregated content sizes (maximum, minimum, average and sum). </summary>
	public interface IContentSizeOverview : IExportable
	{
		/// <summary> Gets a value indicating whether there are no resources contained. If this is true, then Min and Max are always null property values. Otherwise, the minimum and maximum values must be verified against null. </summary>
		bool IsEmpty { get; }

		/// <summary> Gets the minimum content size in bytes. May be null. </summary>
		long? Min { get; }

		/// <summary> Gets the maximum content size in bytes. May be null. </summary>
		long? Max { get; }
		
		/// <summary> Gets the average content size in bytes. May be null. </summary>
		long? Avg { get; }
		
		/// <summary> Gets the total content size (sum of all resources) in bytes. May be null. </summary>
		long? Sum { get; }
	}
}

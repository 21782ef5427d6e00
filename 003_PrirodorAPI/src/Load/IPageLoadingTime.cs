namespace Prirodor.API.Load
{
	using System;

	/// <summary> Represents a loading time entry for a URL and connection speed. </summary>
	public interface IPageLoadingTime : IExportable
	{
		/// <summary> Gets the connection speed in bytes per second. </summary>
		long SpeedBytesPerSecond { get; }

		/// <summary> Gets the connection speed in a more readable format, bits per second, kilobits per second or megabits per second. </summary>
		string SpeedText { get; }
		
		/// <summary> Gets the time required to download the source. </summary>
		TimeSpan SourceDownloadTime { get; }
		
		/// <summary> Gets the time required to download all resources. </summary>
		TimeSpan ResourcesDownloadTime { get; }
		
		/// <summary> Gets the total download time. </summary>
		TimeSpan TotalDownloadTime { get; }
	}
}

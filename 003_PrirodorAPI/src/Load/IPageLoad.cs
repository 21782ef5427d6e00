namespace Prirodor.API.Load
{
	using Http = Prirodor.API.Http;

	/// <summary> Contains information about URL load time. </summary>
	public interface IPageLoad : IExportable
	{
		/// <summary> Gets the last error description. </summary>
		string ErrorMessage { get; }

		/// <summary> Gets the exception status. </summary>
		Http.ExceptionStatus ExceptionStatus { get; }

		/// <summary> Gets the calculated checksum. </summary>
		IPageChecksum[] Checksum { get; }

		/// <summary> Gets the loading times in bytes per second. </summary>
		IPageLoadingTime[] LoadingTime { get; }

		/// <summary> Gets the page content size overview and other metadata. </summary>
		IPageContentSize ContentSize { get; }

		/// <summary> Gets the source code minification result. </summary>
		IMinificationResult Minification { get; }
	}
}

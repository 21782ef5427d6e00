namespace Prirodor.API.Load
{
	/// <summary> Represents a minification result. </summary>
	public interface IMinificationResult : IExportable
	{
		/// <summary> Gets a value indicating whether the resource is minified or not. May be null. </summary>
		bool? IsMinified { get; }

		/// <summary> Gets a value indicating how many percent of the source code is removed by the minification. Null if it's not applicable or unknown. </summary>
		double? MinifiedPercent { get; }

		/// <summary> Gets the length of the content, if minified. Null if it's not applicable or unknown. </summary>
		long? MinifiedLength { get; }
	}
}

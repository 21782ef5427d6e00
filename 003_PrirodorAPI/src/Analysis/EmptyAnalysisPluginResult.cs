namespace Prirodor.API.Analysis
{
	/// <summary>
	/// Represents analysis result which declares that plugin doesn't have data to display.
	/// </summary>
	/// <seealso cref="Prirodor.API.Analysis.AnalysisPluginResult" />
	public sealed class EmptyAnalysisPluginResult : AnalysisPluginResult
	{
	}
}

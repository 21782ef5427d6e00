namespace Prirodor.API.Analysis
{
	/// <summary>
	/// Represents the base class for analysis plugins.
	/// </summary>
	/// <seealso cref="APlugin" />
	public abstract class AnalysisPlugin : APlugin
	{
		#region Public methods

		/// <summary>
		/// Executes plugin logic.
		/// </summary>
		/// <param name="context">The plugin execution context.</param>
		/// <returns>Result of execution.</returns>
		public abstract AnalysisPluginResult Execute(AnalysisPluginContext context);

		#endregion
	}
}

namespace Prirodor.API.SEO
{
	/// <summary>
	/// Represents the base class for SEO plugins.
	/// </summary>
	/// <seealso cref="AnalysisPlugin" />
	public abstract class SeoTipPlugin : APlugin
	{
		#region Public methods

		/// <summary>
		/// Executes plugin logic.
		/// </summary>
		/// <param name="context">The plugin execution context.</param>
		/// <returns>
		/// Result of execution.
		/// </returns>
		public abstract SeoTipPluginResult Execute(SeoTipPluginContext context);

		#endregion
	}
}

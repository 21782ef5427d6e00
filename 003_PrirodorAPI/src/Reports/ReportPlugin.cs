namespace Prirodor.API.Reports
{
	/// <summary>
	/// Represents the base class for all report plugins.
	/// </summary>
	/// <seealso cref="APlugin" />
	public abstract class ReportPlugin : APlugin
	{
		#region Public methods

		/// <summary>
		/// Executes plugin logic. 
		/// </summary>
		/// <param name="context">The plugin analysis context.</param>
		/// <returns>The result of plugin execution.</returns>
		public abstract ReportPluginResult Execute(ReportPluginContext context);

		#endregion
	}
}

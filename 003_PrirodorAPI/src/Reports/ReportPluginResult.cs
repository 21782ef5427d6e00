namespace Prirodor.API.Reports
{
	/// <summary>
	/// Represents the result of execution of <see cref="ReportPlugin"/> producing report.
	/// </summary>
	public abstract class ReportPluginResult
	{
	}
}

namespace Prirodor.API.Reports
{
	/// <summary>
	/// Represents the result of <see cref="ReportPlugin"/> which returns DDL to generate report.
	/// </summary>
	/// <seealso cref="Prirodor.API.Reports.ReportPluginResult" />
	public sealed class MigraDocReportPluginResult : ReportPluginResult
	{
		#region Public properties

		/// <summary>
		/// Gets a DDL string generated from MidraDoc document.
		/// </summary>
		/// <remarks>
		/// Defines document which custom plugin generates.
		/// </remarks>
		public string Ddl { get; }

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="MigraDocReportPluginResult" /> class.
		/// </summary>
		/// <param name="ddl">The DDL.</param>
		public MigraDocReportPluginResult(string ddl)
		{
			// No validation is done, so Ddl may be null or empty.
			Ddl = ddl;
		}
	}
}

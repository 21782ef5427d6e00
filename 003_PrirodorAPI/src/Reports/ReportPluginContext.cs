using System;
using Prirodor.API.Analysis;

namespace Prirodor.API.Reports
{
	/// <summary>
	/// Represent the execution context of <see cref="ReportPlugin"/>.
	/// </summary>
	public class ReportPluginContext
	{
		private readonly IAnalysisData _data;
		private readonly IReportSettings _reportSettings;

		#region Public properties

		/// <summary>
		/// Gets the analysis data.
		/// </summary>
		public IAnalysisData Data => _data;

		/// <summary>
		/// Gets the report settings.
		/// </summary>
		public IReportSettings ReportSettings => _reportSettings;

		#endregion

		internal ReportPluginContext(IAnalysisData data, IReportSettings reportSettings)
		{
			// Both dependencies are required, so Data and ReportSettings are never null for report
			// plugins.
			_data = data ?? throw new ArgumentNullException("data");
			_reportSettings = reportSettings ?? throw new ArgumentNullException("reportSettings");
		}
	}
}

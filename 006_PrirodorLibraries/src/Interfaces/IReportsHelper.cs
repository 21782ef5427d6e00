using System;
using Prirodor.API.Reports;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Plugins;
using Prirodor.Libraries.Reports.Settings;

namespace Prirodor.Libraries.Interfaces
{
    public interface IReportsHelper
    {
        void GenerateReportAsync(PluginWrapper<ReportPlugin> report, AnalysisData data, ReportSettings settings, Action<ReportPluginResult> callback);
    }
}

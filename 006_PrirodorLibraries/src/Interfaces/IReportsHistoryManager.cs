using System;
using Prirodor.API.Reports;
using Prirodor.Libraries.Plugins;
using Prirodor.Libraries.Reports;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// The report setups used before, per report.
    /// </summary>
    public interface IReportsHistoryManager
    {
        void Initialize();
        ReportSetup GetSetup(PluginWrapper<ReportPlugin> report);
        void SaveSetup(ReportSetup setup);
        void Export(ReportSetup setup);
        void Import(Action<ReportSetup> finishAction);
    }
}

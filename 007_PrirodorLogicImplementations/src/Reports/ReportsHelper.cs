/*
 * Runs a report plugin through a task worker and passes its result to a callback supplied by the
 * caller. If the plugin throws, the error is reported to the plugins manager and shown to the user
 * in an error dialog. The callback then receives null instead of a result.
 */
using System;
using Prirodor.API.Analysis;
using Prirodor.API.Reports;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Plugins;
using Prirodor.Libraries.Reports.Settings;

namespace Prirodor.Logic.Implementations.Reports
{
    // Main class to handle reports.
    public class ReportsHelper : IReportsHelper
    {
        private readonly IPluginsManager pluginsManager;
        private readonly IDialogHelper dialogHelper;
        private readonly ITaskWorkerFactory taskWorkerFactory;

        public ReportsHelper(IPluginsManager pluginsManager, IDialogHelper dialogHelper, ITaskWorkerFactory taskWorkerFactory)
        {
            this.taskWorkerFactory = taskWorkerFactory;
            this.pluginsManager = pluginsManager ?? throw new ArgumentNullException(nameof(pluginsManager));
            this.dialogHelper = dialogHelper ?? throw new ArgumentNullException(nameof(dialogHelper));
            this.taskWorkerFactory = taskWorkerFactory ?? throw new ArgumentNullException(nameof(taskWorkerFactory));
        }

        public void GenerateReportAsync(PluginWrapper<ReportPlugin> report, AnalysisData data, ReportSettings settings, Action<ReportPluginResult> callback)
        {
            if (report == null)
                throw new ArgumentNullException(nameof(report));

            if (data == null)
                throw new ArgumentNullException(nameof(data));

            if (settings == null)
                throw new ArgumentNullException(nameof(settings));

            if (callback == null)
                throw new ArgumentNullException(nameof(callback));

            // The worker is typed on ReportPluginResult and has no follow-up action. OnFinish
            // forwards args.Result, so the callback runs after the work step returns, with either
            // a plugin result or null.
            taskWorkerFactory.Create<ReportPluginResult>(Common.Res.CommonResources.Title_ReportGeneration, TaskWorkerAction.None)
                .DoWork((w, p) =>
                    {
                        try
                        {
                            // A new context wraps this call's analysis data and settings for each
                            // run of the plugin.
                            return report.Data.Value.Execute(new ReportPluginContext(data, settings));
                        }
                        catch (Exception ex)
                        {
                            // The exception is caught inside the work step so the failure is tied
                            // to this plugin's metadata and shown as a formatted message.
                            // Returning null still lets OnFinish call the callback, with null
                            // marking the failure.
                            pluginsManager.InvokePluginError(report.Metadata, ex);
                            dialogHelper.ShowError(Common.TextHelper.StringFormat(Common.Res.CommonResources.ReportsHelper_Text_ReportGeneratingFailed, ex.Message));
                            return null;
                        }
                    })
                .OnFinish(args => callback(args.Result))
                .Run();
        }
    }
}

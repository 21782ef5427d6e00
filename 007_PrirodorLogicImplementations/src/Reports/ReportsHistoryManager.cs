/*
 * Keeps an in-memory list of report setups, backed by one XML file per report identifier in the
 * reports folder. Initialize loads that folder. GetSetup reads from the list, and SaveSetup
 * updates the list and writes the report's file. Export writes a setup to a file the user picks,
 * and Import reads one back through a task worker without adding it to the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Plugins;
using Prirodor.Libraries.Reports;
using Prirodor.API.Reports;
using Common.Res;

namespace Prirodor.Logic.Implementations.Reports
{
    // Helper class to manage report history.
    public sealed class ReportsHistoryManager : IReportsHistoryManager
    {
        /// <summary>
        /// SaveSetup keeps one entry per report ID here. List order is load or save order, not use
        /// order, so GetSetup sorts by LastUsed itself.
        /// </summary>
        private readonly List<ReportSetup> history = new List<ReportSetup>();
        private readonly string reportsFolder;
        private readonly IInitializationManager initializationManager;
        private readonly IDialogHelper dialogHelper;
        private readonly ISoftwareDefaults softwareDefaults;
        private readonly ITaskWorkerFactory taskWorkerFactory;

        public ReportsHistoryManager(IStorageProvider storageProvider, IInitializationManager initializationManager, IDialogHelper dialogHelper,
            ISoftwareDefaults softwareDefaults, ITaskWorkerFactory taskWorkerFactory)
        {
            this.initializationManager = initializationManager ?? throw new ArgumentNullException(nameof(initializationManager));
            this.dialogHelper = dialogHelper ?? throw new ArgumentNullException(nameof(dialogHelper));
            this.softwareDefaults = softwareDefaults ?? throw new ArgumentNullException(nameof(softwareDefaults));
            // The folder path is resolved once. A null provider, or a null path from it, ends the
            // ?. chain in null and throws through ??.
            reportsFolder = storageProvider?.GetFolderPath(Prirodor.Libraries.Consts.CommonFolderReports) ?? throw new ArgumentNullException(nameof(storageProvider));
            this.taskWorkerFactory = taskWorkerFactory ?? throw new ArgumentNullException(nameof(taskWorkerFactory));
        }

        public void Initialize()
        {
            // Only files with the XML extension directly in the folder are scanned, not
            // subfolders.
            foreach (string file in System.IO.Directory.GetFiles(reportsFolder, "*" + Prirodor.Libraries.Consts.XmlFileExtension))
            {
                ReportSetup setup = LoadFileOrDefault(file);

                // Unreadable files and files from incompatible versions are reported to the
                // initialization manager and skipped. The remaining files still load.
                if (setup == null)
                    initializationManager.InvalidFile(InitializationSource.ReportsHistory, file);
                else if (!setup.Info.IsCompatible(softwareDefaults))
                    initializationManager.InvalidFileVersion(InitializationSource.ReportsHistory, file, setup.Info.MinVersion);
                else
                    history.Add(setup);
            }
        }

        public ReportSetup GetSetup(PluginWrapper<ReportPlugin> report)
        {
            if (report == null)
                throw new ArgumentNullException(nameof(report));

            // A setup saved for this exact report is returned as is. SingleOrDefault throws if two
            // entries share the ID.
            ReportSetup existingSetup = history.SingleOrDefault(i => i.Info.ReportId == report.Metadata.Identifier);

            if (existingSetup != null)
                return existingSetup;

            // Otherwise the settings of the most recently used setup of any report seed the new
            // one. For example, if report B was used after report A, a first-time report C starts
            // from B's settings. With an empty history, Create gets null settings.
            ReportSetup lastSetup = history.OrderByDescending(i => i.Info.LastUsed).FirstOrDefault();

            return lastSetup == null ? ReportSetup.Create(report, null) : ReportSetup.Create(report, lastSetup.Settings);
        }

        public void SaveSetup(ReportSetup setup)
        {
            if (setup == null)
                throw new ArgumentNullException(nameof(setup));

            // Removing the old entry before appending keeps one entry per report ID and moves it
            // to the end.
            ReportSetup existingSetup = history.SingleOrDefault(i => i.Info.ReportId == setup.Info.ReportId);

            // Replace last setup of plugin.
            if (existingSetup != null)
                history.Remove(existingSetup);

            // Stamping LastUsed with local time makes this setup the one GetSetup's fallback picks
            // next.
            setup.Info.LastUsed = DateTime.Now;

            // Add new/updated setup to end of list.
            history.Add(setup);

            // Save to disk
            string setupPath = GetFilePath(setup.Info.ReportId);

            // The path depends only on the report ID, so saves for the same report target the same
            // file, which Initialize reads back.
            setup.Save(setupPath);
        }

        public void Export(ReportSetup setup)
        {
            if (setup == null)
                throw new ArgumentNullException(nameof(setup));

            // The chosen file path reaches the work step as p.
            taskWorkerFactory.Create(Common.Res.CommonResources.Title_ReportHistory, TaskWorkerAction.None)
                .SetPremiumFeature()
                .SaveFileDialog(LocationGroup.ReportSetup, Common.Res.CommonResources.FileDialog_ExportReportSetup, DialogFilters.SaveReportSetup)
                .DoWork((w, p) => setup.Save(p))
                .ShowExportedDialog(Common.Res.CommonResources.Notification_ReportSetupExported)
                .Run();
        }

        public void Import(Action<ReportSetup> finishAction)
        {
            taskWorkerFactory.Create<ReportSetup>(Common.Res.CommonResources.Title_ReportHistory, TaskWorkerAction.None)
                .SetPremiumFeature()
                .OpenFileDialog(LocationGroup.ReportSetup, Common.Res.CommonResources.FileDialog_OpenReportSetup, DialogFilters.OpenReportSetup)
                .DoWork((w, p) =>
                {
                    // The caller gets the setup through finishAction, or null when
                    // CheckCompability fails.
                    ReportSetup setup = ReportSetup.Load(p);

                    return !setup.Info.CheckCompability(dialogHelper, softwareDefaults) ? null : setup;
                })
                .OnFinish(args => finishAction(args.Result))
                .Run();
        }

        /// <summary>
        /// Any exception during loading becomes null, which Initialize reports as an invalid file.
        /// </summary>
        private static ReportSetup LoadFileOrDefault(string path)
        {
            try
            {
                return ReportSetup.Load(path);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// pluginId is used directly as the file name.
        /// </summary>
        private string GetFilePath(string pluginId)
        {
            return System.IO.Path.Combine(reportsFolder, pluginId + Prirodor.Libraries.Consts.XmlFileExtension);
        }
    }
}

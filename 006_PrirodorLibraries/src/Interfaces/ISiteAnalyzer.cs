using Prirodor.API;
using Prirodor.Base;
using AnalysisBase = Prirodor.Base.AnalysisBase;
using Prirodor.Base.Model;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces.Processors;
using Prirodor.Libraries.LinksChecking;
using Prirodor.Libraries.Plugins;
using Prirodor.Libraries.Projects;
using Prirodor.Libraries.Warnings;
using System;
using System.Threading;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// Represents the engine of the application.
    /// </summary>
    public interface ISiteAnalyzer : IRobotsTxtChecker
    {
        /// <summary>
        /// Occurs when the analyzer finishes the work (analysis, warnings checking, duplicate pages checking.. etc.), no matter whether it is canceled or not.
        /// </summary>
        event WorkerFinishEventHandler<NoWorkerType> WorkerFinish;
        /// <summary>
        /// Occurs when the progress of the workers is changed.
        /// </summary>
        event WorkerProgressEventHandler<NoWorkerType> ProgressChanged;
        /// <summary>
        /// Occurs when the <see cref="Data"/> is about to be changed.
        /// </summary>
        event EventHandler BeforeDataChanged;
        /// <summary>
        /// Occurs when the <see cref="Data"/> has been changed.
        /// </summary>
        event AnalysisDataChangedEventHandler DataChanged;
        /// <summary>
        /// Occurs when the <see cref="Project"/> has been changed.
        /// </summary>
        event EventHandler<ProjectEventArgs> ProjectChanged;
        /// <summary>
        /// Occurs when <see cref="ProjectTemplate"/> has been applied to the <see cref="ProjectSettings"/>.
        /// </summary>
        event EventHandler ProjectTemplateApplied;
        /// <summary>
        /// Occurs when the value of <see cref="RunningState"/> has changed.
        /// </summary>
        event EventHandler RunningChanged;

        /// <summary>
        /// Gets the current <see cref="AnalysisData"/> object that the analyzer accesses.
        /// </summary>
        /// <value>The current <see cref="AnalysisData"/> object that this analyzer accesses.</value>
        AnalysisData Data { get; }
        /// <summary>
        /// Gets the current <see cref="Project"/> that is loaded.
        /// </summary>
        /// <value>The current <see cref="Project"/> that is loaded.</value>
        Project Project { get; }
        /// <summary>
        /// Only the analyzer sets these members; callers read them and change the state through the
        /// methods below.
        /// </summary>
        bool CancellationPending { get; }
        AnalysisBase.RunningState RunningState { get; }
        bool IsLoadingUrls { get; }
        bool ChangingProject { get; }
        IPluginsManager PluginsManager { get; }
        ILinkCheckManager LinkCheckManager { get; }
        IAnalysisDataProcessor AnalysisDataProcessor { get; }

        /// <summary>
        /// Progress text from the link checker and the domains manager, kept separate from the
        /// numeric Progress.
        /// </summary>
        string LinksCheckerProgress { get; }
        string DomainsManagerProgress { get; }
        int Progress { get; }
        /// <summary>
        /// A wait handle callers can block on while the analyzer runs.
        /// </summary>
        EventWaitHandle WaitHandle { get; }

        /// <summary>
        /// Starts and manages the work of the analyzer.
        /// </summary>
        void Start(WorkerStart<string[], NoWorkerType> start);
        /// <summary>
        /// Stop sets CancellationPending. WorkerFinish is raised whether or not the work was
        /// canceled.
        /// </summary>
        void Stop();
        /// <summary>
        /// Creates a new <see cref="AnalysisData" /> instance with all settings and filter.
        /// </summary>
        AnalysisData CreateData();
        /// <summary>
        /// Changes the <see cref="Data"/> and raises the necessary events.
        /// </summary>
        /// <param name="data">The new <see cref="AnalysisData"/> or <c>null</c>.</param>
        /// <param name="copyFilter">Whether the <see cref="AnalysisFilter"/> of the previous data should be copied into the new data when analysis data is not <c>null</c>..</param>
        /// <param name="quiet">Whether the <see cref="WorkerFinish"/>, <see cref="BeforeDataChanged"/> and <see cref="DataChanged"/> events should not be raised.</param>
        void ChangeData(AnalysisData data = null, bool copyFilter = false, bool quiet = false);
        /// <summary>
        /// Changes the <see cref="Project"/> and raises the necessary events.
        /// </summary>
        /// <param name="project">The new <see cref="Project"/> or <c>null</c>.</param>
        void ChangeProject(Project project);
        /// <summary>
        /// Raises the <see cref="ProjectTemplateApplied"/> event.
        /// </summary>
        void OnProjectTemplateApplied();
        /// <summary>
        /// Loads URLs from a source, separate from Start. IsLoadingUrls reports whether such a load
        /// is running.
        /// </summary>
        void LoadUrls(WorkerStart<UrlSourceStart, string[]> start);
        /// <summary>
        /// Stops only a load started by LoadUrls, not the analysis started by Start.
        /// </summary>
        void StopLoadingUrls();
    }
}

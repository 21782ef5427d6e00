/*
 * Collects the results of one analysis run into an AnalysisData object and passes each item on to
 * a summary processor obtained from the factory. The calls must come in order: Initialize once
 * with the target, then BeginSummary once, then any number of page, warning, domain, link-check
 * and skipped-URL additions, and finally FinishSummary. Any addition made before BeginSummary
 * throws. Each kind of item has its own lock, so additions of one kind are serialized while
 * different kinds can proceed together. When BeginSummary's invoke flag is set, page additions and
 * the reset run through the app hub at background dispatcher priority instead of on the calling
 * thread.
 */
using System;
using System.Windows.Threading;
using Prirodor.Base.App;
using Prirodor.Base.Options;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Interfaces.Processors;
using Prirodor.Libraries.Load;
using Prirodor.Libraries.LinksChecking;
using Prirodor.Libraries.Projects;
using Prirodor.Libraries.Warnings;
using Common;

namespace Prirodor.Logic.Implementations.Analysis.Processors
{
    public class AnalysisDataProcessor : IAnalysisDataProcessor
    {
        public AnalysisDataProcessor(IAnalysisProcessorFactory analysisProcessorFactory,
            IOptionsManager optionsManager, IAppHub appHub)
        {
            if (analysisProcessorFactory == null) throw new ArgumentNullException("analysisProcessorFactory");
            if (optionsManager == null) throw new ArgumentNullException("optionsManager");
            if (appHub == null) throw new ArgumentNullException("appHub");
            _analysisProcessorFactory = analysisProcessorFactory;
            _optionsManager = optionsManager;
            _appHub = appHub;
        }

        public void Initialize(AnalysisData target)
        {
            // Initialize may run only once per instance; a second call throws even when it passes
            // the same target.
            if (_analysisData != null) throw new InvalidOperationException("AnalysisData already initialized");
            _analysisData = target ?? throw new ArgumentNullException("target");
            // The summary processor is fetched here, and every later method uses it, so Initialize
            // must run before BeginSummary.
            _analysisDataSummaryProcessor = _analysisProcessorFactory.GetProcessor<IAnalysisDataSummaryProcessor>();
        }

        public void Add(SitePage item)
        {
            if (item == null) throw new ArgumentNullException("item");
            if (!_analysisStarted) throw new InvalidOperationException("Analysis not started");
            // Elapsed is refreshed from the summary's ElapsedTime on every page addition, outside
            // the pages lock.
            _analysisData.Elapsed = _analysisData.Summary.ElapsedTime;
            lock (_pagesLocker)
            {
                _analysisDataSummaryProcessor.AddPage(item);
                // Only the Items addition goes through Invoke; the summary processor is updated
                // directly on the calling thread.
                Invoke(() => _analysisData.Items.Add(item));
            }
        }

        public void BeginSummary(ProjectSettings settings, int count, bool invoke)
        {
            if (settings == null) throw new ArgumentNullException("settings");
            // A count of zero is accepted; only negative counts are rejected.
            if (count < 0) throw new ArgumentException("Invalid summary");
            // _analysisStarted is never cleared, so each instance can begin only one analysis.
            if (_analysisStarted) throw new InvalidOperationException("Analysis already initialized");
            _analysisStarted = true;
            _invoke = invoke;
            // This clears Items and installs a new AnalysisDataSummary, going through the
            // dispatcher when invoke is true.
            ResetSummaryItems();
            _analysisData.Created = DateTime.Now;
            _analysisData.UrlsTotalCount = count;
            _analysisData.Summary.Stopwatch = System.Diagnostics.Stopwatch.StartNew();
            _analysisData.Summary.UrlsTotalCount = count;
            // The summary keeps the result of settings.Clone() rather than the caller's settings
            // instance.
            _analysisData.Summary.Settings = settings.Clone();
            _analysisDataSummaryProcessor.Begin(_analysisData.Summary, invoke);
        }

        public void FinishSummary()
        {
            if (!_analysisStarted) throw new InvalidOperationException("Analysis not started");
            _analysisDataSummaryProcessor.Finish(_analysisData);
            // When the continuous detailed results option is off, FilteredItems is told to raise
            // its collection-changed notification once, after the summary is finished.
            if (!_optionsManager.GetBool(ApplicationOptions.ContinuousDetailedResultsSettingKey))
            {
                _analysisData.FilteredItems.InvokeCollectionChanged();
            }
        }

        public void AddWarning(AnalysisWarning warning)
        {
            if (warning == null) throw new ArgumentNullException("warning");
            if (!_analysisStarted) throw new InvalidOperationException("Analysis not started");
            // The lock covers both the Warnings list and the summary processor's update, so the
            // two stay in step for concurrent callers.
            lock (_warningsLocker)
            {
                _analysisData.Warnings.Add(warning);
                _analysisDataSummaryProcessor.AddWarning(warning);
            }
        }

        public void AddDomain(DomainInfo domain)
        {
            if (domain == null) throw new ArgumentNullException("domain");
            if (!_analysisStarted) throw new InvalidOperationException("Analysis not started");
            lock (_domainsLocker)
            {
                _analysisData.Domains.Add(domain);
                _analysisDataSummaryProcessor.AddDomain(domain);
            }
        }

        public void AddLinkCheck(LinkCheck linkCheck)
        {
            if (linkCheck == null) throw new ArgumentNullException("linkCheck");
            if (!_analysisStarted) throw new InvalidOperationException("Analysis not started");
            lock (_linkChecksLocker)
            {
                _analysisData.LinksChecker.Add(linkCheck);
                _analysisDataSummaryProcessor.AddLinkCheck(linkCheck);
            }
        }

        public void AddSkippedUrl(SkippedUrl item)
        {
            if (item == null) throw new ArgumentNullException("item");
            if (!_analysisStarted) throw new InvalidOperationException("Analysis not started");
            lock (_skippedUrlsLocker)
            {
                _analysisData.SkippedUrls.Add(item);
                _analysisDataSummaryProcessor.AddSkippedUrl(item);
            }
        }

        /// <summary>
        /// When _invoke is true, the action is handed to the app hub at Background priority;
        /// otherwise it runs synchronously on the current thread.
        /// </summary>
        private void Invoke(Action a)
        {
            if (_invoke)
            {
                _appHub.Invoke(a, DispatcherPriority.Background);
            }
            else
            {
                a();
            }
        }

        private void ResetSummaryItems()
        {
            Invoke(() =>
            {
                _analysisData.Items.Clear();
                _analysisData.Summary = new AnalysisDataSummary();
            });
        }

        /// <summary>
        /// There is one lock object per item kind, each used only by the matching Add method.
        /// </summary>
        private readonly object _pagesLocker = new object();
        private readonly object _warningsLocker = new object();
        private readonly object _domainsLocker = new object();
        private readonly object _linkChecksLocker = new object();
        private readonly object _skippedUrlsLocker = new object();

        private readonly IAnalysisProcessorFactory _analysisProcessorFactory;
        private readonly IOptionsManager _optionsManager;
        private readonly IAppHub _appHub;
        private AnalysisData _analysisData;
        private IAnalysisDataSummaryProcessor _analysisDataSummaryProcessor;
        /// <summary>
        /// This is set by BeginSummary and checked by every Add method and by FinishSummary.
        /// </summary>
        private bool _analysisStarted;
        /// <summary>
        /// This holds BeginSummary's invoke argument and decides how Invoke runs its actions.
        /// </summary>
        private bool _invoke;
    }
}

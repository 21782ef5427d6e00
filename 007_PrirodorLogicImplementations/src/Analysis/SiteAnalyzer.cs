/*
 * Runs a website analysis as a background worker that takes an array of URL strings. For each URL
 * it checks the host's robots.txt, fetches the site's sitemap once, and runs a page processor.
 * Pages and warnings go into the current AnalysisData through an IAnalysisDataProcessor. A
 * link-check manager and a domains manager run alongside and are awaited before site-wide warnings
 * are computed. ChangeData and ChangeProject swap the data and project and raise events for
 * listeners. Run statistics are recorded when the worker finishes.
 */
using Prirodor.Base;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.Licensing;
using Prirodor.Base.Model;
using Prirodor.Base.Net;
using Prirodor.Base.Options;
using Prirodor.Base.Support;
using Prirodor.Base.UI;
using Prirodor.Logic.Implementations.Core;
using Prirodor.Logic.Implementations.Xsd;
using Prirodor.Libraries;
using Prirodor.API.Http;
using Prirodor.API.Load;
using Prirodor.API.LinksChecking;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Http;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Interfaces.Processors;
using Prirodor.Libraries.Load;
using Prirodor.Libraries.Projects;
using Prirodor.Libraries.Warnings;
using Prirodor.Libraries.Web.Robots;
using Prirodor.Libraries.Web.Sitemaps;
using Common;
using Common.Res;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Threading;
using System.Net;
using System.Net.Security;
using System.Data;
using System.Threading.Tasks;
using System.Text;

namespace Prirodor.Logic.Implementations.Analysis
{
    public class SiteAnalyzer : Worker<string[], NoWorkerType, NoWorkerType>, ISiteAnalyzer, IRobotsTxtChecker
    {
        #region Fields

        private Project project;
        /// <summary>
        /// Cache of parsed robots.txt files keyed by URL host, filled lazily by IsAllowed and
        /// cleared at the start of each run. A host whose robots.txt could not be downloaded is
        /// stored with a null value, so the download is not retried for that host.
        /// </summary>
        private readonly Dictionary<string, RobotsFile> robotsFiles = new Dictionary<string, RobotsFile>();
        private AnalysisData data;
        private string linksCheckerProgress;
        private string domainsManagerProgress;
        private ISpellcheckCache spellcheckCache;
        private ILinkCheckManager linkCheckManager;
        private IDomainsManager domainsManager;
        private InternalBacklinksManager internalBacklinksManager;
        /// <summary>
        /// Number of finished pages that had at least one connection error counted by
        /// HandleFinishedSite. It is reset at the start of each run and compared against the
        /// configured limit to decide when to ask the user about stopping.
        /// </summary>
        private int connectionErrors_Count;
        /// <summary>
        /// Set once the connection-errors prompt has been shown, so the prompt appears at most once
        /// per run.
        /// </summary>
        private bool connectionErrors_Notified;
        private readonly object notifications_LockObject = new object();
        /// <summary>
        /// Progress count at which the trial dialog was last opened. It keeps the dialog from
        /// opening twice at the same count.
        /// </summary>
        private int trialDialog_LastOpenProgressCount;
        private readonly object trialDialog_LockObject = new object();
        /// <summary>
        /// Starts signaled so loop iterations pass straight through. While the trial dialog is open
        /// it is reset, so other iterations block in WaitOne until the dialog closes.
        /// </summary>
        private readonly ManualResetEvent trialDialog_Handle = new ManualResetEvent(true);
        private readonly object lockProgressCount = new object();
        private readonly object robotsFiles_LockObject = new object();
        private int progressCount;
        /// <summary>
        /// Sitemap URLs already handled in this run, whether they were downloaded, failed or could
        /// not be parsed. It is cleared at the start of each run.
        /// </summary>
        private readonly List<string> downloadedSitemaps = new List<string>();
        /// <summary>
        /// This lock is static, so it is shared by every SiteAnalyzer instance, even though the
        /// list it guards belongs to one instance.
        /// </summary>
        private static readonly object lockDownloadedSitemaps = new object();
        /// <summary>
        /// Replaced with a fresh processor on every ChangeData call. It stays null until ChangeData
        /// first runs, because the constructor assigns data directly.
        /// </summary>
        private IAnalysisDataProcessor analysisDataProcessor;

        private readonly IAnalysisStatsManager analysisStatsManager;
        private readonly IDomainHelper domainHelper;
        private readonly IWhoisLookup whoisLookup;
        private readonly IDnsLookup dnsLookup;
        private readonly IDnsListLookup dnsListLookup;
        private readonly ISoftwareDefaults softwareDefaults;
        private readonly INetProvider netProvider;
        private readonly ISpellcheckManager spellcheckManager;
        private readonly IOptionsManager optionsManager;
        private readonly ILicensesManager licensesManager;
        private readonly IDetailedViewManager detailedViewManager;
        private readonly IDialogHelper dialogHelper;
        private readonly IUrlSourceWorkerFactory urlSourceWorkerFactory;
        private readonly IAppTemp appTemp;
        private readonly IUndoRedoManager undoRedoManager;
        private readonly IAnalysisProcessorFactory analysisProcessorFactory;
        private readonly ICodeMinifier codeMinifier;
        private readonly IErrorsManager errorsManager;
        /// <summary>
        /// Created anew by LoadUrls for the project's URL source type. IsLoadingUrls and
        /// StopLoadingUrls read it.
        /// </summary>
        private IUrlSourceWorker urlSourceWorker;
        private readonly IPluginsManager pluginsManager;

        #endregion
        #region Events

        /// <summary>
        /// ProjectChanged.
        /// </summary>
        public event EventHandler<ProjectEventArgs> ProjectChanged;

        /// <summary>
        /// ProjectTemplateApplied.
        /// </summary>
        public event EventHandler ProjectTemplateApplied;

        /// <summary>
        /// DataChanged.
        /// </summary>
        public event AnalysisDataChangedEventHandler DataChanged;

        /// <summary>
        /// BeforeDataChanged.
        /// </summary>
        public event EventHandler BeforeDataChanged;

        #endregion
        #region Properties

        /// <summary>
        /// Project.
        /// </summary>
        public Project Project
        {
            get => project;
            private set
            {
                // Assigning the same project again returns early, so neither PropertyChanged nor
                // ProjectChanged fires.
                if (value == project) return;
                project = value;
                OnPropertyChanged();
                // ProjectChanged is raised inside the setter. When called from ChangeProject,
                // listeners therefore see ChangingProject as true.
                HandleProjectChanged(value);
            }
        }

        /// <summary>
        /// ChangingProject.
        /// </summary>
        public bool ChangingProject
        {
            get => changingProject;
            private set
            {
                if (value == changingProject) return;
                changingProject = value;
                OnPropertyChanged();
            }
        }
        private bool changingProject;

        /// <summary>
        /// Data.
        /// </summary>
        public AnalysisData Data
        {
            get => data;
            private set
            {
                if (value == data) return;
                data = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// LinksCheckerProgress.
        /// </summary>
        public string LinksCheckerProgress
        {
            get => linksCheckerProgress;
            private set
            {
                if (value == linksCheckerProgress) return;
                linksCheckerProgress = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// DomainsManagerProgress.
        /// </summary>
        public string DomainsManagerProgress
        {
            get => domainsManagerProgress;
            private set
            {
                if (value == domainsManagerProgress) return;
                domainsManagerProgress = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// IsLoadingUrls.
        /// </summary>
        public bool IsLoadingUrls
        {
            get => urlSourceWorker != null && urlSourceWorker.IsRunning;
        }

        /// <summary>
        /// PluginsManager.
        /// </summary>
        public IPluginsManager PluginsManager
        {
            get => pluginsManager;
        }

        /// <summary>
        /// LinkCheckManager.
        /// </summary>
        public ILinkCheckManager LinkCheckManager
        {
            get => linkCheckManager;
        }

        /// <summary>
        /// AnalysisDataProcessor.
        /// </summary>
        public IAnalysisDataProcessor AnalysisDataProcessor
        {
            get => analysisDataProcessor;
        }

        #endregion
        #region Overriden Properties

        /// <summary>
        /// Title.
        /// </summary>
        public override string Title
        {
            get => CommonResources.Title_Analysis;
        }

        #endregion
        #region Indexers

        /// <summary>
        /// Gets error message for specified property.
        /// </summary>
        /// <param name="columnName">Property name.</param>
        /// <returns>Error message.</returns>
        public override string this[string columnName]
        {
            get
            {
                // Validation indexer: it returns a message when Project or Data is missing and
                // null for any other property name. Names are compared through the property
                // expressions, so renaming a property keeps these checks in step.
                if (columnName == ReflectionHelper.GetPropertyName(() => Project) && Project == null)
                    return LocalizationHelper.IsRequired(CommonResources.Title_Project);

                if (columnName == ReflectionHelper.GetPropertyName(() => Data) && Data == null)
                    return LocalizationHelper.AreRequired(CommonResources.Title_Data);

                return null;
            }
        }

        #endregion
        #region Constructors

        public SiteAnalyzer(
            INetProvider netProvider,
            IAnalysisStatsManager analysisStatsManager,
            IDomainHelper domainHelper,
            IWhoisLookup whoisLookup,
            ISpellcheckManager spellcheckManager,
            IOptionsManager optionsManager,
            ILicensesManager licensesManager,
            IDnsLookup dnsLookup,
            IPluginsManager pluginsManager,
            ISoftwareDefaults softwareDefaults,
            IAppTemp appTemp,
            IDetailedViewManager detailedViewManager,
            IDialogHelper dialogHelper,
            IUrlSourceWorkerFactory urlSourceWorkerFactory,
            IUndoRedoManager undoRedoManager,
            IAnalysisProcessorFactory analysisProcessorFactory,
            IAppHub appHub,
            ICodeMinifier codeMinifier,
            IDnsListLookup dnsListLookup,
            IErrorsManager errorsManager,
            IApplicationLog applicationLog) : base(appHub, errorsManager, dialogHelper, applicationLog)
        {
            this.netProvider = netProvider ?? throw new ArgumentNullException(nameof(netProvider));
            this.analysisStatsManager = analysisStatsManager ?? throw new ArgumentNullException(nameof(analysisStatsManager));
            this.domainHelper = domainHelper ?? throw new ArgumentNullException(nameof(domainHelper));
            this.whoisLookup = whoisLookup ?? throw new ArgumentNullException(nameof(whoisLookup));
            this.spellcheckManager = spellcheckManager ?? throw new ArgumentNullException(nameof(spellcheckManager));
            this.optionsManager = optionsManager ?? throw new ArgumentNullException(nameof(optionsManager));
            this.licensesManager = licensesManager ?? throw new ArgumentNullException(nameof(licensesManager));
            this.dnsLookup = dnsLookup ?? throw new ArgumentNullException(nameof(dnsLookup));
            this.pluginsManager = pluginsManager ?? throw new ArgumentNullException(nameof(pluginsManager));
            this.softwareDefaults = softwareDefaults ?? throw new ArgumentNullException(nameof(softwareDefaults));
            this.appTemp = appTemp ?? throw new ArgumentNullException(nameof(appTemp));
            this.detailedViewManager = detailedViewManager ?? throw new ArgumentNullException(nameof(detailedViewManager));
            this.dialogHelper = dialogHelper ?? throw new ArgumentNullException(nameof(dialogHelper));
            this.urlSourceWorkerFactory = urlSourceWorkerFactory ?? throw new ArgumentNullException(nameof(urlSourceWorkerFactory));
            this.undoRedoManager = undoRedoManager ?? throw new ArgumentNullException(nameof(undoRedoManager));
            this.analysisProcessorFactory = analysisProcessorFactory ?? throw new ArgumentNullException(nameof(analysisProcessorFactory));
            this.codeMinifier = codeMinifier ?? throw new ArgumentNullException(nameof(codeMinifier));
            this.dnsListLookup = dnsListLookup ?? throw new ArgumentNullException(nameof(dnsListLookup));
            this.errorsManager = errorsManager ?? throw new ArgumentNullException(nameof(errorsManager));

            // Data is assigned here without going through ChangeData, so no events fire and
            // analysisDataProcessor stays null until the first ChangeData call.
            data = CreateData();
            // Builds a link-check manager now so that LinkCheckManager is usable before the first
            // run. DoWork replaces it with a fresh one on each run.
            CreateLinksChecker();

            CollectGarbageOnFinish = true;
            RunningSource = RunningSource.Analyzer;
            IsProgressIndeterminate = false;
            FlashAndPlayOnFinish = true;
            IsCancelableViaRibbon = true;

            // ServicePointManager is process-wide, so this callback applies to every HTTPS request
            // the process makes through it, not just the analyzer's. The += runs once per instance
            // constructed.
            ServicePointManager.ServerCertificateValidationCallback += Handle_ServerCertificateValidation;
        }

        #endregion
        #region Methods

        #region Protected

        /// <summary>
        /// ValidateStart.
        /// </summary>
        /// <param name="start">Start.</param>
        protected override void ValidateStart(WorkerStart<string[], NoWorkerType> start)
        {
            // An empty URL array is rejected here. A null array is not caught at this point;
            // DoWork throws for it instead.
            if (!start.Parameter.Any())
                throw new ArgumentException(CommonResources.Exception_CantStartAnalysis);
        }

        /// <summary>
        /// OnWorkerStart.
        /// </summary>
        /// <param name="start">Start.</param>
        protected override bool OnWorkerStart(WorkerStart<string[], NoWorkerType> start)
        {
            // Each run starts with fresh data, keeping the user's filter from the previous data.
            // This also creates the data processor that DoWork relies on.
            ChangeData(CreateData(), true);
            return true;
        }

        #endregion
        #region Public

        /// <summary>
        /// LoadUrls.
        /// </summary>
        /// <param name="start">Start.</param>
        public void LoadUrls(WorkerStart<UrlSourceStart, string[]> start)
        {
            // Only one URL-loading job may run at a time; a second call while loading throws.
            // Project must already be set, because its UrlSource type chooses the worker.
            if (urlSourceWorker != null && urlSourceWorker.IsRunning)
                throw new InvalidOperationException();
            if (start == null)
                throw new ArgumentNullException(nameof(start));

            urlSourceWorker = urlSourceWorkerFactory.CreateWorker(Project.UrlSource.Type);
            urlSourceWorker.Start(start);
        }

        /// <summary>
        /// StopLoadingUrls.
        /// </summary>
        public void StopLoadingUrls()
        {
            // Does nothing when no loader was ever created or it has already stopped.
            if (urlSourceWorker?.IsRunning ?? false)
                urlSourceWorker.Stop();
        }

        /// <summary>
        /// Creates new data.
        /// </summary>
        /// <returns>Data.</returns>
        public AnalysisData CreateData()
        {
            var data = new AnalysisData
            {
                Summary = new AnalysisDataSummary()
            };
            // The filtered view wraps the same Items collection, so items added later show up in
            // it.
            data.FilteredItems = new ItemsFilterCollection(data.Items, detailedViewManager, AppHub);
            // Live notifications are suspended only when the continuous detailed results option
            // reads false. Otherwise the filtered view updates while the analysis is running.
            data.FilteredItems.SuspendedNotifications = optionsManager.GetBool(ApplicationOptions.ContinuousDetailedResultsSettingKey) == false;
            return data;
        }

        /// <summary>
        /// Changes data.
        /// </summary>
        /// <param name="data">Data.</param>
        /// <param name="copyFilter">Copy filter.</param>
        /// <param name="quiet">Quiet.</param>
        public void ChangeData(AnalysisData data = null, bool copyFilter = false, bool quiet = false)
        {
            // Calling with no argument replaces the current data with a new empty set.
            data = data ?? CreateData();

            // With quiet set, only BeforeDataChanged is skipped; DataChanged is still raised
            // below.
            if (!quiet)
                HandleBeforeDataChanged();

            var old = Data;
            Data = data;
            // A new processor is bound to the new data, so warnings and pages added afterwards go
            // to it and not to the old data.
            analysisDataProcessor = analysisProcessorFactory.GetProcessor<IAnalysisDataProcessor>();
            analysisDataProcessor.Initialize(data);
            // DataChanged fires before the old data is disposed, so handlers receive the old
            // object while it is still intact.
            HandleDataChanged(old, data);

            if (old != null)
            {
                // The filter is copied from the old data to the new one before the old data is
                // disposed.
                if (copyFilter)
                    old.FilteredItems.CopyFilterTo(data);

                old.Dispose();

                // If the old data had been saved to a temporary file, that file is deleted through
                // appTemp when the data is replaced.
                if (old.SavedDataTemp != null)
                    appTemp.DeleteFile(old.SavedDataTemp);
            }
        }

        /// <summary>
        /// Moves change tracking from the old project to the new one, so project edits are recorded
        /// in undo/redo. ChangingProject is true only while the Project setter raises its events.
        /// </summary>
        public void ChangeProject(Project project)
        {
            if (project == null)
                throw new ArgumentNullException(nameof(project));

            if(Project != null)
            {
                // Unsubscribing before the swap stops edits to the previous project from reaching
                // undo/redo. Passing the same project again removes and re-adds the handlers,
                // which leaves one subscription.
                Project.ValueChangeTracker -= new ValueChangeTrackerEventHandler(Handle_ProjectChanged);
                Project.CollectionChangeTracker -= new CollectionChangeTrackerEventHandler(Handle_CollectionChanged);
            }

            ChangingProject = true;
            Project = project;
            Project.ValueChangeTracker += new ValueChangeTrackerEventHandler(Handle_ProjectChanged);
            Project.CollectionChangeTracker += new CollectionChangeTrackerEventHandler(Handle_CollectionChanged);
            ChangingProject = false;
        }
        private void Handle_CollectionChanged(object sender, CollectionChangeTrackerEventArgs e)
        {
            // Forwards collection edits on the project to undo/redo with the source, the old and
            // new items and the property name.
            undoRedoManager.AddCollectionChange(e.Source, e.OldItems, e.NewItems, e.PropertyName);
        }
        private void Handle_ProjectChanged(object sender, ValueChangeTrackerEventArgs e)
        {
            // Forwards single value edits on the project to undo/redo with the source, the old and
            // new values and the property name.
            undoRedoManager.AddChange(e.Source, e.OldValue, e.NewValue, e.PropertyName);
        }

        /// <summary>
        /// IsAllowed.
        /// </summary>
        /// <param name="url">URL.</param>
        /// <param name="robotsFile">Robots.txt file.</param>
        public IndexRestriction IsAllowed(Uri url, out RobotsFile robotsFile)
        {
            // Returns whether robots.txt lets the analyzer fetch the URL, and outputs the file
            // used, which is null when none could be downloaded.
            if (url == null)
                throw new ArgumentNullException(nameof(url));

            // The whole lookup, including any download, runs under the lock. Concurrent callers
            // for a new host therefore wait instead of downloading the same file twice.
            lock (robotsFiles_LockObject)
            {
                // The host alone is the key, so http and https URLs, and different ports on the
                // same host, share one robots.txt entry.
                if (!robotsFiles.TryGetValue(url.Host, out robotsFile))
                {
                    Uri robotsUrl = RobotsFile.CreateRobotsUrl(url);
                    robotsFile = TryGetRobotsTxt(robotsUrl);

                    // The result is cached even when it is null, so a host with a missing
                    // robots.txt is asked only once per run.
                    robotsFiles.Add(url.Host, robotsFile);
                }

                // When no robots.txt could be obtained, every URL on that host is treated as
                // allowed.
                if (robotsFile == null)
                    return IndexRestriction.NoRestriction;

                if (robotsFile.IsAllowed(url, softwareDefaults.UserAgentRead))
                    return IndexRestriction.NoRestriction;

                // The order of checks decides the result. Allowed for the read user agent gives
                // NoRestriction. Explicitly disallowed for that agent gives RobotsTxtAll. Otherwise,
                // disallowed for "PrirodorBrokenLinks" gives RobotsTxtThis. Any other combination
                // throws.
                var option = robotsFile.GetOption(url, "PrirodorBrokenLinks");
                bool disallowedForReadAgent = (robotsFile.GetOption(url, softwareDefaults.UserAgentRead) == RobotCrawlingOption.Disallow);

                if (disallowedForReadAgent)
                    return IndexRestriction.RobotsTxtAll;
                if (option == RobotCrawlingOption.Disallow)
                    return IndexRestriction.RobotsTxtThis;

                throw new Exception("Something weird.");
            }
        }

        #endregion
        #region Private

        #region Analysis

#region Notifications

        /// <summary>
        /// Notify analysis.
        /// </summary>
        private void NotifyAnalysis()
        {
            // Computes warnings that need all results at once: page size limits, duplicate pages
            // and resources, and pages with no internal backlinks. DoWork calls it after the link
            // checker and domains manager have finished. Nothing is produced unless warnings are
            // included.
            if (!Data.Summary.Settings.IncludeWarnings) return;

            foreach (var item in Data.Items)
            {
                if (item.IsHtml)
                {
                    if (Data.Summary.Settings.IsEnabled(WarningCode.HtmlCodeExceedsSizeLimit))
                    {
                        var limit = Data.Summary.Settings.GetLimit(WarningCode.HtmlCodeExceedsSizeLimit);
                        // Compares the size of the downloaded HTML. For example, a limit of 100000
                        // and a length of 150000 give one warning naming both sizes.
                        long length = item.DownloadedContentLength;
                        if (length > limit)
                        {
                            AddPageWarning(new AnalysisWarning(item, WarningCode.HtmlCodeExceedsSizeLimit, CommonResources.WarningText_LimitFormat, EnumHelper.GetDisplayName(WarningCode.HtmlCodeExceedsSizeLimit), TextHelper.ToSizeString(limit), TextHelper.ToSizeString(length)));
                        }
                    }

                    // The remaining per-page size checks need content-size data, which exists only
                    // when content sizes are included and the page recorded them.
                    if (Data.Summary.Settings.IncludeContentSize && item.Load.ContentSize != null)
                    {
                        if (Data.Summary.Settings.IsEnabled(WarningCode.ImportedResourcesExceedSizeLimit))
                        {
                            var limit = Data.Summary.Settings.GetLimit(WarningCode.ImportedResourcesExceedSizeLimit);
                            // A missing resource sum counts as 0, so it never exceeds a
                            // non-negative limit.
                            long length = item.Load.ContentSize.Resources.Sum.GetValueOrDefault();
                            if (length > limit)
                                AddPageWarning(new AnalysisWarning(item, WarningCode.ImportedResourcesExceedSizeLimit, CommonResources.WarningText_LimitFormat, EnumHelper.GetDisplayName(WarningCode.ImportedResourcesExceedSizeLimit), TextHelper.ToSizeString(limit), TextHelper.ToSizeString(length)));
                        }

                        if (Data.Summary.Settings.IsEnabled(WarningCode.CompleteHtmlPageExceedsSizeLimit))
                        {
                            var limit = Data.Summary.Settings.GetLimit(WarningCode.CompleteHtmlPageExceedsSizeLimit);
                            // Total is the whole page including its parts, and is checked against
                            // its own separate limit.
                            long totalLength = item.Load.ContentSize.Total;
                            if (totalLength > limit)
                                AddPageWarning(new AnalysisWarning(item, WarningCode.CompleteHtmlPageExceedsSizeLimit, CommonResources.WarningText_LimitFormat, EnumHelper.GetDisplayName(WarningCode.CompleteHtmlPageExceedsSizeLimit), TextHelper.ToSizeString(limit), TextHelper.ToSizeString(totalLength)));
                        }

                        if (Data.Summary.Settings.IsEnabled(WarningCode.ImagesOnPageExceedSizeLimit))
                        {
                            var limit = Data.Summary.Settings.GetLimit(WarningCode.ImagesOnPageExceedSizeLimit);
                            long length = item.Load.ContentSize.Images.Sum.GetValueOrDefault();
                            if (length > limit)
                                AddPageWarning(new AnalysisWarning(item, WarningCode.ImagesOnPageExceedSizeLimit, CommonResources.WarningText_LimitFormat, EnumHelper.GetDisplayName(WarningCode.ImagesOnPageExceedSizeLimit), TextHelper.ToSizeString(limit), TextHelper.ToSizeString(length)));
                        }

                        if (Data.Summary.Settings.IsEnabled(WarningCode.ImportedScriptsOnPageExceedSizeLimit))
                        {
                            var limit = Data.Summary.Settings.GetLimit(WarningCode.ImportedScriptsOnPageExceedSizeLimit);
                            long length = item.Load.ContentSize.Scripts.Sum.GetValueOrDefault();
                            if (length > limit)
                                AddPageWarning(new AnalysisWarning(item, WarningCode.ImportedScriptsOnPageExceedSizeLimit, CommonResources.WarningText_LimitFormat, EnumHelper.GetDisplayName(WarningCode.ImportedScriptsOnPageExceedSizeLimit), TextHelper.ToSizeString(limit), TextHelper.ToSizeString(length)));
                        }

                        if (Data.Summary.Settings.IsEnabled(WarningCode.ImportedResourceLinksOnPageExceedSizeLimit))
                        {
                            var limit = Data.Summary.Settings.GetLimit(WarningCode.ImportedResourceLinksOnPageExceedSizeLimit);
                            long length = item.Load.ContentSize.ResourceLinks.Sum.GetValueOrDefault();
                            if (length > limit)
                                AddPageWarning(new AnalysisWarning(item, WarningCode.ImportedResourceLinksOnPageExceedSizeLimit, CommonResources.WarningText_LimitFormat, EnumHelper.GetDisplayName(WarningCode.ImportedResourceLinksOnPageExceedSizeLimit), TextHelper.ToSizeString(limit), TextHelper.ToSizeString(length)));
                        }
                    }
                }
            }

            if (Data.Summary.Settings.IncludeChecksum && Data.Summary.Settings.IsEnabled(WarningCode.DuplicatePage))
            {
                // Groups pages not already marked as duplicates by their sha256 checksum. Each
                // page that has checksums must carry exactly one sha256 entry, since Single throws
                // for zero or for several.
                var duplicitChecksums = Data.Items.Where(i => !i.IsDuplicate && i.Load.Checksum.Length > 0).GroupBy(i => i.Load.Checksum.Single(e => e.Algorithm == "sha256").Checksum);
                foreach (var group in duplicitChecksums)
                {
                    // A group of one is a unique page. A larger group produces one warning
                    // attached to its first URL, listing every URL on its own line.
                    if (group.Count() == 1)
                        continue;

                    var urls = group.Select(i => i.Url).ToArray();
                    AddGlobalWarning(new AnalysisWarning(urls[0], WarningCode.DuplicatePage, CommonResources.WarningText_DuplicatePage, string.Join(Environment.NewLine, urls)));
                }
            }

            // Resource checks use link-checker results, so they run only when the link checker was
            // part of the analysis.
            if (Data.Summary.Settings.IncludeLinksChecker)
            {
                if (Data.Summary.Settings.IncludeContentSize)
                {
                    foreach (var item in Data.LinksChecker)
                    {
                        if (item.ResourceType == ResourceType.Image && Data.Summary.Settings.IsEnabled(WarningCode.ImageExceedsSizeLimit))
                        {
                            var limit = Data.Summary.Settings.GetLimit(WarningCode.ImageExceedsSizeLimit);
                            // ContentLength is nullable. When it is unknown, the lifted comparison
                            // is false and no warning is raised.
                            if (item.ContentLength > limit)
                                AddGlobalWarning(new AnalysisWarning(item.Url, WarningCode.ImageExceedsSizeLimit, CommonResources.WarningText_LimitFormat, EnumHelper.GetDisplayName(WarningCode.ImageExceedsSizeLimit), TextHelper.ToSizeString(limit), TextHelper.ToSizeString(item.ContentLength.GetValueOrDefault())));
                        }
                        else if (item.ResourceType == ResourceType.Script && Data.Summary.Settings.IsEnabled(WarningCode.ImportedScriptExceedsSizeLimit))
                        {
                            var limit = Data.Summary.Settings.GetLimit(WarningCode.ImportedScriptExceedsSizeLimit);
                            if (item.ContentLength > limit)
                                AddGlobalWarning(new AnalysisWarning(item.Url, WarningCode.ImportedScriptExceedsSizeLimit, CommonResources.WarningText_LimitFormat, EnumHelper.GetDisplayName(WarningCode.ImportedScriptExceedsSizeLimit), TextHelper.ToSizeString(limit), TextHelper.ToSizeString(item.ContentLength.GetValueOrDefault())));
                        }
                        else if (item.ResourceType == ResourceType.ResourceLink && Data.Summary.Settings.IsEnabled(WarningCode.ImportedResourceLinkExceedsSizeLimit))
                        {
                            var limit = Data.Summary.Settings.GetLimit(WarningCode.ImportedResourceLinkExceedsSizeLimit);
                            if (item.ContentLength > limit)
                                AddGlobalWarning(new AnalysisWarning(item.Url, WarningCode.ImportedResourceLinkExceedsSizeLimit, CommonResources.WarningText_LimitFormat, EnumHelper.GetDisplayName(WarningCode.ImportedResourceLinkExceedsSizeLimit), TextHelper.ToSizeString(limit), TextHelper.ToSizeString(item.ContentLength.GetValueOrDefault())));
                        }
                    }
                }

                if (Data.Summary.Settings.IsEnabled(WarningCode.DuplicateResource))
                {
                    // Only resources with a checksum count, and neither plain links nor resources
                    // on other domains. For example, three same-domain images with identical
                    // content give one warning listing all three URLs.
                    var duplicitChecksums = Data.LinksChecker.Where(i => !string.IsNullOrEmpty(i.Checksum) && i.ResourceType != ResourceType.Link && i.DestinationType != Prirodor.API.Content.DestinationType.DifferentDomain).GroupBy(i => i.Checksum);
                    foreach (var group in duplicitChecksums)
                    {
                        if (group.Count() <= 1)
                            continue;

                        var urls = group.Select(i => i.Url).ToArray();
                        AddGlobalWarning(new AnalysisWarning(urls[0], WarningCode.DuplicateResource, CommonResources.WarningText_DuplicateResource, string.Join(Environment.NewLine, urls)));
                    }
                }
            }

            if (Data.Summary.Settings.IncludeInternalBacklinks && Data.Summary.Settings.IncludeLinks && Data.Summary.Settings.IsEnabled(WarningCode.UrlHasNoInternalBacklinks))
            {
                // With a single page there is no other page that could link to it, so the check is
                // skipped.
                if (Data.Items.Count > 1)
                {
                    var notLinked = Data.Items.Where(i => i.InternalBacklinks.Count == 0);

                    foreach (var item in notLinked)
                    {
                        // URLs listed as exceptions for this warning code are skipped before the
                        // warning is built.
                        if (Data.Summary.Settings.IsException(WarningCode.UrlHasNoInternalBacklinks, item.Url))
                            continue;

                        var w = new AnalysisWarning(item, WarningCode.UrlHasNoInternalBacklinks, CommonResources.WarningText_UrlHasNoInternalBacklinks);
                        // The warning is stored on the page and also added globally, just as
                        // AddPageWarning would do.
                        item.Warnings.Add(w);
                        AddGlobalWarning(w);
                    }
                }
            }
        }

#endregion

        /// <summary>
        /// Does the work.
        /// </summary>
        /// <returns>Result.</returns>
        protected override WorkerResult<NoWorkerType> DoWork(WorkerStart<string[], NoWorkerType> start)
        {
            // Runs the analysis for the URL list: it prepares per-run helpers, processes URLs in
            // order, waits for the background managers, then computes site-wide warnings.
            trialDialog_LastOpenProgressCount = 0;
            // The settings cache is reloaded from the options and the project, so values read
            // later, such as the connection-error limit, match this run.
            AnalysisSettingsCache.Instance.Reinitialize(optionsManager, Project.Settings);

            connectionErrors_Count = 0;
            connectionErrors_Notified = false;

            // With a degree of one, Parallel.ForEach handles one URL at a time. The idle delay and
            // the trial checks below therefore run in sequence, even though locks are still taken.
            var parallelOptions = new ParallelOptions() { MaxDegreeOfParallelism = 1 };

            if (start.Parameter != null)
            {
                var settings = project.Settings;
                // The optional URL limit keeps the first N entries. For example, 500 URLs with a
                // limit of 100 analyze only the first 100.
                var urls = settings.UrlsLimit.HasValue ? start.Parameter.Take(settings.UrlsLimit.Value).ToArray() : start.Parameter.ToArray();
                int count = urls.Length;
                SetStart(count);

                // The summary is started with the number of URLs that will actually be analyzed,
                // after the limit is applied.
                analysisDataProcessor.BeginSummary(Project.Settings, count, true);

                // A new spellcheck cache, link checker, domains manager and backlinks manager are
                // created for each run. This keeps results from an earlier run out of this one.
                spellcheckCache = new SpellcheckCache(data.Summary.Settings, spellcheckManager);

                CreateLinksChecker();

                // The domains manager reports its own warnings through AddGlobalWarning and shows
                // its progress as "done / total" in DomainsManagerProgress.
                domainsManager = new DomainsManager(this, AddGlobalWarning, (a, b) => DomainsManagerProgress = $"{a} / {b}", domainHelper, whoisLookup, dnsLookup, dnsListLookup, errorsManager);

                internalBacklinksManager = new InternalBacklinksManager(Project, AppHub);

                // The robots.txt and sitemap caches are cleared so each run fetches these files
                // again.
                robotsFiles.Clear();
                downloadedSitemaps.Clear();

                Parallel.ForEach(urls, parallelOptions, (url, loopState) =>
                {
                    // Blocks while the trial dialog is open, because trialDialog_Handle is reset
                    // during that time.
                    trialDialog_Handle.WaitOne();

                    // Waits the configured idle time before every URL except the first, which
                    // spaces out requests to the server.
                    if (ProgressCount != 0)
                        Thread.Sleep(settings.IdleTime);

                    // Cancellation is checked before each URL; the current URL and all later ones
                    // are skipped.
                    if (CancellationPending)
                    {
                        Interrupted();
                        loopState.Break();
                        return;
                    }

                    int count2 = ProgressCount;
                    // Every 100th count, an account without a premium license is checked. If
                    // premium features can still be reached, the trial dialog opens once for that
                    // count. Otherwise the loop stops and the free-version limit dialog is shown.
                    if (count2 > 0 && count2 % 100 == 0)
                    {
                        if (licensesManager.LicenseStatus != LicenseStatus.Premium)
                        {
                            lock (trialDialog_LockObject)
                            {
                                if (licensesManager.CanAccessPremiumFeature)
                                {
                                    // If the count has not changed since the last check, for
                                    // example 200 with the dialog already opened at 200, the
                                    // dialog stays closed.
                                    if (trialDialog_LastOpenProgressCount != count2)
                                    {
                                        trialDialog_Handle.Reset();
                                        TrialDialog.Open();
                                        trialDialog_Handle.Set();
                                        trialDialog_LastOpenProgressCount = count2;
                                    }
                                }
                                else
                                {
                                    loopState.Break();
                                    Prirodor.Base.Dialogs.FreeVersionLimitDialog.Open();
                                    return;
                                }
                            }
                        }
                    }

                    // Reports the URL as being checked against robots.txt before the restriction
                    // lookup, which may download a file.
                    ReportLoadProgress(url, true);

                    // Download URL only if that URL should be indexed
                    Uri uri = PrepareUrl(url);
                    RobotsFile robotsFile;
                    var index = IsAllowed(uri, out robotsFile);
                    if (index != IndexRestriction.NoRestriction)
                    {
                        // A blocked URL is recorded as skipped with its restriction type and is
                        // not downloaded. It gets a warning only if that warning code is enabled.
                        analysisDataProcessor.AddSkippedUrl(new SiteRestriction(url, index));
                        ReportLoadProgress(url, false);
                        if (data.Summary.Settings.IncludeWarnings && data.Summary.Settings.IsEnabled(WarningCode.UrlDisallowedInRobotsTxt))
                            AddGlobalWarning(new AnalysisWarning(url, WarningCode.UrlDisallowedInRobotsTxt, null));

                        return;
                    }

                    // Check sitemap
                    DownloadSitemapOnce(uri);

                    // Process
                    SitePage page = new SitePage(IncrementProgressCount(), uri);
                    SkippedUrl skipped = null;
                    // A new page processor is requested for each URL.
                    ISitePageAnalysisProcessor processor = analysisProcessorFactory.GetProcessor<ISitePageAnalysisProcessor>();

                    try
                    {
                        // The processor returns null when the page was analyzed, or a SkippedUrl
                        // when it decided to skip the page.
                        skipped = processor.Process(page, data.Summary.Settings, spellcheckCache, linkCheckManager, AddGlobalWarning, this, domainsManager, data.Summary.UrlsCollection);
                    }
                    catch (Exception ex)
                    {
                        // An exception from the processor is stored on the page as an error.
                        // Because skipped stays null, the page is still added to the results.
                        page.Errors.Add(new AnalysisExceptionError(page, ex));
                        errorsManager.AddHandled(ex, CommonResources.HandledErrorSection_SiteAnalyzer, uri.ToString());
                    }

                    if (skipped == null)
                        HandleFinishedSite(page);
                    else
                    {
                        analysisDataProcessor.AddSkippedUrl(skipped);
                        ReportLoadProgress(page.Url, false);
                    }
                });

                // After all URLs, the run waits for the link checker. It polls every 1500 ms so
                // the status text keeps showing how many links remain.
                if (linkCheckManager.IsRunning)
                {
                    ReportWaitingForLinksChecker();

                    while (!linkCheckManager.WaitForFinish(1500))
                        ReportWaitingForLinksChecker();
                }

                // The domains manager is awaited the same way once the link checker is done.
                if (domainsManager.IsRunning)
                {
                    ReportWaitingForDomains();

                    while (!domainsManager.WaitForFinish(1500))
                        ReportWaitingForDomains();
                }

                // If either manager was canceled, the whole run is marked as interrupted, even
                // when every URL was processed.
                if (linkCheckManager.Canceled || domainsManager.Canceled)
                    Interrupted();

                NotifyAnalysis();
            }
            else 
                throw new InvalidOperationException(CommonResources.Exception_UrlsAreEmpty);

            // Per-run helpers are released here. The link checker is kept, so its results stay
            // reachable through LinkCheckManager.
            spellcheckCache = null;

            if (domainsManager != null)
            {
                domainsManager.Dispose();
                domainsManager = null;
            }

            internalBacklinksManager = null;

            return CreateResult(start);
        }
        private void CreateLinksChecker()
        {
            // Builds a new link-check manager. It reports warnings through AddGlobalWarning and
            // shows its progress as "checked / all" in LinksCheckerProgress.
            linkCheckManager = new LinkCheckManager(this, netProvider, AppHub, errorsManager, codeMinifier, (w) => AddGlobalWarning(w), (c, a) => LinksCheckerProgress = $"{c} / {a}");
        }
        /// <summary>
        /// Downloads the sitemap of the URL's site once and reports its problems.
        /// </summary>
        /// <param name="uri">URI</param>
        private void DownloadSitemapOnce(Uri uri)
        {
            // The sitemap URL is built from the page URL, and each distinct sitemap URL is fetched
            // only once per run. A failed download is recorded too, so it is not tried again for
            // other pages on that site.
            lock (lockDownloadedSitemaps)
            {
                var sitemap = Sitemap.CreateSitemapUrl(uri);

                if (downloadedSitemaps.Contains(sitemap.ToString()))
                    return;

                string raw;
                try
                {
                    // Result blocks until the download finishes, and the sitemap lock is held
                    // throughout.
                    raw = netProvider.DownloadText(UrlLogSource.Analyzer, sitemap).Result;
                }
                catch (Exception ex)
                {
                    // Any download failure is reported as a missing sitemap, using the exception
                    // message as detail.
                    if (Project.Settings.IncludeWarnings && Project.Settings.IsEnabled(WarningCode.MissingSitemapXml))
                        AddGlobalWarning(new AnalysisWarning(sitemap.ToString(), WarningCode.MissingSitemapXml, CommonResources.WarningText_MissingSitemapXml, ex.Message));

                    downloadedSitemaps.Add(sitemap.ToString());
                    return;
                }

                Sitemap item = null;
                string error = null;

                // Empty or whitespace content is treated as a parse failure with its own message.
                // Other content is parsed in strict mode, and any exception message is kept.
                if (!string.IsNullOrWhiteSpace(raw))
                {
                    try
                    {
                        item = Sitemap.LoadFromXml(raw, SitemapParsingOptions.Strict);
                    }
                    catch (Exception ex)
                    {
                        error = ex.Message;
                    }
                }
                else
                    error = CommonResources.SiteAnalyzer_Text_SitemapFileIsEmpty;

                if (Project.Settings.IncludeWarnings)
                {
                    // If the sitemap failed to parse but that warning is turned off, control falls
                    // to the XSD branch. Any non-empty text is then still validated.
                    if (item == null && Project.Settings.IsEnabled(WarningCode.CantParseSitemapXml))
                    {
                        AddGlobalWarning(new AnalysisWarning(sitemap.ToString(), WarningCode.CantParseSitemapXml, CommonResources.WarningText_CantParseSitemapXml, error));
                    }
                    else if (Project.Settings.IsEnabled(WarningCode.SitemapXsdValidationResult) && !string.IsNullOrWhiteSpace(raw))
                    {
                        // The text is re-encoded as UTF-8 before validation, so byte offsets in
                        // results follow that encoding.
                        var validator = new XsdValidator(Encoding.UTF8.GetBytes(raw), XsdSchemas.SitemapSet);
                        string schema;
                        validator.Validate(out schema);
                        foreach (var i in validator.Results)
                        {
                            // Each validator result becomes a separate warning holding its
                            // severity and message. A source position is attached when one is
                            // known.
                            var w = new AnalysisWarning(WarningCode.SitemapXsdValidationResult, string.Format(CommonResources.XsdValidator_ResultFormat, i.Severity, i.Message));
                            if (i.SourcePosition != null)
                                w.SourcePositions = new[] { i.SourcePosition };
                            AddGlobalWarning(w);
                        }
                    }
                }

                // Successfully processed sitemaps are remembered as well, so later pages on the
                // same site skip the download.
                downloadedSitemaps.Add(sitemap.ToString());
            }
        }
        /// <summary>
        /// Downloads and parses one robots.txt file, returning null when the download fails. A file
        /// with parse errors is still returned and used, and a warning lists its errors one per
        /// line.
        /// </summary>
        private RobotsFile TryGetRobotsTxt(Uri uri)
        {
            string content;
            string[] errors = null;

            try
            {
                // A blocking download; it is called while IsAllowed holds the robots lock.
                content = netProvider.DownloadText(UrlLogSource.Analyzer, uri).Result;
            }
            catch (Exception ex)
            {
                if (Project.Settings.IncludeWarnings && Project.Settings.IsEnabled(WarningCode.MissingRobotsTxt))
                    AddGlobalWarning(new AnalysisWarning(uri.ToString(), WarningCode.MissingRobotsTxt, CommonResources.WarningText_MissingRobotsTxt, ex.Message));

                return null;
            }

            var robotsFile = RobotsFile.Load(content, out errors);
            if (errors.Length != 0)
            {
                if (Project.Settings.IncludeWarnings && Project.Settings.IsEnabled(WarningCode.RobotsTxtParsingErrors))
                    AddGlobalWarning(new AnalysisWarning(uri.ToString(), WarningCode.RobotsTxtParsingErrors, CommonResources.WarningText_RobotsTxtParsingErrors, string.Join(Environment.NewLine, errors)));
            }

            return robotsFile;
        }
        /// <summary>
        /// Returns the new count. Reading it under the lock means each caller receives a distinct
        /// number, for example 1, 2, 3, which becomes the page's index.
        /// </summary>
        private int IncrementProgressCount()
        {
            lock (lockProgressCount)
            {
                Interlocked.Increment(ref progressCount);
                return progressCount;
            }
        }

        #endregion
        #region Reporting

        private void ReportWaitingForLinksChecker()
        {
            // Status text showing how many links are still waiting to be checked, with progress
            // shown as 100.
            ReportProgress(null, TextHelper.StringFormat(CommonResources.SiteAnalyzer_Text_WaitingForLinksChecker, linkCheckManager.CountToCheck), 100);
        }
        private void ReportWaitingForDomains()
        {
            // Status text showing how many domains are still waiting to be checked, with progress
            // shown as 100.
            ReportProgress(null, TextHelper.StringFormat(CommonResources.SiteAnalyzer_Text_WaitingForDomains, domainsManager.CountToCheck), 100);
        }

        #endregion
        #region Events
        /// <summary>
        /// The single entry point for warnings from the analyzer, the link checker, the domains
        /// manager and page processors. It drops URLs listed as exceptions and assigns the
        /// configured severity before storing the warning.
        /// </summary>
        private void AddGlobalWarning(AnalysisWarning warning)
        {
            // Exceptions are read from the live project settings, while severity comes from the
            // settings captured in the data summary.
            if (project.Settings.IsException(warning.Code, warning.Url))
                return;
            // Plugin warnings keep the severity the plugin gave them; their setting holds none
            if (warning.Code != WarningCode.PluginWarning)
                warning.Severity = data.Summary.Settings.GetSeverity(warning.Code);

            analysisDataProcessor.AddWarning(warning);
        }
        private void AddPageWarning(AnalysisWarning warning)
        {
            // The page must be set on the warning, since it is added to the page's own list before
            // being added globally.
            warning.Page.Warnings.Add(warning);
            AddGlobalWarning(warning);
        }
        /// <summary>
        /// Prepares the URL.
        /// </summary>
        /// <param name="url">URL.</param>
        /// <param name="settings">Project.</param>
        /// <returns>URL.</returns>
        public Uri PrepareUrl(string url, ProjectSettings settings = null)
        {
            // Without explicit settings, the settings captured in the current data summary are
            // used. The Uri constructor throws for a string that is not an absolute URI.
            settings = settings ?? Data.Summary.Settings;
            return AnalysisHelper.ModifyUrl(new Uri(url), settings.SchemeType, settings.QueryString, settings.AppendQueryString);
        }
        /// <summary>
        /// Handles the finished SitePage.
        /// </summary>
        /// <param name="item">Item.</param>
        private void HandleFinishedSite(SitePage item)
        {
            // Adds a processed page to the results, clears its sources to free memory, counts
            // connection errors, reports progress and records its links for the backlink check.
            if (item == null)
                throw new ArgumentNullException(nameof(item));

            analysisDataProcessor.Add(item);
            item.ClearSources(data.Summary.Settings);

            if (AnalysisSettingsCache.Instance.NotifyOnConnectionErrors)
            {
                // A page counts once, however many errors it has, if any web error has a status
                // other than Success, RequestCanceled or ConnectionClosed.
                if (item.Errors.OfType<SitePageWebError>().Any(p => p.ExceptionStatus.NotIn(ExceptionStatus.Success, ExceptionStatus.RequestCanceled, ExceptionStatus.ConnectionClosed)))
                {
                    Interlocked.Increment(ref connectionErrors_Count);

                    // For example, with a limit of 10, the tenth page with such errors triggers
                    // the prompt. The notified flag stops it from being shown again in the same
                    // run.
                    if (!connectionErrors_Notified && connectionErrors_Count >= AnalysisSettingsCache.Instance.ConnectionErrorsLimit)
                    {
                        lock (notifications_LockObject)
                        {
                            connectionErrors_Notified = true;
                            // Installs a plain SynchronizationContext on the current thread before
                            // starting the task, so the prompt runs on a pool thread and the
                            // analysis loop is not blocked.
                            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
                            Task.Factory.StartNew(() =>
                            {
                                // The analysis is stopped only if the user agrees and it is still
                                // running when they answer. Any exception thrown by Stop is
                                // ignored.
                                if (dialogHelper.ShowYesNo(string.Format(CommonResources.DialogText_NumberOfConnectionErrorsExceedsX, connectionErrors_Count), CommonResources.Title_ConnectionErrors) && RunningState == RunningState.Running)
                                {
                                    try
                                    {
                                        Stop();
                                    }
                                    catch
                                    {
                                    }
                                }
                            });
                        }
                    }
                }
            }

            ReportLoadProgress(item.Url, false);
            // Backlinks are recorded last, after the page has been added to the data and its
            // progress reported.
            internalBacklinksManager.AddResult(item);
        }
        private void ReportLoadProgress(string url, bool inRobots = false)
        {
            // The flag tells the progress display whether the URL is still being checked against
            // robots.txt or is done. The error flag is true once the summary holds any error.
            ReportProgress(null, string.Format(CommonResources.StatusFormat_AnalyzingUrlCount, Progress, Data.Summary.UrlsCount, CommonResources.Title_Urls, url), 0, Data.Summary.Errors.Count > 0, 0, inRobots);
        }
        /// <summary>
        /// Handles the finish.
        /// </summary>
        /// <param name="args">Arguments.</param>
        protected override void OnWorkerFinish(WorkerFinishEventArgs<NoWorkerType> args)
        {
            // Clears both background progress texts so the interface stops showing stale counts.
            LinksCheckerProgress = string.Empty;
            DomainsManagerProgress = string.Empty;

            // Statistics are recorded before the summary is finished, so they are read from the
            // summary as it stands at this point.
            HandleAnalysisStop(args.Canceled);

            analysisDataProcessor.FinishSummary();
        }
        private void HandleAnalysisStop(bool canceled)
        {
            analysisStatsManager.AddAnalysis(Data.Summary.ElapsedTime.TotalMinutes);
            analysisStatsManager.AddAnalyzedUrls(Data.Summary.UrlsCount);
            // Only skips caused by robots.txt count as restricted URLs; skips returned by the page
            // processor do not.
            analysisStatsManager.AddRestrictedUrls(Data.Summary.SkippedUrls.Count(u => u is SiteRestriction));
            analysisStatsManager.AddErrors(Data.Summary.Errors.Count);
            analysisStatsManager.AddWarnings(Data.Summary.WarningsCount);
            analysisStatsManager.AddBrokenLinks(Data.Summary.BrokenLinksCount);
            analysisStatsManager.AddSeoTips(Data.Summary.SeoTipsCount);
            analysisStatsManager.AddResults(Data.Summary.AllCount);

            // A canceled run adds a stop on top of the normal statistics.
            if (canceled)
                analysisStatsManager.AddAnalysisStop();
        }

        #endregion
        #region Handlers

        private static bool Handle_ServerCertificateValidation(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // Accepts a certificate only when there are no SSL policy errors, such as a name
            // mismatch or an untrusted chain.
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        #endregion

        // --> On DataChanged
        private void HandleProjectChanged(Project value)
        {
            // Raised from the Project setter, only when the project actually changes.
            ProjectChanged?.Invoke(this, new ProjectEventArgs(value));
        }
        /// <summary>
        /// Public so callers can announce that a template was applied to the project; it only
        /// raises the event.
        /// </summary>
        public void OnProjectTemplateApplied()
        {
            ProjectTemplateApplied?.Invoke(this, EventArgs.Empty);
        }
        private void HandleDataChanged(AnalysisData oldData, AnalysisData newData)
        {
            // Raised by ChangeData after the new data and processor are in place and before the
            // old data is disposed.
            DataChanged?.Invoke(this, new AnalysisDataChangedEventArgs(oldData, newData));
        }
        private void HandleBeforeDataChanged()
        {
            // Raised by ChangeData before anything is swapped, unless the call is quiet.
            BeforeDataChanged?.Invoke(this, EventArgs.Empty);
        }
        // <-- On DataChanged

        #endregion

        #endregion
    }
}

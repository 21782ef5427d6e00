/*
 * Starts the desktop application and keeps it to one running instance. Run does the steps in a
 * fixed order: take the named mutex, start the embedded browser, build the defaults and storage
 * objects, handle a reset argument, register every service in a SimpleInjector container,
 * initialize services behind a splash screen, check the subscription, and then show the main
 * window. Several of these objects are held in fields because later steps and the crash handler
 * need them. The logger, stats and errors fields stay null until initialization finishes, so the
 * unhandled-exception handler uses null checks.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using Prirodor.Base.App;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.DataFilters;
using Prirodor.Base.Export;
using Prirodor.Base.IO;
using Prirodor.Base.Licensing;
using Prirodor.Base.Model;
using Prirodor.Base.Net;
using Prirodor.Base.Options;
using Prirodor.Base.UI;
using Prirodor.Base.Updates;
using Prirodor.CompositionRoot;
using Prirodor.Extensions.DocumentExport;
using Prirodor.Extensions.FindSimilarPages;
using Prirodor.Extensions.JsCssExport;
using Prirodor.Extensions.LinksChecker;
using Prirodor.Extensions.MediaExport;
using Prirodor.Libraries.Extensions;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Interfaces.Processors;
using Prirodor.Libraries.Web.Html;
using Prirodor.Logic.Implementations.Analysis;
using Prirodor.Logic.Implementations.Analysis.Processors;
using Prirodor.Logic.Implementations.Analysis.Urls;
using Prirodor.Logic.Implementations.Base;
using Prirodor.Logic.Implementations.Core;
using Prirodor.Logic.Implementations.Domains;
using Prirodor.Logic.Implementations.Domains.Whois;
using Prirodor.Logic.Implementations.Html;
using Prirodor.Logic.Implementations.Html.Dtd;
using Prirodor.Logic.Implementations.Net;
using Prirodor.Logic.Implementations.Parsing;
using Prirodor.Logic.Implementations.Plugins;
using Prirodor.Logic.Implementations.Projects;
using Prirodor.Logic.Implementations.Reports;
using Prirodor.Logic.Implementations.Settings;
using Prirodor.Logic.Implementations.Tools;
using Prirodor.UI;
using Prirodor.UI.Browsers;
using Prirodor.UI.Dialogs;
using Prirodor.UI.Interfaces;
using Common;
using Common.Res;
using Common.WPF;
using SimpleInjector;
using Container = SimpleInjector.Container;

namespace Prirodor
{
    /// <summary>
    /// Wires up the container and the startup sequence; Run is its only entry point and expects to
    /// be called once, on the thread that will own the WPF dispatcher.
    /// </summary>
    internal class AppBootstrapper
    {
        /// <summary>
        /// A system-wide named mutex that starts unowned; AcquireMutex takes ownership of it during
        /// startup.
        /// </summary>
        public static readonly Mutex AppMutex = new Mutex(false, "Prirodor");

        /// <summary>
        /// Created in Run before RegisterServices, which registers these exact instances as
        /// singletons; ProcessArguments also reads both.
        /// </summary>
        ISoftwareDefaults softwareDefaults;
        IStorageProvider storageProvider;

        /// <summary>
        /// Null until the end of InitializeServices; OnUnhandledException reads them with null
        /// checks so a crash earlier in startup does not throw again.
        /// </summary>
        ILogger logger;
        IAnalysisStatsManager analysisStatsManager;
        IErrorsManager errorsManager;

        #region Init
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Run()
        {
            // No service is resolved until RegisterServices has returned, because SimpleInjector
            // locks a container for registration after its first resolve.
            var container = new Container();

            AcquireMutex();
            InitializeBrowser();

            // softwareDefaults must exist before the storage provider, which takes it in its
            // constructor, and before ProcessArguments reads its argument names.
            softwareDefaults = new SoftwareDefaults(GetSoftwareDefaultsValue());
            storageProvider = new StorageProvider(softwareDefaults);

            // Environment.GetCommandLineArgs puts the executable path at index 0, so the first
            // user argument is args[1].
            var args = Environment.GetCommandLineArgs();
            ProcessArguments(args);

            var app = new Prirodor.App();
            // OnExplicitShutdown keeps WPF from ending the application when the splash screen or a
            // dialog closes before the main window exists; the mode changes once the main window
            // is assigned.
            app.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            // Registered before any service code runs, so a crash during registration or
            // initialization still reaches the handler, even though the logging fields may still
            // be null then.
            AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;

            // The culture name comes from the lookup call with argument 138 and is applied before
            // the container and its services are built.
            CultureHelper.SetupCulture(CultureInfo.GetCultureInfo(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(138)));
            AppHelper.ApplicationIcon = CommonResources.app.ToImageSource();

            // All registrations finish here, before the splash callback resolves the first
            // instance.
            RegisterServices(container);

            // The callback receives the splash screen's progress handler, which InitializeServices
            // uses to report each loading stage.
            SplashScreenWindow.Start(p => { InitializeServices(p, container); });

            // If the subscription check fails, Run returns without calling app.Run, so no main
            // window or dispatcher loop starts.
            if (!CheckSubscription(container))
                return;

            var window = container.GetInstance<MainWindow>();
            app.MainWindow = window;
            // Switches to OnMainWindowClose only now, so that closing the main window ends the
            // process.
            app.ShutdownMode = ShutdownMode.OnMainWindowClose;
            app.Run(window);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void RegisterServices(Container container)
        {
            // These instances are built in Run, not by the container, so the same objects used in
            // ProcessArguments are the ones injected everywhere.
            container.RegisterSingleton<ISoftwareDefaults>(softwareDefaults);
            container.RegisterSingleton<IStorageProvider>(storageProvider);

            // Most services use Lifestyle.Singleton, so one shared instance is built on the first
            // resolve. The calls below that give no lifestyle use SimpleInjector's default, which
            // is transient.
            container.Register<IRegistrySettings, RegistrySettings>(Lifestyle.Singleton);
            container.Register<IInitializationManager, InitializationManager>(Lifestyle.Singleton);

            container.Register<IResourcesCache, ResourcesCache>(Lifestyle.Singleton);

            container.Register<IWebResponseFactory, WebResponseFactory>(Lifestyle.Singleton);
            container.Register<ILogger, Logic.Implementations.Core.Logger>(Lifestyle.Singleton);
            container.Register<IRecentFiles, RecentFiles>(Lifestyle.Singleton);
            container.Register<IProjectRecentFiles, ProjectRecentFiles>(Lifestyle.Singleton);
            container.Register<ILicensesManager, LicensesManager>(Lifestyle.Singleton);
            container.Register<UI.Interfaces.ISubscriptionHelper, SubscriptionHelper>(Lifestyle.Singleton);
            container.Register<IFeatureHelper, FeatureHelper>(Lifestyle.Singleton);
            container.Register<IDataRecovery, DataRecovery>(Lifestyle.Singleton);
            container.Register<IOptionsManager, OptionsManager>(Lifestyle.Singleton);
            container.Register<IOptionsBaseManager, OptionsBaseManager>(Lifestyle.Singleton);
            container.Register<IAppHub, AppHub>(Lifestyle.Singleton);
            container.Register<IFileManager, FileManager>(Lifestyle.Singleton);
            container.Register<IDetailedViewManager, DetailedViewManager>(Lifestyle.Singleton);
            container.Register<IUrlsLog, UrlsLog>(Lifestyle.Singleton);
            container.Register<IDnsLog, DnsLog>(Lifestyle.Singleton);
            container.Register<IUpdater, Updater>(Lifestyle.Singleton);
            container.Register<IUpdateHelper, Prirodor.UI.Dialogs.UpdateHelper>(Lifestyle.Singleton);
            container.Register<IRunHelper, Logic.Implementations.Core.RunHelper>(Lifestyle.Singleton);
            container.Register<IAppTemp, AppTemp>(Lifestyle.Singleton);
            container.Register<IProxyManager, ProxyManager>(Lifestyle.Singleton);
            container.Register<INetProvider, NetProvider>(Lifestyle.Singleton);
            container.Register<IErrorsManager, ErrorsManager>(Lifestyle.Singleton);
            container.Register<IUrlHistory, UrlHistory>(Lifestyle.Singleton);

            container.Register<IApplicationLog, ApplicationLog>(Lifestyle.Singleton);

            // The factory itself is a singleton; the workers it hands out follow the transient
            // registration below.
            container.Register<Base.Model.ITaskWorkerFactory, TaskWorkerFactory>(Lifestyle.Singleton);
            // TaskWorkerFactory resolves its workers by the closed ITaskWorker<> type; each Create
            // initializes the worker it gets, so every resolve gives a new one.
            container.Register(typeof(Base.Model.ITaskWorker<>), typeof(TaskWorker<>), Lifestyle.Transient);
            container.Register<IAnalysisStatsManager, AnalysisStatsManager>(Lifestyle.Singleton);
            container.Register<ISpellcheckManager, SpellcheckManager>(Lifestyle.Singleton);
            container.Register<IPluginsManager, PluginsManager>(Lifestyle.Singleton);
            container.Register<IReportsHelper, ReportsHelper>(Lifestyle.Singleton);
            container.Register<IHtmlDocumentService, HtmlDocumentService>(Lifestyle.Singleton);
            container.Register<IDomHelper, DomHelper>(Lifestyle.Singleton);
            container.Register<IContentParser, ContentParser>(Lifestyle.Singleton);
            container.Register<IKnowledgeBaseArticles, KnowledgeBaseArticles>(Lifestyle.Singleton);

            // Registered without a lifestyle, so each resolve, including those made through
            // AnalyzerExtensionsFactory, gives a new extension object.
            container.Register<ILinksCheckerExtension, LinksCheckerExtension>();
            container.Register<IJsCssExportExtension, JsCssExportExtension>();
            container.Register<IMediaExportExtension, MediaExportExtension>();
            container.Register<IDocumentExportExtension, DocumentExportExtension>();
            container.Register<IFindSimilarPagesExtension, FindSimilarPagesExtension>();

            // The factory gets the container so it can resolve extensions on demand later; it is
            // registered as a ready-made instance, so the container does not construct it.
            container.RegisterSingleton<IAnalyzerExtensionsFactory>(new AnalyzerExtensionsFactory(container));

            container.Register<IProjectTemplates, ProjectTemplates>(Lifestyle.Singleton);
            container.Register<IPublicSuffixList, PublicSuffixList>(Lifestyle.Singleton);
            container.Register<IDomainHelper, DomainHelper>(Lifestyle.Singleton);
            container.Register<IWhoisLookup, WhoisLookup>(Lifestyle.Singleton);
            container.Register<IDnsLookup, DnsLookup>(Lifestyle.Singleton);
            container.Register<ISearchEnginesManager, SearchEnginesManager>(Lifestyle.Singleton);
            container.Register<IDnsListManager, DnsListManager>(Lifestyle.Singleton);
            container.Register<IDnsListLookup, DnsListLookup>(Lifestyle.Singleton);
            container.Register<IDnsListLookupWorker, DnsListLookupWorker>(Lifestyle.Transient);
            container.Register<IDataFilterManager, DataFilterManager>(Lifestyle.Singleton);
            container.Register<IDetailedResultsFilterManager, DetailedResultsFilterManager>(Lifestyle.Singleton);
            container.Register<IExportHistoryManager, ExportHistoryManager>(Lifestyle.Singleton);
            container.Register<IReportsHistoryManager, ReportsHistoryManager>(Lifestyle.Singleton);
            container.Register<IDtdFilesCatalog, DtdFilesCatalog>(Lifestyle.Singleton);

            // The builders resolve as one collection in the order listed here, so this order is
            // the order in which consumers of INodesBuilder receive them.
            container.RegisterCollection<INodesBuilder>(new[] {
                typeof(HomeNodesBuilder),
                typeof(Prirodor.UI.Tools.ToolsNodesBuilder),
                typeof(Prirodor.UI.Reports.ReportsNodesBuilder),
                typeof(Prirodor.UI.SettingsControls.SettingsNodesBuilder),
                typeof(Prirodor.UI.SummarizedViews.SummaryNodesBuilder),
                typeof(Prirodor.UI.DetailedViews.DetailedNodesBuilder),
                typeof(Prirodor.UI.ProjectSettingsControls.ProjectSettingsNodesBuilder),
                typeof(Prirodor.Extensions.PostAnalysisToolsNodesBuilder)
            });

            container.Register<INavigation, Navigation>(Lifestyle.Singleton);

            container.Register<IUndoRedoManager, UndoRedoManager>(Lifestyle.Singleton);

            // Concrete worker types are registered without interfaces so that
            // UrlSourceWorkerFactory can resolve them by type through the container it holds.
            container.Register<SitemapUrlSourceWorker>();
            container.Register<FileUrlSourceWorker>();
            container.Register<TextUrlSourceWorker>();
            container.Register<CrawlerUrlSourceWorker>();

            container.RegisterSingleton<IUrlSourceWorkerFactory>(new UrlSourceWorkerFactory(container));

            // Processors are transient, so each one resolved through AnalysisProcessorFactory is a
            // new instance.
            container.Register<ISitePageAnalysisProcessor, SitePageAnalysisProcessor>();
            container.Register<IPageHtmlAnalysisProcessor, PageHtmlAnalysisProcessor>();
            container.Register<IPageSeoAnalysisProcessor, PageSeoAnalysisProcessor>();
            container.Register<IPageContentAnalysisProcessor, PageContentAnalysisProcessor>();
            container.Register<IPageHttpAnalysisProcessor, PageHttpAnalysisProcessor>();
            container.Register<IPageLoadAnalysisProcessor, PageLoadAnalysisProcessor>();
            container.Register<IAnalysisDataProcessor, AnalysisDataProcessor>();
            container.Register<IAnalysisDataSummaryProcessor, AnalysisDataSummaryProcessor>();

            container.RegisterSingleton<IAnalysisProcessorFactory>(new AnalysisProcessorFactory(container));

            // Tool workers are transient, so each tool run gets its own worker state, while
            // CodeMinifier and SiteAnalyzer remain shared singletons.
            container.Register<IRedirectAnalyzer, RedirectAnalyzer>(Lifestyle.Transient);
            container.Register<ITracerouteWorker, TracerouteWorker>(Lifestyle.Transient);
            container.Register<ICodeMinifier, CodeMinifier>(Lifestyle.Singleton);
            container.Register<ICodeMinifierWorker, CodeMinifierWorker>(Lifestyle.Transient);
            container.Register<IKeywordsAnalyzerWorker, KeywordsAnalyzerWorker>(Lifestyle.Transient);
            container.Register<IDomViewerWorker, DomViewerWorker>(Lifestyle.Transient);
            container.Register<IHexViewerWorker, HexViewerWorker>(Lifestyle.Transient);
            container.Register<ICertificateViewerWorker, CertificateViewerWorker>(Lifestyle.Transient);
            container.Register<IDnsLookupWorker, DnsLookupWorker>(Lifestyle.Transient);
            container.Register<IWhoisWorker, WhoisWorker>(Lifestyle.Transient);
            container.Register<IDataUrlMakerWorker, DataUrlMakerWorker>(Lifestyle.Transient);
            container.Register<ICodeMinifierToolWorker, CodeMinifierToolWorker>(Lifestyle.Transient);
            container.Register<ISiteAnalyzer, SiteAnalyzer>(Lifestyle.Singleton);
            container.Register<Prirodor.Base.UI.IDialogHelper, Prirodor.Base.Dialogs.DialogHelper>(Lifestyle.Singleton);
            container.Register<IEngine, Prirodor.Logic.Implementations.Analysis.Engine>(Lifestyle.Singleton);

            // A singleton, so the one instance resolved in Run is also the one any other service
            // receives.
            container.Register<MainWindow>(Lifestyle.Singleton);

            // Set last, after every registration, so code that goes through the static Locator
            // sees the full container.
            Locator.Instance = new SimpleInjectorServiceLocatorAdapter(container);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void InitializeServices(ProgressChangedEventHandler progressHandler, Container container)
        {
            // The first six services initialize without progress messages; the stages after them
            // each report a text through progressHandler before they run.
            container.GetInstance<IRunHelper>().UpdateRun();
            container.GetInstance<IAppTemp>().Initialize();
            container.GetInstance<IOptionsManager>().Initialize();
            container.GetInstance<IOptionsBaseManager>().Initialize();
            container.GetInstance<IFileManager>().Initialize();
            container.GetInstance<IUrlHistory>().Initialize();

            // Progress is always reported as 0 percent; only the user state text changes from one
            // stage to the next.
            progressHandler.Invoke(null, new ProgressChangedEventArgs(0, CommonResources.AppInitializer_Text_Spellcheck));
            container.GetInstance<ISpellcheckManager>().Initialize();
            progressHandler.Invoke(null, new ProgressChangedEventArgs(0, CommonResources.AppInitializer_Text_Plugins));
            container.GetInstance<IPluginsManager>().Initialize();
            progressHandler.Invoke(null, new ProgressChangedEventArgs(0, CommonResources.AppInitializer_Text_Templates));
            container.GetInstance<IProjectTemplates>().Initialize();
            progressHandler.Invoke(null, new ProgressChangedEventArgs(0, CommonResources.AppInitializer_Text_PublicSuffixList));
            container.GetInstance<IPublicSuffixList>().Initialize();
            progressHandler.Invoke(null, new ProgressChangedEventArgs(0, CommonResources.AppInitializer_Text_HtmlDefinitions));
            // HtmlDefinitions is initialized through a static call rather than the container.
            HtmlDefinitions.Initialize();
            progressHandler.Invoke(null, new ProgressChangedEventArgs(0, CommonResources.AppInitializer_Text_SearchEngines));
            container.GetInstance<ISearchEnginesManager>().Initialize();
            progressHandler.Invoke(null, new ProgressChangedEventArgs(0, CommonResources.AppInitializer_Text_DnsLists));
            container.GetInstance<IDnsListManager>().Initialize();
            progressHandler.Invoke(null, new ProgressChangedEventArgs(0, CommonResources.AppInitializer_Text_DataFilters));
            // The data filter manager and the detailed results filter manager share one progress
            // message.
            container.GetInstance<IDataFilterManager>().Initialize();
            container.GetInstance<IDetailedResultsFilterManager>().Initialize();
            progressHandler.Invoke(null, new ProgressChangedEventArgs(0, CommonResources.AppInitializer_Text_Exports));
            container.GetInstance<IExportHistoryManager>().Initialize();
            progressHandler.Invoke(null, new ProgressChangedEventArgs(0, CommonResources.AppInitializer_Text_Reports));
            container.GetInstance<IReportsHistoryManager>().Initialize();
            progressHandler.Invoke(null, new ProgressChangedEventArgs(0, CommonResources.AppInitializer_Text_Dtd));
            container.GetInstance<IDtdFilesCatalog>().Initialize();

            // Cached only now, after every initialization step, so the crash handler uses these
            // services only once startup has loaded them.
            logger = container.GetInstance<ILogger>();
            analysisStatsManager = container.GetInstance<IAnalysisStatsManager>();
            errorsManager = container.GetInstance<IErrorsManager>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void AcquireMutex()
        {
            // WaitOne blocks until no other process holds the mutex named Prirodor, so a second
            // instance waits here rather than starting alongside the first.
            try
            {
                // AbandonedMutexException means the previous owner exited without releasing the
                // mutex; the calling thread still gains ownership, so the exception is ignored and
                // startup goes on.
                AppMutex.WaitOne();
            }
            catch (AbandonedMutexException)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool CheckSubscription(Container container)
        {
            // On failure the cleanup actions registered so far run before returning false,
            // including the browser shutdown added in InitializeBrowser.
            if (!container.GetInstance<UI.Interfaces.ISubscriptionHelper>().CheckSubscription())
            {
                ExitCleanup.RunCleanup();
                return false;
            }

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void InitializeBrowser()
        {
            // The browser is started before any window is created; Cef.Shutdown is then queued
            // with ExitCleanup so it runs on the cleanup path.
            CefBrowser.Init();
            ExitCleanup.Register(CefSharp.Cef.Shutdown);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ProcessArguments(string[] args)
        {
            // Only the first user argument is checked, and it must equal the reset argument
            // exactly; any other arguments are ignored.
            if (args.Length > 1 && args[1] == softwareDefaults.Arguments.Reset)
            {
                // Deleting settings while another instance uses them is refused. The return only
                // leaves this method, so startup continues without resetting.
                if (AppHelper.IsRunningAnotherInstance())
                {
                    MessageBoxHelper.ShowStop(CommonResources.DialogText_OperationCantRun, CommonResources.Title_AnotherInstanceRunning);
                    return;
                }
                else if (MessageBoxHelper.ShowYesNo(CommonResources.DialogText_DeleteAllSettings, CommonResources.Title_Settings, MessageBoxImage.Exclamation, false))
                {
                    // Recursive delete removes the whole storage root with all of its files and
                    // subfolders. This runs before any service has read its settings.
                    Directory.Delete(storageProvider.RootPath, true);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static int GetSoftwareDefaultsValue()
        {
            // Both values come from the same lookup type and are used only in this subtraction.
            var value = DMJHBPBOCLIPMNFDCIHCKLDLBMHPALMKDFPC.DNOJDOPFBGILIDHPKOJHJPBFJFBFLOEOKODD.HAGCDMNMOJCGOALHJEEDLPIPCICMBOIBPFHK();
            var offset = DMJHBPBOCLIPMNFDCIHCKLDLBMHPALMKDFPC.DNOJDOPFBGILIDHPKOJHJPBFJFBFLOEOKODD.HMAICGEOJEFBHODOCJFBPMACKKEACGPNIJMH();
            // Clamped so the result is never negative: with value 10 and offset 3 it returns 7,
            // and with value 5 and offset 7 it returns 0 rather than -2.
            return Math.Max(value - offset, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object; when it is not an Exception, ex is null and the
            // errors manager is skipped.
            var ex = e.ExceptionObject as Exception;

            logger?.LogCrash(ex);
            // Called with true when the process hits an unhandled exception, and only if the stats
            // manager was cached before the crash.
            analysisStatsManager?.AddFinish(true);

            if (ex != null && errorsManager != null)
            {
                errorsManager.AddUnhandled(ex);
                // The errors manager is used only when both the exception and the manager are
                // present; it records the exception, then shows the collected errors.
                errorsManager.ShowErrors(false);
            }
        }
        #endregion
    }
}

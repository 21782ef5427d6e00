/*
 * Collects the results of one crawl into a single AnalysisDataSummary. Begin binds the target
 * summary, reads the notification options and starts a 100 ms background timer. AddPage,
 * AddWarning, AddDomain, AddLinkCheck and AddSkippedUrl then write into that summary's collections
 * and counters. Begin must run before any Add method, because they all use _summary without
 * checking it for null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Threading;

using Prirodor.Base;
using Prirodor.Base.App;
using Prirodor.Base.Options;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Interfaces.Processors;
using Prirodor.Libraries.Load;
using Prirodor.Libraries.LinksChecking;
using Prirodor.Libraries.Warnings;

namespace Prirodor.Logic.Implementations.Analysis.Processors
{
    [LicenseProvider(typeof(LicenseCore.LicenseEngineProvider))]
    public partial class AnalysisDataSummaryProcessor : IAnalysisDataSummaryProcessor, IAnalysisProcessor
    {
        /// <summary>
        /// Set once by Begin. While it is non-null, a second Begin throws.
        /// </summary>
        private AnalysisDataSummary _summary;
        private readonly IOptionsManager _optionsManager;
        private readonly IHtmlDocumentService _htmlDocumentService;
        private readonly IAppHub _appHub;
        private int _lastReportedSecond;
        /// <summary>
        /// Holds every page passed to AddPage, including duplicates that are kept out of the
        /// summary.
        /// </summary>
        private readonly List<SitePage> _pages;
        /// <summary>
        /// Created in the constructor and started by Begin. Every 100 ms at Background priority it
        /// raises StopwatchElapsed on the dispatcher of the thread that built this instance.
        /// </summary>
        private readonly DispatcherTimer _timer;
        /// <summary>
        /// Read from the options in Begin. When true, AddPage calls NotifyAllCountsChanged after
        /// each page it processes.
        /// </summary>
        private bool _continuousCounts;
        private bool _invoke;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AnalysisDataSummaryProcessor(IOptionsManager optionsManager, IHtmlDocumentService htmlDocumentService, IAppHub appHub)
        {
            cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.JDCPMDPGOJLCCBAHKKIFDNEEKBEGIAEIDFEE();
            _pages = new List<SitePage>();
            // Each dependency is checked for null, so a missing service fails at construction and
            // not later during a crawl.
            _optionsManager = optionsManager == null ? throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(26862)) : optionsManager;
            _htmlDocumentService = htmlDocumentService == null ? throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(6078)) : htmlDocumentService;
            _appHub = appHub == null ? throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(6872)) : appHub;
            _timer = new DispatcherTimer(DispatcherPriority.Background);
            _timer.Interval = TimeSpan.FromMilliseconds(100.0);
            _timer.Tick += new EventHandler(StopwatchElapsed);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Begin(AnalysisDataSummary target, bool invoke)
        {
            // Only one target can be bound. A repeated Begin throws and keeps the first summary.
            if (_summary != null)
            {
                throw new InvalidOperationException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(34814));
            }
            _summary = target == null ? throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(34880)) : target;
            _invoke = invoke;
            // With the continuous-results option off, the errors and skipped-URL collections get
            // SuspendedNotifications = true. With it on, they get false.
            var suspendNotifications = !_optionsManager.GetBool(ApplicationOptions.ContinuousSummarizedResultsSettingKey);
            _summary.ErrorsCollection.SuspendedNotifications = suspendNotifications;
            _summary.SkippedUrlsCollection.SuspendedNotifications = suspendNotifications;
            _continuousCounts = _optionsManager.GetBool(ApplicationOptions.ContinuousSummarizedResultsCountsSettingKey);
            // This check runs after _summary is assigned. If it throws, the summary stays bound,
            // and every later Begin fails at the first guard.
            if (_timer.IsEnabled)
            {
                throw new InvalidOperationException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(35082));
            }
            _timer.Start();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddPage(SitePage page)
        {
            if (page == null)
            {
                throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8264));
            }
            // Every page is counted, including dropped duplicates. For example, three pages with
            // one duplicate and RemoveDuplicates on give UrlsCount 3 but only two entries in
            // UrlsCollection.
            _summary.UrlsCount++;
            _pages.Add(page);
            // A dropped duplicate skips all analysis steps and leaves Empty unchanged.
            if (page.IsDuplicate && _summary.Settings.RemoveDuplicates)
            {
                return;
            }
            // ResponseUrl is recorded unless it is null, empty or whitespace, in which case Url is
            // used.
            _summary.UrlsCollection.Add(!string.IsNullOrWhiteSpace(page.ResponseUrl) ? page.ResponseUrl : page.Url);
            // Each step receives the same page in this fixed order.
            // GenerateResultsGroupSectionData runs once per page, after all of them.
            AnalysisPageStats(page);
            CreateStatusCodesSummaryRecord(page);
            CreateErrorListViewItems(page);
            AnalyzePageKeywords(page);
            AnalyzePageLinks(page);
            AnalyzePageImages(page);
            AnalyzePageEmails(page);
            AnalyzePageHeadings(page);
            AddMetaTags(page);
            AddResourceLinks(page);
            AddHeaders(page);
            AddCookies(page);
            AddForms(page);
            AddScripts(page);
            AddDuplicateContent(page);
            AddSeoTips(page);
            AddSpellcheck(page);
            AddStyles(page);
            AddContentType(page);
            AddEmbeddedContent(page);
            AddDataExtraction(page);
            AddDoctypes(page);
            AddDtd(page);
            AddCertificates(page);
            AddContentSize(page);
            GenerateResultsGroupSectionData();
            if (_continuousCounts)
            {
                NotifyAllCountsChanged();
            }
            // Empty is cleared only after every step finishes. If a step throws, UrlsCount and
            // _pages are already updated but Empty stays as it was.
            _summary.Empty = false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddWarning(AnalysisWarning warning)
        {
            if (warning == null)
            {
                throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(30958));
            }
            // When IncludeWarnings is off, warnings are discarded without an error.
            if (!_summary.Settings.IncludeWarnings)
            {
                return;
            }
            _summary.WarningsCollection.Add(warning);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddDomain(DomainInfo domain)
        {
            if (domain == null)
            {
                throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(31892));
            }
            // Domains are added unconditionally, with no settings gate and no duplicate check.
            _summary.DomainsInfoCollection.Add(domain);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddLinkCheck(LinkCheck linkCheck)
        {
            if (linkCheck == null)
            {
                throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(32630));
            }
            // When IncludeLinksChecker is off, link checks are discarded without an error.
            if (!_summary.Settings.IncludeLinksChecker)
            {
                return;
            }
            _summary.LinksCheckerCollection.Add(linkCheck);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddSkippedUrl(SkippedUrl item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(5054));
            }
            // Unlike a dropped duplicate page, a skipped URL raises UrlsCount and marks the
            // summary non-empty at once. Only the collection insert is handed to ChangedAction as
            // a delegate.
            _summary.UrlsCount++;
            _summary.Empty = false;
            ChangedAction(new Action(() => _summary.SkippedUrlsCollection.Add(item)));
        }
    }
}

using Prirodor.API.Analysis;
using Prirodor.API.Domains;
using Prirodor.API.Load;
using Prirodor.API.LinksChecking;
using Prirodor.API.Warnings;
using Prirodor.Libraries.LinksChecking;
using Prirodor.Libraries.Load;
using Prirodor.Libraries.Warnings;
using Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Prirodor.Libraries.Analysis
{
    /// <summary>
    /// Container for analysis
    /// </summary>
    public class AnalysisData : IAnalysisData, INotifyPropertyChanged, IDisposable
    {
        private bool loaded;
        private string path;
        private Observable<SitePage> items;
        private List<AnalysisWarning> warnings;
        private List<LinkCheck> linksChecker;
        private List<SkippedUrl> skippedUrls;
        private readonly List<DomainInfo> domains;
        private ItemsFilterCollection filteredItems;
        private AnalysisDataSummary summary;

        /// <summary>
        /// Items collection can be frozen and not for change anymore
        /// </summary>
        public bool Loaded
        {
            get { return loaded; }
            internal set
            {
                if (value != loaded)
                {
                    loaded = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Path to compared folder
        /// </summary>
        /// <remarks>
        ///  full path is returned or null is set
        /// </remarks>
        public string Path
        {
            get { return path; }
            internal set
            {
                if (value != path)
                {
                    path = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Returns true if data is not loaded or prirodor is not started or no files were parsed
        /// </summary>
        public bool Empty => Items.Count == 0;

        /// <summary>
        /// Container for data pages
        /// </summary>
        public Observable<SitePage> Items => items;

        /// <summary>
        /// Pages related to container
        /// </summary>
        public ISitePage[] Pages => items?.Cast<ISitePage>().ToArray();

        /// <summary>
        /// Filtered items
        /// </summary>
        public ItemsFilterCollection FilteredItems
        {
            get { return filteredItems; }
            internal set { filteredItems = value; }
        }

        /// <summary>
        /// Filtered pages
        /// </summary>
        public ISitePage[] FilteredPages => filteredItems?.Cast<ISitePage>().ToArray();

        /// <summary>
        /// Found warnings during analysis
        /// </summary>
        public List<AnalysisWarning> Warnings => warnings;

        IAnalysisWarning[] IAnalysisData.Warnings => Warnings.Cast<IAnalysisWarning>().ToArray();

        /// <summary>
        /// Analyzed domains
        /// </summary>
        public List<DomainInfo> Domains => domains;

        IDomainInfo[] IAnalysisData.Domains => Domains.Cast<IDomainInfo>().ToArray();

        /// <summary>
        /// Data Summary
        /// </summary>
        public AnalysisDataSummary Summary
        {
            get { return summary; }
            set
            {
                if (value != summary)
                {
                    summary = value;
                    OnPropertyChanged();
                }
            }
        }
        IDataSummary IAnalysisData.Summary => Summary;

        /// <summary>
        /// Container of links checker
        /// </summary>
        public List<LinkCheck> LinksChecker => linksChecker;

        ILinkCheck[] IAnalysisData.LinksChecker => LinksChecker.Cast<ILinkCheck>().ToArray();

        ISiteRestriction[] IAnalysisData.Restrictions => new ISiteRestriction[0];

        /// <summary>
        /// Container of urls that were not added to analyze pool
        /// </summary>
        public List<SkippedUrl> SkippedUrls => skippedUrls;

        ISkippedUrl[] IAnalysisData.SkippedUrls => SkippedUrls.Cast<ISkippedUrl>().ToArray();

        public bool Disposed { get; private set; }
        public TimeSpan Elapsed { get; internal set; }
        public DateTime Created { get; internal set; }
        public int UrlsTotalCount { get; internal set; }
        public Version MinVersion { get; internal set; }
        internal string SavedDataTemp { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Initializes collection
        /// </summary>
        public AnalysisData()
        {
            items = new Observable<SitePage>();
            warnings = new List<AnalysisWarning>();
            linksChecker = new List<LinkCheck>();
            skippedUrls = new List<SkippedUrl>();
            domains = new List<DomainInfo>();
        }

        /// <summary>
        /// Remove object from memory
        /// </summary>
        ~AnalysisData()
        {
            Dispose(false);
        }

        /// <summary>
        /// Get page by url
        /// </summary>
        public SitePage GetByUrl(string requestUrl)
        {
            if (string.IsNullOrWhiteSpace(requestUrl)) throw new ArgumentNullOrWhiteSpaceException(nameof(requestUrl));

            return Items.ToArray().FirstOrDefault(i => string.Equals(i.Url, requestUrl, StringComparison.Ordinal));
        }

        /// <summary>
        /// Get page by id
        /// </summary>
        public SitePage GetById(int pageId)
        {
            return Items.ToArray().FirstOrDefault(i => i.Id == pageId);
        }

        /// <summary>
        /// Clear memory
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clear memory
        /// </summary>
        /// <param name="disposing">TRUE is explicitly</param>
        private void Dispose(bool disposing = true)
        {
            if (Disposed) return;

            if (disposing)
            {
                foreach (SitePage page in items)
                {
                    page.Dispose();
                }
                items = null;
                filteredItems = null;
                linksChecker = null;
                skippedUrls = null;
                summary = null;
                warnings = null;
            }
            Disposed = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

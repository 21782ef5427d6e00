/*
 * Serves as the base for analyzer extensions that fetch a list of URLs and collect one result per
 * distinct non-empty content. Process walks the URLs in order and skips any already in the result
 * list. Otherwise it takes the bytes from the resources cache or downloads them, pausing between
 * network fetches, and caches new downloads. It then hashes the bytes with SHA-256 and keeps the
 * item only if no kept result has the same checksum. Subclasses shape each result through
 * CreateResult, UpdateResult and IncludeResult. Progress is reported once per URL, and
 * cancellation stops the loop before the next new URL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Cache;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Media;
using Common;
using Prirodor.API.Http;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.App;
using Prirodor.Base.Model;
using Prirodor.Base.Net;
using Prirodor.Base.Options;
using Prirodor.Base.UI;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Extensions;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Projects;
using Prirodor.Libraries.Web;
using Prirodor.Logic.Implementations.Core;
using Prirodor.Logic.Properties;

namespace Prirodor.Logic.Implementations.Analysis
{
    public abstract partial class AnalysisExtensionWorker<TResultType>: Worker<AnalyzerExtensionRun, NoWorkerType, IAnalyzerExtensionResult[]>, IAnalyzerExtension where TResultType : IAnalyzerExtensionResult
    {
        private readonly INetProvider netProvider;
        private readonly IResourcesCache resourcesCache;
        private readonly string title;
        /// <summary>
        /// Milliseconds to sleep before each network fetch after the first handled URL, read once
        /// from the options at construction.
        /// </summary>
        private readonly int systemIdleTime;

        protected AnalysisExtensionWorker(IAppHub appHub, IErrorsManager errorsManager, IDialogHelper dialogHelper, IApplicationLog applicationLog, INetProvider netProvider, IOptionsManager optionsManager, IResourcesCache resourcesCache, string title): base(appHub, errorsManager, dialogHelper, applicationLog)
        {
            this.netProvider = netProvider ?? throw new ArgumentNullException($"{nameof(netProvider)}");
            this.resourcesCache = resourcesCache ?? throw new ArgumentNullException($"{nameof(resourcesCache)}");
            this.title = title ?? throw new ArgumentNullException($"{nameof(title)}");
            IsProgressIndeterminate = false;
            FlashAndPlayOnFinish = true;
            IsCancelableViaRibbon = true;
            systemIdleTime = AnalysisHelper.GetSystemIdleTime(optionsManager);
        }

        public override string Title => title;

        /// <summary>
        /// Checksums made with this algorithm decide whether two URLs returned the same content.
        /// </summary>
        protected HashAlgorithm ChecksumAlgorithm => HashAlgorithms.SHA256;

        public abstract string Description { get; }

        public abstract ImageSource Icon { get; }

        public abstract IAnalyzerExtensionSetup Setup(AnalysisData data, IAnalyzerExtensionSetup setup, out bool canceled);

        public abstract void ShowResults(IAnalyzerExtensionResult[] results);

        /// <summary>
        /// Creates the result for one URL from the URL and the arguments given to Process, with
        /// the result type's constructor that takes them.
        /// </summary>
        protected virtual T CreateResult<T>(string url, params object[] args) where T: DownloadAnalyzerExtensionResult, TResultType
        {
            // The URL becomes the first constructor argument. For example, CreateResult<T>(url, 5)
            // needs a constructor T(string, int); without one, Activator throws
            // MissingMethodException.
            return (T)Activator.CreateInstance(typeof(T), new object[] { url }.Concat(args).ToArray());
        }

        /// <summary>
        /// Called only for items loaded without a web error, after Data and Checksum are set. This
        /// happens even when Data is null or empty.
        /// </summary>
        protected virtual void UpdateResult<T>(T result) where T: DownloadAnalyzerExtensionResult, TResultType
        {
        }

        /// <summary>
        /// Because this condition comes last in the add check, it is evaluated only for items whose
        /// checksum is new and whose data is non-empty.
        /// </summary>
        protected virtual bool IncludeResult<T>(T result) where T: DownloadAnalyzerExtensionResult, TResultType
        {
            return true;
        }

        /// <summary>
        /// res is both input and output: URLs already present are skipped, and new distinct results
        /// are appended to it.
        /// </summary>
        protected void Process<T>(List<T> res, ProjectSettings settings, IEnumerable<string> urls, params object[] args) where T: DownloadAnalyzerExtensionResult, TResultType
        {
            var handledCount = 0;
            foreach (var url in urls)
            {
                // A URL that already has a result counts as handled, so it still advances the
                // progress and the pause logic.
                if (res.Any(i => i.Url == url))
                {
                    handledCount++;
                    ReportExtensionProgress(url);
                    continue;
                }
                if (CancellationPending)
                {
                    // Returning here keeps every result added so far.
                    Interrupted();
                    return;
                }
                var item = CreateResult<T>(url, args);
                var error = false;
                byte[] data;
                // A cache hit skips the request, the pause and the MIME type.
                if (!resourcesCache.GetContentBytes(url, out data))
                {
                    var request = GetScreenshotWebRequest(url, settings);
                    // The first handled URL never waits. Skipped URLs also count as handled, so a
                    // fetch that follows only skipped URLs still pauses.
                    if (handledCount > 0)
                        Thread.Sleep(systemIdleTime);
                    IWebResponse response;
                    try
                    {
                        response = netProvider.GetWebResponse(UrlLogSource.Analyzer, request);
                        var download = AnalysisHelper.GetBytesData(response, null, settings.DownloadSpeedLimit);
                        // An unsuccessful download leaves data null and nothing is cached. The
                        // item is then dropped by the non-empty check below.
                        if (download.Success)
                        {
                            data = download.ContentBytes;
                            resourcesCache.AddContentBytes(url, data);
                        }
                    }
                    catch (WebResponseException ex)
                    {
                        // The error response is kept so its content type can still be recorded
                        // before it is disposed.
                        response = ex.Response;
                        item.ErrorMessage = ex.Message;
                        error = true;
                    }
                    if (response != null)
                        item.MimeType = response.ContentType;
                    response?.Dispose();
                }
                if (error)
                {
                    // Failed items do not go through UpdateResult.
                    item.CantLoad = true;
                }
                else
                {
                    item.Data = data;
                    // Null or empty data leaves Checksum unset.
                    if (item.Data != null && item.Data.Length != 0)
                        item.Checksum = SecurityHelper.CreateChecksum(item.Data, ChecksumAlgorithm);
                    UpdateResult(item);
                }
                // Duplicate content is matched by case-insensitive checksum comparison. For
                // example, if two URLs serve identical bytes, they get the same SHA-256 value and
                // only the first one is kept.
                if (res.All(i => !string.Equals(i.Checksum, item.Checksum, StringComparison.OrdinalIgnoreCase)) && item.Data != null && item.Data.Length != 0 && IncludeResult(item))
                    res.Add(item);
                handledCount++;
                ReportExtensionProgress(url);
            }
        }

        private HttpWebRequest GetScreenshotWebRequest(string url, ProjectSettings settings)
        {
            // The request bypasses the HTTP cache so that a fresh copy is fetched. The Referer
            // header is set only when the settings give a non-blank value.
            var request = netProvider.CreateWebRequest(new Uri(url), RequestCacheLevel.BypassCache);
            if (!string.IsNullOrWhiteSpace(settings.RefererUrl))
                request.Referer = settings.RefererUrl;
            return request;
        }

        protected void ReportExtensionProgress(string text, int progressCount = 0)
        {
            // The message combines the worker's current Progress with the text. The percentage
            // passed is always 0, and progressCount defaults to 0.
            ReportProgress(null, string.Format(Properties.Resources.AnalysisExtensionWorker_ReportExtensionProgress_Progress___0_, Progress, text), 0, progressCount: progressCount);
        }
    }
}

/*
 * Shared pipeline for loading a project's URL source through the generic Worker base.
 * ValidateStart takes the project's UrlSource as the typed Model and checks it. OnWorkerStart
 * reads the normalizer and speed limit from project settings and copies the model's current
 * ResultUrls into the start parameter. DoWork calls the subclass's GetUrls, normalizes and
 * deduplicates the results, then appends them to that copy or replaces it. OnWorkerFinish writes a
 * non-empty result back into the model, and Model is set only by ValidateStart, which
 * OnWorkerStart and DoWork both rely on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;
using Prirodor.Base.Model;
using Prirodor.Base.Net;
using Prirodor.Base.UI;
using Prirodor.Base.Options;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Projects;
using Prirodor.Libraries.Urls;
using Prirodor.Logic.Implementations.Core;
using Common;
using Common.Res;
using Prirodor.Base.App;

namespace Prirodor.Logic.Implementations.Analysis.Urls
{
    /// <summary>
    /// Base for url source workers.
    /// </summary>
    /// <typeparam name="T">Type for model.</typeparam>
    public abstract class UrlSourceWorker<T> : Worker<UrlSourceStart, NoWorkerType, string[]>, IUrlSourceWorker where T : UrlSourceBase
    {
        private readonly INavigation _navigation;
        /// <summary>
        /// Built once from the source name and also returned as Title, so it labels both the worker
        /// and its handled errors.
        /// </summary>
        private readonly string _handledErrorSection;
        private T _model;
        private readonly INetProvider _netProvider;
        /// <summary>
        /// Read once in the constructor, so later option changes do not reach an existing worker.
        /// </summary>
        private readonly int _idleTime;
        private IUrlNormalizer _urlNormalizer;
        /// <summary>
        /// Copied from the project's DownloadSpeedLimit in OnWorkerStart.
        /// </summary>
        private int? _bytesPerSecond;

        /// <summary>
        /// Gets urls.
        /// </summary>
        protected abstract string[] GetUrls();

        #region Public properties

        /// <summary>
        /// Gets title.
        /// </summary>
        public override string Title
        {
            // DoWork's catch block also uses Title as the section for handled errors.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _handledErrorSection; }
        }

        #endregion

        #region Protected properties

        /// <summary>
        /// Gets url source.
        /// </summary>
        protected T Model
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _model; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { _model = value; }
        }

        /// <summary>
        /// Gets net provider.
        /// </summary>
        protected INetProvider NetProvider
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _netProvider; }
        }

        /// <summary>
        /// Gets idle time.
        /// </summary>
        protected int IdleTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _idleTime; }
        }

        /// <summary>
        /// Gets url normalizer.
        /// </summary>
        protected IUrlNormalizer UrlNormalizer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _urlNormalizer; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { _urlNormalizer = value; }
        }

        /// <summary>
        /// Gets bytes per second.
        /// </summary>
        protected int? BytesPerSecond
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _bytesPerSecond; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { _bytesPerSecond = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes new instance of UrlSourceWorker class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected UrlSourceWorker(INetProvider netProvider, IApplicationLog applicationLog, IDialogHelper dialogHelper, INavigation navigation, IAppHub appHub, IOptionsManager optionsManager, IErrorsManager errorsManager, string sourceName) : base(appHub, errorsManager, dialogHelper, applicationLog)
        {
            // optionsManager is only read here to get the idle time and is never stored.
            if (optionsManager == null)
            {
                throw (new ArgumentNullException("optionsManager"));
            }

            // For example, a sitemap worker's section is its display name, " - ", then the
            // url-source section text.
            this._handledErrorSection = sourceName + " - " + CommonResources.HandledErrorSection_UrlSource;
            _netProvider = (netProvider == null) ? throw (new ArgumentNullException("netProvider")) : netProvider;
            _navigation = (navigation == null) ? throw (new ArgumentNullException("navigation")) : navigation;
            this._idleTime = AnalysisHelper.GetSystemIdleTime(optionsManager);
            IsCancelableViaRibbon = true;
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Checks that worker parameter is valid. An exception will be thrown if parameter isn't valid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ValidateStart(WorkerStart<UrlSourceStart, string[]> start)
        {
            // The cast in the next step throws InvalidCastException when the project's UrlSource
            // is non-null and not of type T.
            if (start.Parameter.Project == null)
            {
                throw (new ArgumentNullException("Project"));
            }

            Model = (T)start.Parameter.Project.UrlSource;
            ReflectionHelper.ThrowOnErrors(Model);
        }

        /// <summary>
        /// Prepares worker for work. Should return false if preparation failed and all following actions must be aborted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool OnWorkerStart(WorkerStart<UrlSourceStart, string[]> start)
        {
            Project project = start.Parameter.Project;
            UrlNormalizer = project.Settings.InputUrlNormalizer;
            BytesPerSecond = project.Settings.DownloadSpeedLimit;
            // ToArray takes a snapshot, so DoWork works on a copy and the model's list stays
            // untouched until OnWorkerFinish.
            start.Parameter.LoadedUrls = Model.ResultUrls.ToArray();

            return true;
        }

        /// <summary>
        /// Updates progress.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void UpdateProgress(int urls)
        {
            string message = TextHelper.StringFormat(CommonResources.ApplicationLog_Text_LoadingUrls, urls);
            ReportProgress(null, message, 0, false, urls);
        }

        /// <summary>
        /// Method for real work. Should return result. If exception is thrown it will handled by OnWorkerFinish method with correct error thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override WorkerResult<string[]> DoWork(WorkerStart<UrlSourceStart, string[]> start)
        {
            UrlSourceStart parameter = start.Parameter;
            // Progress starts at zero before the subclass begins reading its source.
            UpdateProgress(0);

            List<string> urls = new List<string>();
            urls.AddRange(parameter.LoadedUrls);

            try
            {
                // Distinct uses UrlNormalizer as its comparer, so URLs it treats as equal collapse
                // to the first one; for example, raw [a, a, b] becomes [a, b].
                string[] newUrls = GetUrls().Select(NormalizeUrl).Distinct(UrlNormalizer).ToArray();

                // In append mode, Except removes URLs that are already loaded; for example,
                // existing [a, c] plus new [a, b] gives [a, c, b]. In replace mode the result is
                // [a, b].
                if (parameter.Append)
                {
                    newUrls = newUrls.Except(urls).ToArray();
                }
                else
                {
                    urls.Clear();
                }

                urls.AddRange(newUrls);
                // Cleared only on success, so a failed load leaves the model marked as changed.
                Model.ChangedSinceLoaded = false;
            }
            catch (Exception ex)
            {
                // The error is logged under Title, the user is taken to the URL source settings,
                // and the exception is rethrown for the Worker base to report.
                if (ErrorsManager.LogException(ex))
                {
                    ErrorsManager.AddHandled(ex, Title);
                }

                AbortDoWorkInt();

                if (!parameter.Append)
                {
                    urls.Clear();
                }

                throw;
            }

            return CreateResult(start, urls.ToArray());
        }

        /// <summary>
        /// Creates notification on finish.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string CreateNotification(WorkerFinishEventArgs<string[]> args)
        {
            // Any status other than Completed gets the generic failure text for this source type.
            string err = String.Format(Properties.Resources.Error_AnalysisOfSourceFailed, Model.Type.GetDisplayName(), CommonResources.UrlSourceControl_Text_UrlsLoading);

            if (args.Status != WorkerFinishStatus.Completed)
            {
                return LocalizationHelper.WorkerFinishNotification(err, args.Status);
            }

            // The count comes from the model's ResultUrls, not from args.Result.
            return TextHelper.StringFormat(CommonResources.Notification_LoadedXUrls, Model.ResultUrls.Count);
        }

        /// <summary>
        /// Stores loaded urls in url source.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnWorkerFinish(WorkerFinishEventArgs<string[]> args)
        {
            string[] result = args.Result;

            // A null or empty result leaves the previous list in place; for example, a replace
            // load that finds zero URLs keeps the old URLs.
            if ((result != null) && (result.Length > 0))
            {
                Model.ResultUrls.Clear();
                Model.ResultUrls.AddRange(result);
            }
        }
        #endregion

        #region Private methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AbortDoWorkInt()
        {
            // Opening the settings page is queued through AppHub.Invoke at Background dispatcher
            // priority, and a notification follows.
            AppHub.Invoke(() => _navigation.Open(ProjectSettingsGroup.UrlSource), DispatcherPriority.Background);
            AppHub.ShowNotification(CommonResources.Notification_LoadingUrlsFailed);
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string NormalizeUrl(string url)
        {
            // Depends on UrlNormalizer, which is null until OnWorkerStart assigns it.
            return UrlNormalizer.NormalizeUrl(url);
        }
    }
}

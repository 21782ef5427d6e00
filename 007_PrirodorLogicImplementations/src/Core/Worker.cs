/*
 * Runs a derived class's DoWork on a BackgroundWorker and reports its progress and outcome to
 * property bindings, the app hub, the application log and subscribed events. Start checks its
 * input, resets per-run counters under a lock and queues the work. For a synchronous run it then
 * blocks on a ManualResetEvent until the completion handler sets it. Inside DoWork, derived code
 * calls SetStart with an item count, calls ReportProgress per item, calls Interrupted when it
 * honours a stop request, and builds its return value with CreateResult. The completion handler
 * maps the result to a finish status, raises hooks and events in a fixed order, logs and notifies,
 * and releases any waiter last.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Input;
using Prirodor.Base;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.App;
using Prirodor.Base.Model;
using Prirodor.Base.Options;
using Prirodor.Base.UI;
using Prirodor.Libraries;
using Prirodor.Libraries.Interfaces;
using Common;
using Common.Html;
using Common.Res;
using JetBrains.Annotations;

namespace Prirodor.Logic.Implementations.Core
{
    public abstract class Worker<TParamType, TProgressType, TResultType> :
            IWorker<TParamType, TProgressType, TResultType>
        where TProgressType : class
        where TResultType : class
    {
        private readonly IApplicationLog applicationLog;
        private readonly BackgroundWorker backgroundWorker;
        /// <summary>
        /// Taken by Start for its whole body, including the synchronous wait, and by Stop around
        /// the cancel request.
        /// </summary>
        private readonly object lockObj;

        /// <summary>
        /// Set by Interrupted and cleared by Start; CreateResult reports cancellation only when
        /// this flag and the worker's CancellationPending are both true.
        /// </summary>
        private bool canceled;
        /// <summary>
        /// Together with lastResult and lastPercent, this remembers the last report sent so that
        /// ReportProgress can drop identical repeats; Start clears all three.
        /// </summary>
        private string lastProgressText;
        private TProgressType lastResult;
        private int lastPercent;

        /// <summary>
        /// Starts signalled so that a waiter sees the worker as idle before any run; Start resets
        /// it and the completion handler sets it again as its final step.
        /// </summary>
        private readonly ManualResetEvent workerEvent;
        /// <summary>
        /// Stays null until the first run reaches the worker thread, which is why RunTime falls
        /// back to zero.
        /// </summary>
        private Stopwatch stopwatch;

        /// <summary>
        /// progressCount is the number of items done, count the total given to SetStart, and
        /// itemsPerPercent that total divided by 100.
        /// </summary>
        private int progress;
        private int progressCount;
        private double itemsPerPercent;
        private int count;

        public abstract string Title { get; }

        /// <summary>
        /// Written by the progress handler and reset to 0 on finish; the change notification fires
        /// only when the value actually differs.
        /// </summary>
        public int Progress
        {
            get { return progress; }
            private set
            {
                if (value != progress)
                {
                    progress = value;
                    OnPropertyChanged(() => Progress);
                }
            }
        }

        public TimeSpan RunTime
        {
            get { return stopwatch?.Elapsed ?? TimeSpan.Zero; }
        }

        public RunningState RunningState
        {
            get
            {
                if (backgroundWorker.IsBusy)
                {
                    return RunningState.Running;
                }

                return RunningState.Stopped;
            }
        }

        public bool IsRunning
        {
            get { return backgroundWorker.IsBusy; }
        }

        public bool CancellationPending
        {
            get { return backgroundWorker.CancellationPending; }
        }

        public EventWaitHandle WaitHandle
        {
            get { return workerEvent; }
        }

        public RunningSource RunningSource { get; protected set; }

        public bool IsProgressIndeterminate { get; protected set; }
        public bool IsCancelableViaRibbon { get; protected set; }

        protected bool CollectGarbageOnFinish { get; set; }
        protected bool StartArgumentCanBeNull { get; set; }
        protected bool ValidateWorkerOnStart { get; set; }

        protected bool FlashAndPlayOnFinish { get; set; }
        protected bool HandleAppHubRunning { get; set; }
        protected bool ApplicationLogEnabled { get; set; }

        protected int ProgressCount
        {
            get { return progressCount; }
        }

        protected IErrorsManager ErrorsManager { get; }
        protected IDialogHelper DialogHelper { get; }
        protected IAppHub AppHub { get; }

        /// <summary>
        /// Returns null for every column and for Error, so no validation message is reported unless
        /// a derived class overrides the indexer.
        /// </summary>
        public virtual string this[string columnName]
        {
            get { return null; }
        }

        public string Error
        {
            get { return null; }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public event WorkerFinishEventHandler<TResultType> WorkerFinish;
        public event WorkerProgressEventHandler<TProgressType> ProgressChanged;
        public event EventHandler RunningChanged;

        /// <summary>
        /// Sets the defaults a derived class may change in its own constructor: progress
        /// indeterminate, validation, app hub handling and logging all on. Each service argument is
        /// required and throws ArgumentNullException when null. The three BackgroundWorker handlers
        /// are attached once here and are reused for every run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Worker(
            IAppHub appHub,
            IErrorsManager errorsManager,
            IDialogHelper dialogHelper,
            IApplicationLog applicationLog)
        {
            backgroundWorker = new BackgroundWorker();
            lockObj = new object();
            RunningSource = RunningSource.Other;

            IsProgressIndeterminate = true;
            ValidateWorkerOnStart = true;
            HandleAppHubRunning = true;
            ApplicationLogEnabled = true;

            AppHub = appHub ?? throw new ArgumentNullException(nameof(appHub));
            ErrorsManager = errorsManager ?? throw new ArgumentNullException(nameof(errorsManager));
            DialogHelper = dialogHelper ?? throw new ArgumentNullException(nameof(dialogHelper));
            this.applicationLog = applicationLog ?? throw new ArgumentNullException(nameof(applicationLog));

            workerEvent = new ManualResetEvent(initialState: true);

            backgroundWorker.WorkerReportsProgress = true;
            backgroundWorker.WorkerSupportsCancellation = true;

            backgroundWorker.DoWork += BackgroundWorker_DoWork;
            backgroundWorker.ProgressChanged += BackgroundWorker_ProgressChanged;
            backgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
        }

        /// <summary>
        /// Checks run in a fixed order: a null start or a busy worker throws, then a null parameter
        /// throws unless StartArgumentCanBeNull, then reflection checks and ValidateStart may
        /// throw. If OnWorkerStart returns false, the method returns without starting and without
        /// touching the app hub, the log or the wait handle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Start(WorkerStart<TParamType, TResultType> start)
        {
            if (start == null)
            {
                throw new ArgumentNullException(nameof(start));
            }

            if (backgroundWorker.IsBusy)
            {
                throw new InvalidOperationException();
            }

            if (!StartArgumentCanBeNull && start.Parameter == null)
            {
                throw new ArgumentNullException(nameof(start.Parameter));
            }

            if (ValidateWorkerOnStart)
            {
                ReflectionHelper.ThrowOnErrors(this);
            }

            ValidateStart(start);

            lock (lockObj)
            {
                if (!OnWorkerStart(start))
                {
                    return;
                }

                if (HandleAppHubRunning)
                {
                    AppHub.SetRunningStart(this);
                }

                // Clears counters left over from the previous run. Without this, a run that never
                // calls SetStart would inherit the old count and compute its percent from it.
                progressCount = 0;
                itemsPerPercent = 0;
                count = 0;
                lastProgressText = null;
                lastResult = null;
                lastPercent = 0;
                canceled = false;

                if (ApplicationLogEnabled)
                {
                    applicationLog.SetStarting(
                        Title,
                        TextHelper.StringFormat(CommonResources.ApplicationLog_Text_Starting, CreateNotificationName()));
                }

                // Reset before the work is queued, so a synchronous caller's WaitOne blocks until
                // the completion handler sets the event again.
                workerEvent.Reset();

                // A synchronous run must not marshal its events back to the blocked caller, so
                // the worker is started without the caller's synchronization context.
                var callerContext = SynchronizationContext.Current;
                if (!start.RunAsync)
                {
                    SynchronizationContext.SetSynchronizationContext(null);
                }

                try
                {
                    backgroundWorker.RunWorkerAsync(start);
                }
                finally
                {
                    // Runs in finally, so the caller's context is restored even if RunWorkerAsync
                    // throws.
                    SynchronizationContext.SetSynchronizationContext(callerContext);
                }

                if (!start.RunAsync)
                {
                    // Returns only after the completion handler has run every finish callback,
                    // because that handler sets the event as its last step.
                    workerEvent.WaitOne();
                }
            }
        }

        /// <summary>
        /// Does nothing when idle. Otherwise it only requests cancellation: DoWork must poll
        /// CancellationPending and call Interrupted for the run to finish as canceled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Stop()
        {
            if (!backgroundWorker.IsBusy)
            {
                return;
            }

            lock (lockObj)
            {
                backgroundWorker.CancelAsync();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void ValidateStart(WorkerStart<TParamType, TResultType> start)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool OnWorkerStart(WorkerStart<TParamType, TResultType> start)
        {
            return true;
        }

        /// <summary>
        /// Gives the total item count used for automatic percentages. For example, 250 items gives
        /// itemsPerPercent 2.5. A count of 0 gives itemsPerPercent 0, and ReportProgress then
        /// reports 0 percent instead of dividing by it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetStart(int count)
        {
            if (count < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(count));
            }

            progressCount = 0;
            this.count = count;
            itemsPerPercent = count / 100.0;
        }

        /// <summary>
        /// Builds a report and forwards it to the BackgroundWorker. An explicit percent above 0
        /// wins; otherwise the percent is derived from the item position. For example, after
        /// SetStart(250), the fifth plain call sets progressCount to 5, and 5 / 2.5 gives 2
        /// percent. A report is skipped when its text, percent and result reference all equal the
        /// previous one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ReportProgress(
            TProgressType result = null,
            string text = null,
            int percent = 0,
            bool hasErrors = false,
            int progressCount = 0,
            bool dontIncrementProgress = false)
        {
            if (!dontIncrementProgress)
            {
                // A positive progressCount argument sets the position directly; otherwise the
                // position advances by one. dontIncrementProgress leaves it unchanged, for a
                // text-only update.
                this.progressCount = progressCount > 0 ? progressCount : this.progressCount + 1;
            }

            var workPercent = percent > 0
                ? percent
                : count > 0
                    ? (int) (this.progressCount / itemsPerPercent)
                    : 0;

            if (lastProgressText != text || lastPercent != workPercent || !ReferenceEquals(lastResult, result))
            {
                lastProgressText = text;
                lastResult = result;
                lastPercent = workPercent;
                var progressArgs = new WorkerProgressEventArgs<TProgressType>(workPercent, text, result, hasErrors);
                // BackgroundWorker raises its ProgressChanged for this, and that event is handled
                // by BackgroundWorker_ProgressChanged below.
                backgroundWorker.ReportProgress(workPercent, progressArgs);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnWorkerProgress(WorkerProgressEventArgs<TProgressType> args)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnWorkerFinish(WorkerFinishEventArgs<TResultType> args)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void AddHandledError(Exception exception, string section, string url = null)
        {
            ErrorsManager.AddHandled(exception, section, url);
        }

        /// <summary>
        /// Runs on the worker thread. Any exception it throws is caught by BackgroundWorker_DoWork
        /// and stored in the result as an error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected abstract WorkerResult<TResultType> DoWork(WorkerStart<TParamType, TResultType> start);

        /// <summary>
        /// The result counts as canceled only when Stop was requested and the work also called
        /// Interrupted. For example, if Stop was called but Interrupted was not, the run finishes
        /// as Completed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected WorkerResult<TResultType> CreateResult(
            WorkerStart<TParamType, TResultType> start,
            TResultType result = null)
        {
            return new WorkerResult<TResultType>(start, result, backgroundWorker.CancellationPending && canceled);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Interrupted()
        {
            canceled = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual string CreateNotificationName()
        {
            return Title;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual string CreateNotification(WorkerFinishEventArgs<TResultType> args)
        {
            return LocalizationHelper.WorkerFinishNotification(CreateNotificationName(), args.Status);
        }

        /// <summary>
        /// Runs on a thread-pool thread, where IsBusy is already true, so the running-state
        /// notifications raised here report Running. Because exceptions are caught and turned into
        /// a result, e.Error normally stays null in the completion handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            stopwatch = Stopwatch.StartNew();

            var start = (WorkerStart<TParamType, TResultType>) e.Argument;

            OnNotifyRunningChanged();
            WorkerResult<TResultType> result;

            try
            {
                result = DoWork(start);
            }
            catch (Exception exception)
            {
                result = CreateResult(start);
                result.Error = exception;
            }

            e.Result = result;
        }

        /// <summary>
        /// Runs in order: the Progress property, the OnWorkerProgress hook, the app hub (only when
        /// progress is determinate), the application log (only for non-blank text), and then the
        /// ProgressChanged event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var args = (WorkerProgressEventArgs<TProgressType>) e.UserState;

            // For an asynchronous run this runs on the thread that started the worker. The
            // Progress setter raises a change only when the value differs.
            Progress = e.ProgressPercentage;

            OnWorkerProgress(args);

            if (!IsProgressIndeterminate && HandleAppHubRunning)
            {
                AppHub.UpdateProgress(e.ProgressPercentage, args.HasErrors);
            }

            if (!string.IsNullOrWhiteSpace(args.ProgressText) && ApplicationLogEnabled)
            {
                applicationLog.SetRunning(Title, args.ProgressText);
            }

            ProgressChanged?.Invoke(this, args);
        }

        /// <summary>
        /// Raised once when work begins and once on completion. InvalidateRequerySuggested makes
        /// WPF commands re-evaluate CanExecute against the new running state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnNotifyRunningChanged()
        {
            OnPropertyChanged(() => RunningState);
            OnPropertyChanged(() => IsRunning);
            RunningChanged?.Invoke(this, EventArgs.Empty);

            CommandManager.InvalidateRequerySuggested();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // These two checks guard against outcomes the DoWork handler above does not produce:
            // it never sets e.Cancel, and it catches exceptions from the work itself.
            if (e.Cancelled)
            {
                throw new InvalidOperationException();
            }

            if (e.Error != null)
            {
                throw new Exception(e.Error.Message, e.Error);
            }

            Progress = 0;
            OnNotifyRunningChanged();

            var result = (WorkerResult<TResultType>) e.Result;
            var status = WorkerFinishStatus.Completed;

            // Cancellation takes precedence over an error: a canceled run that also stored an
            // exception is reported as Canceled, not Failed.
            if (result.Canceled)
            {
                status = WorkerFinishStatus.Canceled;
            }
            else if (result.Error != null)
            {
                status = WorkerFinishStatus.Failed;
            }

            var args = new WorkerFinishEventArgs<TResultType>(result, status);

            // Subscribers are reached in a fixed order: the derived hook first, then the
            // WorkerFinish event, then the callback supplied with the start.
            OnWorkerFinish(args);
            WorkerFinish?.Invoke(this, args);
            result.Start.Callback?.Invoke(this, args);

            var notification = CreateNotification(args);

            if (ApplicationLogEnabled)
            {
                applicationLog.SetFinish(Title, notification);
                applicationLog.SetInactive();
            }

            if (CollectGarbageOnFinish)
            {
                GC.Collect();
            }

            CommandManager.InvalidateRequerySuggested();

            // A subscriber that marks the args handled suppresses the notification and the error
            // reporting below. AfterFinishCallback still runs and the wait handle is still
            // released.
            if (args.Handled)
            {
                args.AfterFinishCallback?.Invoke(this, args);
                workerEvent.Set();

                return;
            }

            if (args.ShowNotificationOnFinish)
            {
                if (HandleAppHubRunning)
                {
                    AppHub.SetRunningFinish(notification, FlashAndPlayOnFinish);
                }
                else
                {
                    AppHub.ShowNotification(notification);
                }
            }
            else if (HandleAppHubRunning)
            {
                AppHub.SetRunningFinish(null, FlashAndPlayOnFinish);
            }

            // When the errors manager accepts the exception, it is recorded as handled and may be
            // shown in the errors view; otherwise the message can only be shown in a dialog.
            if (result.Error != null)
            {
                if (ErrorsManager.LogException(result.Error))
                {
                    AddHandledError(result.Error, Title);

                    if (args.ShowErrorsOnFinish)
                    {
                        ErrorsManager.ShowErrors(true);
                    }
                }
                else if (args.ShowErrorsOnFinish)
                {
                    DialogHelper.ShowError(result.Error.Message, Title);
                }
            }

            args.AfterFinishCallback?.Invoke(this, args);
            // Set only after every callback has finished, so a synchronous Start resumes after all
            // finish processing is complete.
            workerEvent.Set();
        }

        [NotifyPropertyChangedInvocator]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Turns a property selector such as () =&gt; Progress into the property name, so a rename
        /// is caught at compile time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void OnPropertyChanged<T>(Expression<Func<T>> selectorExpression)
        {
            OnPropertyChanged(ReflectionHelper.GetPropertyName(selectorExpression));
        }
    }
}

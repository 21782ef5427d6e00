/*
 * Event data raised when a worker finishes, built from a WorkerResult and a finish status. The
 * constructor copies the result value, the error and the two display flags out of the result's
 * start settings. Later changes to the start object or to the WorkerResult's Error therefore do
 * not reach this instance. Status and the flags stay settable so handlers can adjust them.
 * Succeeded, Canceled and Failed are each computed from Status on every read.
 */
using System;
using System.Runtime.CompilerServices;

namespace Prirodor.Base.Model {

    public class WorkerFinishEventArgs<TResultType> : EventArgs where TResultType : class {

        private readonly TResultType result;
        private readonly Exception error;
        private WorkerFinishStatus status;

        private bool showNotificationOnFinish;
        private bool showErrorsOnFinish;
        private bool handled;

        private WorkerFinishEventHandler<TResultType> afterFinishCallback;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WorkerFinishEventArgs(WorkerResult<TResultType> result, WorkerFinishStatus status) {
            // This check must come before the copies below, which all dereference result.
            if (result == null) {
                throw new ArgumentNullException(nameof(result));
            }
            // The flags are copied once from the start settings, so a handler can override them
            // here without touching the shared start object.
            ShowNotificationOnFinish = result.Start.ShowNotificationOnFinish;
            ShowErrorsOnFinish = result.Start.ShowErrorsOnFinish;
            this.result = result.Result;
            error = result.Error;
            // Set through the property setter. Only the status argument decides the three derived
            // flags below; result.Canceled and result.Error are not consulted.
            Status = status;
        }

        #region Public Members

        public TResultType Result {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return result;
            }
        }
        public Exception Error {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return error;
            }
        }
        public WorkerFinishStatus Status {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return status;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                status = value;
            }
        }
        public bool Succeeded {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Only Completed counts. For any status other than Completed, Canceled or Failed,
                // all three derived flags read false.
                return (Status == WorkerFinishStatus.Completed);
            }
        }
        public bool Canceled {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return (Status == WorkerFinishStatus.Canceled);
            }
        }
        public bool Failed {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return (Status == WorkerFinishStatus.Failed);
            }
        }
        public bool ShowNotificationOnFinish {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return showNotificationOnFinish;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                showNotificationOnFinish = value;
            }
        }
        public bool ShowErrorsOnFinish {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return showErrorsOnFinish;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                showErrorsOnFinish = value;
            }
        }
        /// <summary>
        /// A plain flag with no logic attached. It stays false until a handler sets it.
        /// </summary>
        public bool Handled {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return handled;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                handled = value;
            }
        }
        /// <summary>
        /// The constructor leaves this null and does not take it from the start settings, so it
        /// stays null until someone assigns it.
        /// </summary>
        public WorkerFinishEventHandler<TResultType> AfterFinishCallback {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return afterFinishCallback;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                afterFinishCallback = value;
            }
        }

        #endregion

    }

}

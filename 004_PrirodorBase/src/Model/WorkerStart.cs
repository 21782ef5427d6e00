/*
 * Settings for launching a worker: an input parameter, a finish callback and three switches. The
 * constructor turns on async running, finish notification and error display, so callers opt out
 * rather than opt in. The class implements IWorkerStart, and WorkerFinishEventArgs reads its two
 * display flags through a WorkerResult's Start.
 */
using System.Runtime.CompilerServices;

namespace Prirodor.Base.Model {

    public class WorkerStart<TParamType, TResultType> : IWorkerStart<TResultType> where TResultType : class {

        private TParamType parameter;
        private WorkerFinishEventHandler<TResultType> callback;
        private bool runAsync;

        private bool showNotificationOnFinish;
        private bool showErrorsOnFinish;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WorkerStart(TParamType parameter) {
            runAsync = true;
            showNotificationOnFinish = true;
            showErrorsOnFinish = true;
            // The value is assigned through the property, whose setter is internal. Code outside
            // this assembly can therefore supply the parameter only through this constructor.
            Parameter = parameter;
        }

        #region Public Members

        public TParamType Parameter {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return parameter;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal set {
                parameter = value;
            }
        }
        /// <summary>
        /// The constructor leaves this null. WorkerFinishEventArgs does not copy it into its own
        /// AfterFinishCallback.
        /// </summary>
        public WorkerFinishEventHandler<TResultType> Callback {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return callback;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                callback = value;
            }
        }
        /// <summary>
        /// The constructor sets this to true, so callers must clear it explicitly to get
        /// synchronous behavior from whatever reads it.
        /// </summary>
        public bool RunAsync {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return runAsync;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                runAsync = value;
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

        #endregion

    }

}

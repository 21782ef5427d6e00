/*
 * Outcome of one worker run: its start settings, the produced value, a cancel flag and an error.
 * Start, result and cancel state are fixed at construction. Error stays writable so it can be
 * attached after the object exists. WorkerFinishEventArgs later copies Result, Error and the
 * start's display flags from this object.
 */
using System;
using System.Runtime.CompilerServices;

namespace Prirodor.Base.Model {

    public class WorkerResult<TResultType> where TResultType : class {

        private readonly IWorkerStart<TResultType> start;
        private readonly bool canceled;
        private readonly TResultType result;
        /// <summary>
        /// The constructor does not set this field, so Error reads null until it is assigned.
        /// </summary>
        private Exception error;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WorkerResult(IWorkerStart<TResultType> start, TResultType result, bool canceled) {
            // None of the arguments is checked here. WorkerFinishEventArgs later reads the display
            // flags through Start.
            this.start = start;
            this.result = result;
            this.canceled = canceled;
        }

        #region Public Members

        public IWorkerStart<TResultType> Start {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return start;
            }
        }
        public bool Canceled {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return canceled;
            }
        }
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
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                error = value;
            }
        }

        #endregion

    }

}

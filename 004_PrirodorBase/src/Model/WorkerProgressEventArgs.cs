/*
 * Immutable snapshot of a worker's progress: a percent, a text, an error flag and an intermediate
 * value. All four are fixed in the constructor and exposed through read-only properties. Unlike
 * the finish event data, this class does not derive from EventArgs and puts no class constraint on
 * its type parameter.
 */
using System.Runtime.CompilerServices;

namespace Prirodor.Base.Model {

    public class WorkerProgressEventArgs<TProgressType> {

        private readonly int progressPercent;
        private readonly string progressText;
        private readonly bool hasErrors;

        private readonly TProgressType result;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WorkerProgressEventArgs(int progressPercent, string progressText, TProgressType result, bool hasErrors) {
            // There is no range check, so a percent outside 0 to 100 is stored and handed to
            // readers exactly as given.
            this.progressPercent = progressPercent;
            this.progressText = progressText;
            this.result = result;
            this.hasErrors = hasErrors;
        }

        #region Public Members

        public int ProgressPercent {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return progressPercent;
            }
        }
        public string ProgressText {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return progressText;
            }
        }
        public bool HasErrors {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return hasErrors;
            }
        }
        public TProgressType Result {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return result;
            }
        }

        #endregion

    }

}

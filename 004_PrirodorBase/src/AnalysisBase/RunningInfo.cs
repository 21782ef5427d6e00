namespace Prirodor.Base.AnalysisBase {
    public class RunningInfo {
        private readonly bool isRunning;
        private readonly RunningSource source;

        public bool IsRunning {
            get { return this.isRunning; }
        }

        public RunningSource Source {
            get { return this.source; }
        }

        /// <summary>
        /// Running is derived from the source: a zero source means idle, and any nonzero source
        /// means running.
        /// </summary>
        public RunningInfo(RunningSource source) {
            this.isRunning = source != 0;
            this.source = source;
        }
    }
}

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
        /// Running is derived from the source: None means idle, and any other source means
        /// running.
        /// </summary>
        public RunningInfo(RunningSource source) {
            this.isRunning = source != RunningSource.None;
            this.source = source;
        }
    }
}

using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Projects;

namespace Prirodor.Libraries.Extensions
{
    /// <summary>
    /// Represents a object interconnecting extension setup, analyzer data and proect settings.
    /// </summary>
    public class AnalyzerExtensionRun
    {
        /// <summary>
        /// Gets/Sets a setup fo analyzer extension.
        /// </summary>
        public IAnalyzerExtensionSetup Setup { get; }

        /// <summary>
        /// Gets/Sets a data.
        /// </summary>
        public AnalysisData Data { get; }

        /// <summary>
        /// Gets/Sets a settinsg.
        /// </summary>
        public ProjectSettings Settings { get; }

        /// <summary>
        /// Inizializes anew instance.
        /// </summary>
        /// <param name="setup">Setup of analyzer extension.</param>
        /// <param name="data">Analysis data.</param>
        /// <param name="settings">Project settings.</param>
        public AnalyzerExtensionRun(IAnalyzerExtensionSetup setup, AnalysisData data, ProjectSettings settings)
        {
            // No null checks are made, so a run may hold null setup, data or settings and users
            // must allow for that.
            Setup = setup;
            Data = data;
            Settings = settings;
        }
    }
}

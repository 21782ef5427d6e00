using Prirodor.Base.Model;
using Prirodor.Libraries.Analysis;

namespace Prirodor.Libraries.Extensions
{
    /// <summary>
    /// An extension that runs on finished analysis data.
    /// </summary>
    public interface IAnalyzerExtension : IWorker<AnalyzerExtensionRun, NoWorkerType, IAnalyzerExtensionResult[]>
    {
        IAnalyzerExtensionSetup Setup(AnalysisData data, IAnalyzerExtensionSetup setup, out bool canceled);
        void ShowResults(IAnalyzerExtensionResult[] results);
    }
}

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// Creates the processors of the analysis.
    /// </summary>
    public interface IAnalysisProcessorFactory
    {
        T GetProcessor<T>() where T : class, IAnalysisProcessor;
    }
}

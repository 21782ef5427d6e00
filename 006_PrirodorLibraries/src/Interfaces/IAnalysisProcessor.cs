namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// A processor of the analysis, resolved through <see cref="IAnalysisProcessorFactory"/>.
    /// </summary>
    public interface IAnalysisProcessor
    {
    }
}

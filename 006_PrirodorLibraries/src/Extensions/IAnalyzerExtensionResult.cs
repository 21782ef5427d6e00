namespace Prirodor.Libraries.Extensions
{
    /// <summary>
    /// One result of an analyzer extension run.
    /// </summary>
    public interface IAnalyzerExtensionResult
    {
    }
}

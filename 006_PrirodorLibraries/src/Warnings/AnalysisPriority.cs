namespace Prirodor.Libraries.Warnings
{
    /// <summary>
    /// The default severity of a warning code; each value equals the
    /// <see cref="Prirodor.API.Warnings.WarningSeverity"/> it becomes.
    /// </summary>
    public enum AnalysisPriority
    {
        Low = 0,
        Medium = 1,
        High = 2
    }
}

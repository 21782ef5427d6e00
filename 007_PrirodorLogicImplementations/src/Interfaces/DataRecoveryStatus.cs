namespace Prirodor.Libraries.Analysis
{
    /// <summary>
    /// How much of the saved project and analysis data was recovered.
    /// </summary>
    public enum DataRecoveryStatus
    {
        Success,
        Partly,
        Fail
    }
}

/*
 * Three sources of a run; None is 0, the default value.
 */
namespace Prirodor.Base.AnalysisBase
{
    public enum RunningSource
    {
        None,
        Analyzer,
        Other
    }
}

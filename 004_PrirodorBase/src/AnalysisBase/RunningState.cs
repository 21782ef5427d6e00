/*
 * Three run states; Stopped is 0, the default value.
 */
namespace Prirodor.Base.AnalysisBase
{
    public enum RunningState
    {
        Stopped,
        Running,
        Pausing
    }
}

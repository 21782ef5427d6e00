/*
 * Finish handler and status; Failed is 0, so an unset WorkerFinishStatus reads as Failed, while
 * Canceled is -1.
 */
namespace Prirodor.Base.Model
{
    public delegate void WorkerFinishEventHandler<TResultType>(object sender, WorkerFinishEventArgs<TResultType> e)
        where TResultType : class;
    
    public enum WorkerFinishStatus
    {
        Failed = 0,
        Completed = 1,
        Canceled = -1
    }
}

/*
 * Start options: a typed finish callback, and flags for showing a notification or errors on
 * finish.
 */
namespace Prirodor.Base.Model
{
    public interface IWorkerStart<TResultType> where TResultType : class
    {
        WorkerFinishEventHandler<TResultType> Callback { get; }
        bool ShowNotificationOnFinish { get; }
        bool ShowErrorsOnFinish { get; }
    }
}

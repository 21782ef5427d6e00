/*
 * Progress handler signature with a typed WorkerProgressEventArgs.
 */
namespace Prirodor.Base.Model
{
    public delegate void WorkerProgressEventHandler<TProgressType>(object sender, WorkerProgressEventArgs<TProgressType> e);
}

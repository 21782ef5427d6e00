/*
 * Declares a worker that is started from a WorkerStart over UrlSourceStart and string arrays, and
 * can be stopped.
 */
using ADU = Prirodor.Libraries.Analysis;
using AL = Prirodor.Libraries.Load;

namespace Prirodor.Libraries.Interfaces
{
    public interface IUrlSourceWorker
    {
        bool IsRunning { get; }
        void Start(Base.Model.WorkerStart<ADU.UrlSourceStart, string[]> start);
        void Stop();
    }
}

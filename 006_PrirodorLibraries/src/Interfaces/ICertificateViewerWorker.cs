using Prirodor.Base.Model;
using Prirodor.Libraries.Http;

namespace Prirodor.Libraries.Interfaces
{
    public interface ICertificateViewerWorker : IStringToolWorker
    {
        Certificate Certificate { get; }
        event WorkerFinishEventHandler<Certificate> WorkerFinish;
    }
}

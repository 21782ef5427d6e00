using Prirodor.Base.Model;
using Prirodor.Libraries.Web.Minification;

namespace Prirodor.Libraries.Interfaces
{
    public interface ICodeMinifierToolWorker : IStringToolWorker
    {
        CodeMinifierResult Result { get; }
        event WorkerFinishEventHandler<CodeMinifierResult> WorkerFinish;
    }
}

using Prirodor.Base.Model;

namespace Prirodor.Libraries.Interfaces
{
    public interface IDomViewerWorker : IStringToolWorker
    {
    }
}

using Prirodor.Base.Model;
using Prirodor.Libraries.Web;

namespace Prirodor.Libraries.Interfaces
{
    public interface IDnsListLookupWorker : ICollectionStringToolWorker<DnsListLookupResult>
    {
        int Timeout { get; set; }
        bool Resolve { get; set; }
    }
}

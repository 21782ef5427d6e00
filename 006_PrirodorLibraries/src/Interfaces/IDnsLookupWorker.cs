using Prirodor.API.Domains;
using Prirodor.Base.Model;
using Prirodor.Libraries.Web.Dns;

namespace Prirodor.Libraries.Interfaces
{
    public interface IDnsLookupWorker : IStringToolWorker
    {
        DnsRecordType RecordType { get; set; }
        DnsRecordGroup[] Results { get; }
    }
}

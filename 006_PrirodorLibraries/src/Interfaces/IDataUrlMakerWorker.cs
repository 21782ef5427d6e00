using Prirodor.Base.Model;
using Prirodor.Libraries.Web;

namespace Prirodor.Libraries.Interfaces
{
    public interface IDataUrlMakerWorker : IStringToolWorker
    {
        DataUrlMaker Result { get; }
    }
}

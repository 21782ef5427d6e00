/*
 * A tool worker with a string Parameter that can be connected to an IUrlInput.
 */
using Prirodor.Base.UI;

namespace Prirodor.Base.Model
{
    public interface IStringToolWorker : IToolWorker
    {
        string Parameter { get; set; }
        void Connect(IUrlInput urlInput);
    }
}

using Prirodor.Base.Controls;
using Prirodor.Libraries.Interfaces;
using Prirodor.Logic.Implementations.Core;

namespace Prirodor.Logic.Implementations.Tools
{
    /// <summary>
    /// Builds a document tree from downloaded page markup for viewing.
    /// </summary>
    public class DomViewerWorker : DownloadToolWorker<string, DomNode>, IDomViewerWorker
    {
        private readonly IDomHelper _domHelper;

        protected override DomNode DoWork(Common.DownloadResult<string> result)
        {
            // The result may be whatever TryCreate returns when the markup cannot be turned into a
            // tree.
            return _domHelper.TryCreate(result.Result);
        }
    }
}

/*
 * Turns a page fetched from a URL or read from a path into a DOM tree. The base download worker
 * supplies the content as a string, and this worker hands it to the injected DOM helper.
 */
using Prirodor.Base.Controls;
using Prirodor.Libraries.Interfaces;
using Prirodor.Logic.Implementations.Core;
using Prirodor.Base.App;
using Prirodor.Base.UI;
using Prirodor.Base.Options;
using Prirodor.Base.IO;
using Common.Res;
using Prirodor.Base.Net;

namespace Prirodor.Logic.Implementations.Tools
{
    public class DomViewerWorker : DownloadToolWorker<string, DomNode>, IDomViewerWorker
    {
        private readonly IDomHelper _domHelper;

        public DomViewerWorker(IAppHub appHub, IErrorsManager errorsManager, IDialogHelper dialogHelper, IApplicationLog applicationLog, IOptionsManager optionsManager, IFileManager fileManager, INetProvider netProvider, IDomHelper domHelper)
            : base(appHub, errorsManager, dialogHelper, applicationLog, optionsManager, fileManager, netProvider, CommonResources.Title_DomViewer, UrlInputType.UrlOrPath)
        {
            _domHelper = domHelper;
        }

        protected override DomNode DoWork(Common.DownloadResult<string> result)
        {
            // The helper's result becomes the tool's output as it stands; no further checks are
            // made here.
            return _domHelper.TryCreate(result.Result);
        }
    }
}

/*
 * Supplies URLs the user enters as free text. GetUrls passes the model's Text to
 * AnalysisHelper.ParseUrlsFromText, and the base class's DoWork then normalizes, deduplicates and
 * merges the result.
 */
using Prirodor.Libraries.Urls;
using Prirodor.Libraries.Analysis;
using Prirodor.Base.App;
using Prirodor.Base.Model;
using Prirodor.Base.Net;
using Prirodor.Base.UI;
using Prirodor.Base.Options;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Interfaces;
using Common;

namespace Prirodor.Logic.Implementations.Analysis.Urls
{
    /// <summary>
    /// Implementation for text source.
    /// </summary>
    public class TextUrlSourceWorker : UrlSourceWorker<TextUrlSource>
    {
        public TextUrlSourceWorker(INetProvider netProvider, IApplicationLog applicationLog, IDialogHelper dialogHelper, INavigation navigation, IAppHub appHub, IOptionsManager optionsManager, IErrorsManager errorsManager)
            : base(netProvider, applicationLog, dialogHelper, navigation, appHub, optionsManager, errorsManager, UrlSourceType.Text.GetDisplayName())
        {
        }

        /// <summary>
        /// Gets urls.
        /// </summary>
        protected override string[] GetUrls()
        {
            // The parse runs synchronously on the text already held by the model, with no network
            // access, cancellation polling or progress updates.
            return AnalysisHelper.ParseUrlsFromText(Model.Text);
        }
    }
}

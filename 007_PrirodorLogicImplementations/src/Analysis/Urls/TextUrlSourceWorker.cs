using Prirodor.Libraries.Urls;
using Prirodor.Libraries.Analysis;

namespace Prirodor.Logic.Implementations.Analysis.Urls
{
    /// <summary>
    /// Implementation for text source.
    /// </summary>
    public class TextUrlSourceWorker : UrlSourceWorker<TextUrlSource>
    {
        /// <summary>
        /// Gets urls.
        /// </summary>
        protected override string[] GetUrls()
        {
            // Normalizing and removing duplicates happen in the base class, so this only splits
            // the pasted text into addresses.
            return AnalysisHelper.ParseUrlsFromText(Model.Text);
        }
    }
}

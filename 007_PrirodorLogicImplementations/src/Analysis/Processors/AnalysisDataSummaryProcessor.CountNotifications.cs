/*
 * Tells property-change listeners that every count on the analysis summary may have changed. It
 * does this by raising one notification for each count property of the AnalysisDataSummary held in
 * the shared _summary field. The partial class owns that field, and this part only reads it and
 * never assigns a count. Whatever values listeners read back therefore come from the summary
 * object itself. Notifications go out one after another in the listed order: single-section counts
 * first, then group totals, then AllCount.
 */
using Prirodor.Libraries.Interfaces.Processors;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Analysis;

namespace Prirodor.Logic.Implementations.Analysis.Processors
{

    public partial class AnalysisDataSummaryProcessor : IAnalysisDataSummaryProcessor
    {

        /// <summary>
        /// The names are listed by hand. A count property added to AnalysisDataSummary gets no
        /// notification from here until a matching line is added, so listeners bound to a missing
        /// name are not told by this call to reread it.
        /// </summary>
        private void NotifyAllCountsChanged()
        {
            // summary is dereferenced without a check, so calling this method while the field is
            // null throws on the first notification and none of the later counts are raised.
            // Each property name comes from a lambda rather than a string literal, so renaming a
            // property on AnalysisDataSummary updates this call or fails to compile instead of
            // silently raising a name that no binding listens for.
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.StatusCodesCount));
            // Every line follows the same two steps: take the member name from the lambda, then
            // pass that name to OnPropertyChanged on the same summary instance. The order of the
            // lines is the order in which listeners hear about each count.
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.LinksCheckerCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.BrokenLinksCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.WarningsCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.LinksCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.ImagesCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.KeywordsCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.EmailsCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.HeadingsCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.ResourceLinksCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.MetaTagsCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.ScriptsCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.DuplicateContentCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.SeoTipsCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.SpellcheckCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.StylesCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.ContentTypesCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.EmbeddedContentCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.DataExtractionCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.DoctypesCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.ContentSizeCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.ContentSizeByPageCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.CertificatesCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.DtdCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.FormsCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.HeadersCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.CookiesCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.DataUrlsCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.DomainsInfoCount));
            // From here the names switch from single-section counts to group totals. Because they
            // come after the section counts, a handler for a group total runs only once every
            // section count above has already been announced.
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.GeneralGroupCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.SeoGroupCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.ContentGroupCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.HttpGroupCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.LoadGroupCount));
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.HtmlGroupCount));
            // AllCount is raised last, so a listener that treats it as the sign that the batch is
            // finished sees it only after every other name in the list. If any earlier call
            // throws, the exception leaves the method and this line is never reached.
            _summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.AllCount));
        }
    }
}

using Prirodor.Libraries.Interfaces.Processors;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Analysis;

namespace Prirodor.Logic.Implementations.Analysis.Processors
{

    public partial class AnalysisDataSummaryProcessor : IAnalysisDataSummaryProcessor
    {

        /// <summary>
        /// Raises a change notification for every count on the shared summary, one property at a
        /// time, so any display bound to these counts re-reads them together instead of waiting for
        /// each count to change on its own.
        /// </summary>
        private void NotifyAllCountsChanged()
        {
            // Every local in this method is assigned the same summary field, so all notifications
            // go to a single object; the separate locals change nothing about which object is
            // notified.
            AnalysisDataSummary statusCodesSummary;
            // summary is dereferenced without a check, so calling this method while the field is
            // null throws on the first notification and none of the later counts are raised.
            statusCodesSummary = _summary;
            // Each property name comes from a lambda rather than a string literal, so renaming a
            // property on AnalysisDataSummary updates this call or fails to compile instead of
            // silently raising a name that no binding listens for.
            statusCodesSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.StatusCodesCount));
            AnalysisDataSummary linksCheckerSummary;
            linksCheckerSummary = _summary;
            linksCheckerSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.LinksCheckerCount));
            AnalysisDataSummary brokenLinksSummary;
            brokenLinksSummary = _summary;
            brokenLinksSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.BrokenLinksCount));
            AnalysisDataSummary warningsSummary;
            warningsSummary = _summary;
            warningsSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.WarningsCount));
            AnalysisDataSummary linksSummary;
            linksSummary = _summary;
            linksSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.LinksCount));
            AnalysisDataSummary imagesSummary;
            imagesSummary = _summary;
            imagesSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.ImagesCount));
            AnalysisDataSummary keywordsSummary;
            keywordsSummary = _summary;
            keywordsSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.KeywordsCount));
            AnalysisDataSummary emailsSummary;
            emailsSummary = _summary;
            emailsSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.EmailsCount));
            AnalysisDataSummary headingsSummary;
            headingsSummary = _summary;
            headingsSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.HeadingsCount));
            AnalysisDataSummary resourceLinksSummary;
            resourceLinksSummary = _summary;
            resourceLinksSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.ResourceLinksCount));
            AnalysisDataSummary metaTagsSummary;
            metaTagsSummary = _summary;
            metaTagsSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.MetaTagsCount));
            AnalysisDataSummary scriptsSummary;
            scriptsSummary = _summary;
            scriptsSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.ScriptsCount));
            AnalysisDataSummary duplicateContentSummary;
            duplicateContentSummary = _summary;
            duplicateContentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.DuplicateContentCount));
            AnalysisDataSummary seoTipsSummary;
            seoTipsSummary = _summary;
            seoTipsSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.SeoTipsCount));
            AnalysisDataSummary spellcheckSummary;
            spellcheckSummary = _summary;
            spellcheckSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.SpellcheckCount));
            AnalysisDataSummary stylesSummary;
            stylesSummary = _summary;
            stylesSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.StylesCount));
            AnalysisDataSummary contentTypesSummary;
            contentTypesSummary = _summary;
            contentTypesSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.ContentTypesCount));
            AnalysisDataSummary embeddedContentSummary;
            embeddedContentSummary = _summary;
            embeddedContentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.EmbeddedContentCount));
            AnalysisDataSummary dataExtractionSummary;
            dataExtractionSummary = _summary;
            dataExtractionSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.DataExtractionCount));
            AnalysisDataSummary doctypesSummary;
            doctypesSummary = _summary;
            doctypesSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.DoctypesCount));
            AnalysisDataSummary contentSizeSummary;
            contentSizeSummary = _summary;
            contentSizeSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.ContentSizeCount));
            // From here on one local is reassigned before each call; it still refers to the same
            // summary, so the reassignments have no effect on the outcome.
            AnalysisDataSummary currentSummary;
            currentSummary = _summary;
            // ContentSizeByPageCount is a separate property from ContentSizeCount above; each is
            // raised on its own, so a display bound to either one refreshes.
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.ContentSizeByPageCount));
            currentSummary = _summary;
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.CertificatesCount));
            currentSummary = _summary;
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.DtdCount));
            currentSummary = _summary;
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.FormsCount));
            currentSummary = _summary;
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.HeadersCount));
            currentSummary = _summary;
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.CookiesCount));
            currentSummary = _summary;
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.DataUrlsCount));
            currentSummary = _summary;
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.DomainsInfoCount));
            currentSummary = _summary;
            // The group totals are raised after the individual counts, so a handler that reacts to
            // a group total runs after every individual count above has already been announced.
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.GeneralGroupCount));
            currentSummary = _summary;
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.SeoGroupCount));
            currentSummary = _summary;
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.ContentGroupCount));
            currentSummary = _summary;
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.HttpGroupCount));
            currentSummary = _summary;
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.LoadGroupCount));
            currentSummary = _summary;
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.HtmlGroupCount));
            currentSummary = _summary;
            // AllCount is raised last, after every individual count and group total. Keep it last
            // if a handler reads the other counts when this notification arrives.
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.AllCount));
        }
    }
}

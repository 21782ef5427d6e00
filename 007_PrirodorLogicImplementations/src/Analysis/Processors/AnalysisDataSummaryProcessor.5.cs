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
            statusCodesSummary = summary;
            // Each property name comes from a lambda rather than a string literal, so renaming a
            // property on AnalysisDataSummary updates this call or fails to compile instead of
            // silently raising a name that no binding listens for.
            statusCodesSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.StatusCodesCount));
            AnalysisDataSummary linksCheckerSummary;
            linksCheckerSummary = summary;
            linksCheckerSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.LinksCheckerCount));
            AnalysisDataSummary brokenLinksSummary;
            brokenLinksSummary = summary;
            brokenLinksSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.BrokenLinksCount));
            AnalysisDataSummary warningsSummary;
            warningsSummary = summary;
            warningsSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.WarningsCount));
            AnalysisDataSummary linksSummary;
            linksSummary = summary;
            linksSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.LinksCount));
            AnalysisDataSummary imagesSummary;
            imagesSummary = summary;
            imagesSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.ImagesCount));
            AnalysisDataSummary keywordsSummary;
            keywordsSummary = summary;
            keywordsSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.KeywordsCount));
            AnalysisDataSummary emailsSummary;
            emailsSummary = summary;
            emailsSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.EmailsCount));
            AnalysisDataSummary headingsSummary;
            headingsSummary = summary;
            headingsSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.HeadingsCount));
            AnalysisDataSummary resourceLinksSummary;
            resourceLinksSummary = summary;
            resourceLinksSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.ResourceLinksCount));
            AnalysisDataSummary metaTagsSummary;
            metaTagsSummary = summary;
            metaTagsSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.MetaTagsCount));
            AnalysisDataSummary scriptsSummary;
            scriptsSummary = summary;
            scriptsSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.ScriptsCount));
            AnalysisDataSummary duplicateContentSummary;
            duplicateContentSummary = summary;
            duplicateContentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.DuplicateContentCount));
            AnalysisDataSummary seoTipsSummary;
            seoTipsSummary = summary;
            seoTipsSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.SeoTipsCount));
            AnalysisDataSummary spellcheckSummary;
            spellcheckSummary = summary;
            spellcheckSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.SpellcheckCount));
            AnalysisDataSummary stylesSummary;
            stylesSummary = summary;
            stylesSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.StylesCount));
            AnalysisDataSummary contentTypesSummary;
            contentTypesSummary = summary;
            contentTypesSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.ContentTypesCount));
            AnalysisDataSummary embeddedContentSummary;
            embeddedContentSummary = summary;
            embeddedContentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.EmbeddedContentCount));
            AnalysisDataSummary dataExtractionSummary;
            dataExtractionSummary = summary;
            dataExtractionSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.DataExtractionCount));
            AnalysisDataSummary doctypesSummary;
            doctypesSummary = summary;
            doctypesSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.DoctypesCount));
            AnalysisDataSummary contentSizeSummary;
            contentSizeSummary = summary;
            contentSizeSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.ContentSizeCount));
            // From here on one local is reassigned before each call; it still refers to the same
            // summary, so the reassignments have no effect on the outcome.
            AnalysisDataSummary currentSummary;
            currentSummary = summary;
            // ContentSizeByPageCount is a separate property from ContentSizeCount above; each is
            // raised on its own, so a display bound to either one refreshes.
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.ContentSizeByPageCount));
            currentSummary = summary;
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.CertificatesCount));
            currentSummary = summary;
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.DtdCount));
            currentSummary = summary;
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.FormsCount));
            currentSummary = summary;
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.HeadersCount));
            currentSummary = summary;
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.CookiesCount));
            currentSummary = summary;
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.DataUrlsCount));
            currentSummary = summary;
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.DomainsInfoCount));
            currentSummary = summary;
            // The group totals are raised after the individual counts, so a handler that reacts to
            // a group total runs after every individual count above has already been announced.
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.GeneralGroupCount));
            currentSummary = summary;
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.SeoGroupCount));
            currentSummary = summary;
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.ContentGroupCount));
            currentSummary = summary;
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.HttpGroupCount));
            currentSummary = summary;
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.LoadGroupCount));
            currentSummary = summary;
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.HtmlGroupCount));
            currentSummary = summary;
            // AllCount is raised last, after every individual count and group total. Keep it last
            // if a handler reads the other counts when this notification arrives.
            currentSummary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName((AnalysisDataSummary s) => s.AllCount));
        }
    }
}

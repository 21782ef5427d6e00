/*
 * Compares every pair of successfully fetched pages from the analysis data, using each comparison
 * rule in the setup, and collects the pairs whose score passes the rule's limit. DoWork walks the
 * filtered pages in a nested loop, skips unsuitable or already compared pairs, and hands each
 * remaining pair to Analyze once per setup item. Analyze gets the text to compare through
 * GetItemContent, scores it with the Levenshtein routine and keeps a result only when the rule's
 * operator accepts the score. The collected results go back to the worker base, and ShowResults
 * later opens them in ResultsPane.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Prirodor.API.Http;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.App;
using Prirodor.Base.Model;
using Prirodor.Base.Net;
using Prirodor.Base.Options;
using Prirodor.Base.UI;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Extensions;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Web.Html;
using Prirodor.Logic.Implementations.Analysis;
using Common;
using Common.Res;

namespace Prirodor.Extensions.FindSimilarPages
{
    public sealed class FindSimilarPagesExtension : AnalysisExtensionWorker<FindSimilarPagesResult>, IFindSimilarPagesExtension
    {
        /// <summary>
        /// Created on the first read of Icon and reused after that.
        /// </summary>
        private ImageSource iconImageSource;
        private readonly INavigation navigation;

        public FindSimilarPagesExtension(IAppHub appHub, IErrorsManager errorsManager, IDialogHelper dialogHelper, IApplicationLog applicationLog, INetProvider netProvider, IOptionsManager optionsManager, IResourcesCache resourcesCache, INavigation navigation)
            : base(appHub, errorsManager, dialogHelper, applicationLog, netProvider, optionsManager, resourcesCache, CommonResources.FindSimilarPagesExtension_Name)
        {
            this.navigation = navigation;
        }

        public override string Description => CommonResources.FindSimilarPagesExtension_Description;
        public override ImageSource Icon => iconImageSource ?? (iconImageSource = VectorIcon.FindSimilarPages.ToImageSource());

        protected override WorkerResult<IAnalyzerExtensionResult[]> DoWork(WorkerStart<AnalyzerExtensionRun, IAnalyzerExtensionResult[]> start)
        {
            // The cast throws InvalidCastException if the run was started with a setup of another
            // type.
            var setup = (FindSimilarPagesSetup)start.Parameter.Setup;
            var results = new List<IAnalyzerExtensionResult>();
            // Response URL pairs already compared; the lookup below checks both orders, so each
            // unordered pair is scored once.
            var checkedPairs = new List<KeyValuePair<string, string>>();

            var pages = DataOptionHelper.Filter(start.Parameter.Setup, start.Parameter.Data);

            //Progress
            var progressLimit = pages.Length * pages.Length;
            // The limit is n*n because every page1 advances progress by n: all at once when it is
            // skipped, or one per page2 visited. With 4 pages the limit is 16.
            SetStart(progressLimit);
            var progressValue = 0;

            //Check all pages
            foreach (var page1 in pages)
            {
                //Cancellation
                if (CancellationPending)
                {
                    Interrupted();
                    break;
                }

                //Allow comparing only HTTP pages
                if (page1.StatusCodeCategory != StatusCodeCategory.Success)
                {
                    //Progress
                    progressValue += pages.Length;

                    continue;
                }

                //Check the page with other pages
                foreach (var page2 in pages)
                {
                    //Cancellation
                    if (CancellationPending)
                    {
                        Interrupted();
                        // This only leaves the inner loop; the outer loop's own check then ends
                        // the run.
                        break;
                    }

                    //Progress
                    progressValue++;

                    //Skip some pages
                    if (page2.StatusCodeCategory != StatusCodeCategory.Success || ReferenceEquals(page1, page2) ||
                        string.Equals(page1.ResponseUrl, page2.ResponseUrl, StringComparison.Ordinal) ||
                        page1.SupportedContentType != page2.SupportedContentType)
                    {
                        // A pair is skipped when page2 was not a success, is the same object, has
                        // the identical response URL (ordinal comparison) or has a different
                        // supported content type.
                        continue;
                    }

                    //Check that this pair of pages were not checked yet
                    if (checkedPairs.Any(i => i.Key == page1.ResponseUrl && i.Value == page2.ResponseUrl ||
                                              i.Key == page2.ResponseUrl && i.Value == page1.ResponseUrl))
                    {
                        // Example: with pages A and B, A–B is stored on the first pass, so when
                        // the loop reaches B–A the reversed check matches and the pair is skipped.
                        continue;
                    }

                    //Report progress
                    ReportExtensionProgress(TextHelper.StringFormat(CommonResources.FindSimilarPagesExtension_Text_Comparing, page1.ResponseUrl, page2.ResponseUrl), progressValue);

                    //Perform comparison between compare items
                    foreach (var item in setup.Items)
                    {
                        // One pair can yield several results, one per setup item that accepts it.
                        var result = Analyze(item, page1, page2);

                        //Store the result
                        if (result != null)
                        {
                            results.Add(result);
                        }
                    }

                    //Remember the pair of pages checked
                    checkedPairs.Add(new KeyValuePair<string, string>(page1.ResponseUrl, page2.ResponseUrl));
                }
            }

            // After cancellation this still returns the results of the pairs compared before it.
            return CreateResult(start, results.ToArray());
        }

        public override void ShowResults(IAnalyzerExtensionResult[] results)
        {
            // The whole results array is passed as the single argument for the pane.
            navigation.Open(typeof(ResultsPane), null, new object[] { results });
        }

        public override IAnalyzerExtensionSetup Setup(AnalysisData data, IAnalyzerExtensionSetup setup, out bool canceled)
        {
            // The dialog edits the given setup against the data's summary settings and fills
            // canceled.
            return SetupWindow.OpenDialog(data.Summary.Settings, setup, out canceled);
        }

        private static IAnalyzerExtensionResult Analyze(FindSimilarPagesSetupItem item, SitePage page1, SitePage page2)
        {
            var compare1 = GetItemContent(item.Source, page1);
            var compare2 = GetItemContent(item.Source, page2);

            //Compare items only if all results are available (if source are keywords, then keywords of the page must be available, etc.)
            if (compare1 == null || compare2 == null)
            {
                // A null text, such as a page without a description meta tag, gives no result
                // instead of a comparison.
                return null;
            }

            decimal value;

            //Compare the content
            switch (item.Algorithm)
            {
                case SimilarityAlgorithm.Levenshtein:
                    // The score becomes a decimal so it can be compared directly with item.Limit.
                    value = (decimal)Levenshtein.UnsafeVectorLevenshtein(compare1, compare2);
                    break;
                default:
                    // Only Levenshtein is handled; any other algorithm value throws.
                    throw new ArgumentOutOfRangeException();
            }

            //Verify whether result is valid or not
            bool valid;
            // Comparisons are strict: with Limit 10 and a score of 10, only Equal accepts; Higher
            // needs more than 10 and Lower less than 10.
            switch (item.Operator)
            {
                case OperatorEquality.Equal:
                    valid = value == item.Limit;
                    break;
                case OperatorEquality.Higher:
                    valid = value > item.Limit;
                    break;
                case OperatorEquality.Lower:
                    valid = value < item.Limit;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            //Report result
            return valid ? new FindSimilarPagesResult(item, value, page1, compare1, page2, compare2) : null;
        }

        /// <summary>
        /// A null return makes Analyze drop the pair for this item.
        /// </summary>
        private static string GetItemContent(FindSimilarPagesSetupItemSource source, SitePage page)
        {
            switch (source)
            {
                case FindSimilarPagesSetupItemSource.SourceCode:
                    return page.SourceCode;
                case FindSimilarPagesSetupItemSource.PlainText:
                    return page.PlainText;
                case FindSimilarPagesSetupItemSource.Keywords:
                    // Keywords are sorted before joining, so their order on the page does not
                    // change the score; duplicates are kept.
                    return string.Join(Environment.NewLine, page.Seo.Keywords.Select(i => i.Keyword).OrderBy(i => i));
                case FindSimilarPagesSetupItemSource.UniqueKeywords:
                    // Example: keywords b, a, b give a and b on separate lines here, while the
                    // Keywords source gives a, b, b.
                    return string.Join(Environment.NewLine, page.Seo.Keywords.Select(i => i.Keyword).Distinct().OrderBy(i => i));
                case FindSimilarPagesSetupItemSource.MetaDescription:
                    // Takes the first meta tag whose name matches MetaNames.Description ignoring
                    // case, or null when none matches.
                    return page.Html.MetaTags.FirstOrDefault(i => string.Equals(i.Name, MetaNames.Description, StringComparison.OrdinalIgnoreCase))?.Content;
                case FindSimilarPagesSetupItemSource.Title:
                    return page.Title;
                default:
                    throw new ArgumentOutOfRangeException(nameof(source));
            }
        }
    }
}

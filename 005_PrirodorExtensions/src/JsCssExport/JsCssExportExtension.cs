/*
 * Gathers the CSS and JavaScript of an analysed site into export results, and opens the setup
 * dialog and the results pane for them. DoWork reads the analysis summary and pages, sets one
 * progress total, then runs four stages in a fixed order: in-page styles, linked CSS, inline page
 * scripts and linked scripts. It checks for cancellation between stages and returns whatever has
 * been collected so far. In-page styles and scripts are hashed and dropped when their checksum
 * matches an earlier result. Linked URLs are handed to the base Process together with a result
 * type, and the CreateResult, UpdateResult and IncludeResult overrides build, fill and filter
 * those results.
 */
namespace Prirodor.Extensions.JsCssExport
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Media;
    using Prirodor.API.Export;
    using Prirodor.Base.AnalysisBase;
    using Prirodor.Base.App;
    using Prirodor.Base.Model;
    using Prirodor.Base.Net;
    using Prirodor.Base.Options;
    using Prirodor.Base.UI;
    using Prirodor.Libraries.Analysis;
    using Prirodor.Libraries.Extensions;
    using Prirodor.Libraries.Html;
    using Prirodor.Libraries.Interfaces;
    using Prirodor.Logic.Implementations.Analysis;
    using Common;
    using Common.Res;

    /// <summary>
    /// The class <see cref="JsCssExportExtension" />.
    /// </summary>
    public sealed class JsCssExportExtension : AnalysisExtensionWorker<JsCssExportResult>, IJsCssExportExtension
    {
        /// <summary>
        /// The icon.
        /// </summary>
        private ImageSource _icon;

        /// <summary>
        /// The network provider.
        /// </summary>
        private readonly INetProvider _networkProvider;

        /// <summary>
        /// The navigation.
        /// </summary>
        private readonly INavigation _navigation;

        /// <summary>
        /// The resources cache.
        /// </summary>
        private readonly IResourcesCache _resourcesCache;

        /// <summary>
        /// The HTML document service.
        /// </summary>
        private readonly IHtmlDocumentService _htmlDocumentService;

        /// <summary>
        /// Initializes a new <see cref="JsCssExportExtension"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JsCssExportExtension(IAppHub appHub, IErrorsManager errorsManager, IDialogHelper dialogHelper, IApplicationLog applicationLog, INetProvider networkProvider, IOptionsManager optionsManager, IResourcesCache resourcesCache, INavigation navigation, IHtmlDocumentService htmlDocumentService)
            : base(appHub, errorsManager, dialogHelper, applicationLog, networkProvider, optionsManager, resourcesCache, CommonResources.JsCssExportExtension_Name)
        {
            // The network provider and resources cache also go to the base class; they are kept
            // here so IsCssStyle can look up MIME types.
            this._networkProvider = networkProvider;
            this._resourcesCache = resourcesCache;
            this._navigation = navigation;
            this._htmlDocumentService = htmlDocumentService;
        }

        /// <inheritdoc />
        public override string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CommonResources.JsCssExportExtension_Description;
            }
        }

        /// <inheritdoc />
        public override ImageSource Icon
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The icon is built on the first read and cached, so later reads return the same
                // instance.
                return _icon ?? (_icon = VectorIcon.JsCssExport.ToImageSource());
            }
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override WorkerResult<IAnalyzerExtensionResult[]> DoWork(WorkerStart<AnalyzerExtensionRun, IAnalyzerExtensionResult[]> start)
        {
            // The setup must be a JsCssExportSetup; any other type throws InvalidCastException
            // here.
            var setup = (JsCssExportSetup)start.Parameter.Setup;

            // init
            var result = new List<JsCssExportResult>();

            var styles = start.Parameter.Data.Summary.Styles;

            // A MIME lookup runs for every resource link, and only links whose type is CSS are
            // kept.
            var importedCss = start.Parameter.Data.Summary.ResourceLinks.Where(e => IsCssStyle(e)).Select(e => e.Url).ToArray();

            // Only non-duplicate pages with at least one script that has no link, that is an
            // inline script, are processed; pages with only linked scripts are skipped.
            var pages = start.Parameter.Data.Items.Where(i => !i.IsDuplicate && i.Html.Scripts.Any(e => e.Link == null)).ToArray();

            // All four arrays feed the progress total whichever stages are enabled; for example 3
            // styles, 2 CSS links, 4 pages and 5 scripts give 14 steps.
            var importedJs = start.Parameter.Data.Summary.Scripts.Select(i => i.Url).ToArray();

            // set progress
            this.SetStart(styles.Length + importedCss.Length + pages.Length + importedJs.Length);

            // verify cancel
            if (this.CancellationPending)
            {
                // A cancel at this point returns an empty result array.
                this.Interrupted();
                return this.CreateResult(start, result.Cast<IAnalyzerExtensionResult>().ToArray());
            }

            if (setup.InPageCss)
            {
                foreach (var item in styles)
                {
                    var jsCssExportResult = new JsCssExportResult(item);

                    // The constructor trims the style text, so whitespace-only styles end up empty
                    // and are skipped.
                    if (!string.IsNullOrWhiteSpace(jsCssExportResult.Content))
                    {
                        // The checksum uses the base class's ChecksumAlgorithm and is computed
                        // only for non-empty content.
                        jsCssExportResult.Checksum = SecurityHelper.CreateChecksum(jsCssExportResult.Content, this.ChecksumAlgorithm);

                        // The first occurrence wins, so identical content found under several URLs
                        // is listed once, under the first URL; each check scans every earlier
                        // result.
                        if (result.All(i => !string.Equals(i.Checksum, jsCssExportResult.Checksum, StringComparison.OrdinalIgnoreCase)))
                        {
                            result.Add(jsCssExportResult);
                        }
                    }

                    // Progress advances for every style, including skipped and duplicate ones, so
                    // the count matches the total set earlier.
                    this.ReportExtensionProgress(item.Url);
                }
            }

            // verify cancel
            if (this.CancellationPending)
            {
                this.Interrupted();
                return this.CreateResult(start, result.Cast<IAnalyzerExtensionResult>().ToArray());
            }

            if (setup.ImportedCss)
            {
                // The linked CSS URLs and crawl settings go to the base Process, with the Css type
                // passed as the argument CreateResult reads.
                this.Process(result, start.Parameter.Settings, importedCss, JsCssExportResultType.Css);
            }

            // verify cancel
            if (this.CancellationPending)
            {
                this.Interrupted();
                return this.CreateResult(start, result.Cast<IAnalyzerExtensionResult>().ToArray());
            }

            if (setup.InPageJs)
            {
                foreach (var page in pages)
                {
                    // The text of each inline script is read from the page at its source position,
                    // and all of them are joined into one JavaScript result per page.
                    var lines = page.Html.Scripts.Where(i => i.Link == null).Select(i => page.GetText(_htmlDocumentService, i.SourcePosition)).ToArray();

                    var code = string.Join(Environment.NewLine, lines);

                    // The result is keyed by the page URL, while progress below reports the
                    // response URL.
                    var jsCssExportResult = new JsCssExportResult(page.Url, code);

                    if (!string.IsNullOrWhiteSpace(jsCssExportResult.Content))
                    {
                        jsCssExportResult.Checksum = SecurityHelper.CreateChecksum(jsCssExportResult.Content, this.ChecksumAlgorithm);

                        // This duplicate check also compares against the CSS results already
                        // collected.
                        if (result.All(i => !string.Equals(i.Checksum, jsCssExportResult.Checksum, StringComparison.OrdinalIgnoreCase)))
                        {
                            result.Add(jsCssExportResult);
                        }
                    }

                    this.ReportExtensionProgress(page.ResponseUrl);
                }
            }

            // verify cancel
            if (this.CancellationPending)
            {
                this.Interrupted();
                return this.CreateResult(start, result.Cast<IAnalyzerExtensionResult>().ToArray());
            }

            if (setup.ImportedCss)
            {
                // The linked script URLs are processed with the Js type.
                this.Process(result, start.Parameter.Settings, importedJs, JsCssExportResultType.Js);
            }

            return this.CreateResult(start, result.Cast<IAnalyzerExtensionResult>().ToArray());
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IAnalyzerExtensionSetup Setup(AnalysisData data, IAnalyzerExtensionSetup setup, out bool canceled)
        {
            // The dialog's canceled flag is passed straight back to the caller through the out
            // parameter.
            return SetupWindow.OpenDialog(data.Summary.Settings, setup, out canceled);
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ShowResults(IAnalyzerExtensionResult[] results)
        {
            // The results array is the only constructor argument passed to ResultsPane.
            this._navigation.Open(typeof(ResultsPane), null, new object[] { results });
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override T CreateResult<T>(string url, params object[] args)
        {
            // args[0] must be a JsCssExportResultType; the constructor marks the result as
            // imported and throws UriFormatException for a relative URL.
            return (T)(object)new JsCssExportResult(url, (JsCssExportResultType)args[0]);
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void UpdateResult<T>(T result)
        {
            // Content is filled only when the resource loaded; otherwise it stays null and
            // IncludeResult rejects the result.
            if (!result.CantLoad)
            {
                // The downloaded bytes are decoded according to their MIME type, and the decoded
                // source becomes the content.
                var textData = AnalysisHelper.GetTextData(result.Data, result.MimeType);

                ((JsCssExportResult)(object)result).Content = textData.SourceCode;
            }
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool IncludeResult<T>(T result)
        {
            // Results whose content is null, empty or whitespace are excluded.
            return !string.IsNullOrWhiteSpace(((JsCssExportResult)(object)result).Content);
        }

        /// <summary>
        /// Determine whether the specifed resource link is CSS style.
        /// </summary>
        /// <param name="e">The resource link.</param>
        /// <returns><see langword="true" /> if the resource link is CSS style, <see langword="false" /> otherwise.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsCssStyle(SiteResourceLink e)
        {
            // A prefix match is used so that types carrying parameters, such as "text/css;
            // charset=utf-8", still count as CSS.
            return AnalysisHelper.GetMimeType(_networkProvider, _resourcesCache, e.Url, e.LinkCheck).StartsWith("text/css", StringComparison.OrdinalIgnoreCase);
        }
    }
}

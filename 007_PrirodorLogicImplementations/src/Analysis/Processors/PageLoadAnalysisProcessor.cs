/* Prirodor :: Logic :: Implementations :: Analysis :: Processors :: PageLoadAnalysisProcessor
 * Architecture:
 *  - Logic Layer (C#)
 *      - Namespace: Prirodor.Logic
 */

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Cryptography;

using Common.Res;

using Prirodor.API.Load;
using Prirodor.Libraries;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Load;
using Prirodor.Libraries.Warnings;
using Prirodor.Libraries.Web.Minification;


namespace Prirodor.Logic.Implementations.Analysis.Processors
{
	[LicenseProvider(typeof(LicenseCore.LicenseEngineProvider))]
	public class PageLoadAnalysisProcessor : BaseAnalysisProcessor, Libraries.Interfaces.Processors.IPageLoadAnalysisProcessor
	{
		/// <summary>
		/// Set by Analyze; once it is non-null, the instance cannot analyze another page.
		/// </summary>
		private PageLoad _pageLoad;
		private readonly ICodeMinifier _codeMinifier;


		//
		// Constructors
		//

		static PageLoadAnalysisProcessor()
		{
			LicenseManager.Validate(typeof(PageLoadAnalysisProcessor));
		}


		public PageLoadAnalysisProcessor(ICodeMinifier codeMinifier) : base()
		{
			// The minifier is required because StartMinificationAnalysis passes it to
			// AnalysisHelper.
			_codeMinifier = codeMinifier ?? throw new ArgumentNullException(nameof(codeMinifier));
		}


		//
		// Methods
		//

		public void Analyze(PageLoad target, IAnalysisContext context)
		{
			// A second call on the same instance throws, so each page needs its own processor.
			if (_pageLoad != null) {
				throw new InvalidOperationException("[target] is already set.");
			}

			_pageLoad = target ?? throw new ArgumentNullException(nameof(target));
			if (context == null) {
				throw new ArgumentNullException(nameof(context));
			}

			// Minification must run before StartLoadAnalysis, which reads _pageLoad.Minification for
			// its warning.
			StartContentSizeAnalysis(context);
			StartLoadTimeAnalysis(context);
			StartChecksumAnalysis(context);
			StartMinificationAnalysis(context);
			StartLoadAnalysis(context);
		}


		//
		// Minification Analysis
		//

		private void StartMinificationAnalysis(IAnalysisContext context)
		{
			// Minification runs only for HTML with non-empty source. Otherwise Minification stays
			// unset, which also suppresses the HtmlNotMinified warning later.
			if (context.Settings.IncludeMinification && context.Page.IsHtml && (!string.IsNullOrEmpty(context.Page.SourceCode))) {
				_pageLoad.Minification = AnalysisHelper.CreateMinificationResult(_codeMinifier, context.Page.Url, context.Page.SourceCode, CodeMinifyLanguage.Html, context.Page.Encoding);
			}
		}


		//
		// Load Analysis
		//

		private void StartContentSizeAnalysis(IAnalysisContext context)
		{
			if (!context.Settings.IncludeContentSize) {
				return;
			}
			_pageLoad.ContentSize = new PageContentSize();
			_pageLoad.ContentSize.SourceCode = context.Page.DownloadedContentLength;
			_pageLoad.ContentSize.Total = context.Page.DownloadedContentLength;
			// With the links checker on, the size holds only the page source so far and is marked
			// LinksCheckerPending.
			_pageLoad.ContentSize.State = context.Settings.IncludeLinksChecker ? ContentSizeState.LinksCheckerPending : ContentSizeState.LinksCheckerDisabled;
		}


		private void StartLoadTimeAnalysis(IAnalysisContext context)
		{
			if (!context.Settings.IncludeLoadingTime) {
				return;
			}
			// With loading time enabled, a zero LoadTime counts as a setup error and throws. This
			// check comes before the empty-content check, so an empty page still throws if
			// LoadTime is zero.
			if (context.Page.LoadTime == TimeSpan.Zero) {
				throw new Common.InitializationException($"LoadTimeState.Complete requires {nameof(context.Page.LoadTime)}.");
			}
			// An empty download yields no loading-time rows at all, rather than rows with zero
			// durations.
			if (context.Page.DownloadedContentLength == 0) {
				return;
			}

			var loadingTimes = new List<PageLoadingTime>();
			foreach (InternetSpeed speed in InternetSpeed.Speeds) {
				var loadingTime = new PageLoadingTime();
				loadingTime.SpeedBytesPerSecond = speed.BytesPerSecond;
				// Both operands are cast to double so that small pages do not truncate to zero.
				// For example, 500,000 bytes at 1,000,000 bytes per second gives 0.5 seconds,
				// whereas integer division would give 0.
				loadingTime.SourceDownloadTime = TimeSpan.FromSeconds((double)context.Page.DownloadedContentLength / (double)speed.BytesPerSecond);
				loadingTimes.Add(loadingTime);
			}
			_pageLoad.LoadingTime = loadingTimes.ToArray();
		}


		private void StartChecksumAnalysis(IAnalysisContext context)
		{
			if (!context.Settings.IncludeChecksum) {
				return;
			}
			// Null or empty content leaves Checksum unset, so hashing never sees an empty buffer.
			if ((context.Page.ContentBytes == null) || (context.Page.ContentBytes.Length == 0)) {
				return;
			}

			var checksums = new List<PageChecksum>();
			// One checksum is produced for each entry in the shared algorithm list, in list order,
			// each labelled with the entry's name.
			foreach (Tuple<string, HashAlgorithm> algorithm in Common.HashAlgorithms.Algorithms) {
				var checksum = new PageChecksum();
				checksum.Algorithm = algorithm.Item1;
				checksum.Checksum = Common.SecurityHelper.CreateChecksum(context.Page.ContentBytes, algorithm.Item2);
				checksums.Add(checksum);
			}
			_pageLoad.Checksum = checksums.ToArray();
		}


		//
		// Load Warnings
		//

		private void StartLoadAnalysis(IAnalysisContext context)
		{
			if (!context.Settings.IncludeWarnings) {
				return;
			}

			if (context.Settings.IsEnabled(WarningCode.LongLoadingTime)) {
				// The limit is in milliseconds, but the message reports seconds rounded to three
				// places. A load of 2,345.6 ms against a limit of 2,000 warns with 2.346.
				if (context.Page.LoadTime.TotalMilliseconds >= context.Settings.GetLimit(WarningCode.LongLoadingTime)) {
					context.OnWarning(new AnalysisWarning(WarningCode.LongLoadingTime,
						CommonResources.WarningText_LongLoadingTime, Math.Round(context.Page.LoadTime.TotalSeconds, 3)));
				}
			}

			if (context.Settings.IsEnabled(WarningCode.HtmlNotMinified)) {
				// A null Minification or a null IsMinified means the state is unknown, and unknown
				// raises no warning; only an explicit false does.
				if (_pageLoad.Minification?.IsMinified.HasValue == true) {
					if (!_pageLoad.Minification.IsMinified.Value) {
						context.OnWarning(new AnalysisWarning(WarningCode.HtmlNotMinified));
					}
				}
			}

			if (context.Settings.IsEnabled(WarningCode.RedirectFromLandingPage) && context.Page.IsRedirect) {
				// The warning fires only when a redirect leads from a landing-page URL to a
				// non-landing-page URL, and it reports both URLs taken from context.Page.Http.
				if (AnalysisHelper.IsLandingPage(context.Page.Http.RequestUrl) && !AnalysisHelper.IsLandingPage(context.Page.Http.ResponseUrl)) {
					context.OnWarning(new AnalysisWarning(WarningCode.RedirectFromLandingPage, CommonResources.WarningText_RedirectFromLandingPage, context.Page.Http.RequestUrl, context.Page.Http.ResponseUrl));
				}
			}
		}
	}
}

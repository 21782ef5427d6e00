/*
 * Closes a site analysis run by checking its inputs, pruning excluded duplicate content and
 * freezing the summary's timing and creation time. It then raises change notifications for the
 * error list, each result collection and every count, builds the results group section data, and
 * stops the timer. The timer acts as the processor's running flag: Finish refuses to run unless it
 * is enabled and stops it only after all other steps.
 */
using System;
using Common;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces.Processors;
using Prirodor.Libraries.Warnings;
using Prirodor.Libraries.Content;
using Prirodor.Libraries.LinksChecking;
using Prirodor.Libraries.Html;
using Prirodor.Libraries.Load;
using Prirodor.Libraries.Http;
using Prirodor.Libraries.SEO;

namespace Prirodor.Logic.Implementations.Analysis.Processors
{
	public partial class AnalysisDataSummaryProcessor : IAnalysisDataSummaryProcessor {
        // Методы

		public void Finish (AnalysisData data)
		{ 
			if(data ==null)
			{
				// The argument name for the exception is decoded from Base64 text as UTF-8 rather
				// than written as a literal.
				var paramName = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("ZGF0YQ=="));
				throw new ArgumentNullException(paramName);
			}
			// The message is decoded before the timer check, so this runs even when the processor
			// is enabled and no exception follows.
			var message = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("VGhpcyBwcm9jZXNzb3IgaXMgbm90IGluaXRpYWxpemVkLg=="));
			// An enabled timer is the precondition for finishing; calling Finish when it is not
			// enabled throws before any summary state changes.
			if(!_timer.IsEnabled)
			{
				throw new InvalidOperationException(message);
			}
			// Duplicate content is pruned once every page has been merged; the notifications
			// further down assume it has completed.
			DeleteExcludedDuplicateContent();
			// Stopping the stopwatch here fixes the elapsed time before listeners read the summary
			// in response to the notifications below.
			_summary.Stopwatch.Stop();
            // The creation stamp uses local time from DateTime.Now, not UTC.
            _summary.Created = DateTime.Now;
            // The error list is announced separately through its own collection-changed event
            // rather than a property-changed notification.
            _summary.Errors.InvokeCollectionChanged();
            // Each notification takes its property name from the lambda's selected property of
            // AnalysisDataSummary, with the generic argument matching that property's type.
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteStatusCode[]>(s => s.StatusCodes));
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<LinkCheck[]>(s => s.LinksChecker));
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<AnalysisWarning[]>(s => s.Warnings));
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteLink[]>(s => s.Links));
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteImage[]>(s => s.Images));
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteKeyword[]>(s => s.Keywords));
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteEmail[]>(s => s.Emails));
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteHeading[]>(s => s.Headings));
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteResourceLink[]>(s => s.ResourceLinks));
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteMetaTag[]>(s => s.MetaTags));
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteScript[]>(s => s.Scripts));
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteDuplicateContent[]>(s => s.DuplicateContent));
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<PageSeoTip[]>(s => s.SeoTips));
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteSpellcheck[]>(s => s.Spellcheck));
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteStyle[]>(s => s.Styles));
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteContentType[]>(s => s.ContentTypes));
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteEmbeddedContent[]>(s => s.EmbeddedContent));
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteDataExtraction[]>(s => s.DataExtraction));
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteDoctype[]>(s => s.Doctypes));
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteContentSize[]>(s => s.ContentSize));
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<PageContentSize[]>(s => s.ContentSizeByPage));
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteCertificate[]>(s => s.Certificates));
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<DtdValidationResult[]>(s => s.Dtd));
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteForm[]>(s => s.Forms));
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteHeader[]>(s => s.Headers));
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteCookie[]>(s => s.Cookies));
            // Unlike its neighbours, the skipped URL property is typed as an Observable
            // collection, so the generic argument differs here.
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<Observable<SkippedUrl>>(s => s.SkippedUrls));
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteDataUrl[]>(s => s.DataUrls));
            _summary.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<DomainInfo[]>(s => s.DomainsInfo));
            // Counts are announced after all collections, so a listener reacting to a count can
            // already see the collection it counts.
            NotifyAllCountsChanged();
            // Group section data is built only after duplicate pruning and all notifications, so
            // it works from the final summary.
            GenerateResultsGroupSectionData();
            // Stopping the timer last keeps it enabled while the steps above run.
            _timer.Stop();
		}
	}
}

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
			// Finish runs once per audit run; the null check comes first, so a missing argument is
			// reported even when the processor is disabled.
			if(data ==null)
			{
				var paramName = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("ZGF0YQ=="));
				throw new ArgumentNullException(paramName);
			}
			var message = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("VGhpcyBwcm9jZXNzb3IgaXMgbm90IGluaXRpYWxpemVkLg=="));
			// The state check runs before any summary work, so a call on a disabled processor
			// throws and leaves the current summary and its stopwatch untouched.
			if(!_state.IsEnabled)
			{
				throw new InvalidOperationException(message);
			}
			// The summary is prepared before it is filled from the data; the notifications further
			// down assume both steps have completed.
			InitializeSummary();
			ProcessSummary(data);
			// The stopwatch stops only after processing, so the measured duration includes
			// building the summary.
			_Current.Stopwatch.Stop();
            // The finish time uses local time (DateTime.Now), not UTC.
            _Current.Created = DateTime.Now;
            // Bindings are notified only after all lists are filled, so the interface refreshes
            // once per list rather than on every item added.
            _Current.Errors.InvokeCollectionChanged();
            // Property names come from expressions rather than string literals, so renaming a
            // property on AnalysisDataSummary also updates the notification.
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteStatusCode[]>(s => s.StatusCodes));
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<LinkCheck[]>(s => s.LinksChecker));
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<AnalysisWarning[]>(s => s.Warnings));
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteLink[]>(s => s.Links));
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteImage[]>(s => s.Images));
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteKeyword[]>(s => s.Keywords));
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteEmail[]>(s => s.Emails));
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteHeading[]>(s => s.Headings));
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteResourceLink[]>(s => s.ResourceLinks));
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteMetaTag[]>(s => s.MetaTags));
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteScript[]>(s => s.Scripts));
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteDuplicateContent[]>(s => s.DuplicateContent));
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<PageSeoTip[]>(s => s.SeoTips));
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteSpellcheck[]>(s => s.Spellcheck));
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteStyle[]>(s => s.Styles));
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteContentType[]>(s => s.ContentTypes));
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteEmbeddedContent[]>(s => s.EmbeddedContent));
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteDataExtraction[]>(s => s.DataExtraction));
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteDoctype[]>(s => s.Doctypes));
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteContentSize[]>(s => s.ContentSize));
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<PageContentSize[]>(s => s.ContentSizeByPage));
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteCertificate[]>(s => s.Certificates));
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<DtdValidationResult[]>(s => s.Dtd));
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteForm[]>(s => s.Forms));
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteHeader[]>(s => s.Headers));
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteCookie[]>(s => s.Cookies));
            // SkippedUrls is an Observable rather than an array, and it is still given an explicit
            // notification here like the array properties.
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<Observable<SkippedUrl>>(s => s.SkippedUrls));
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<SiteDataUrl[]>(s => s.DataUrls));
            _Current.OnPropertyChanged(ReflectionHelper<AnalysisDataSummary>.GetPropertyName<DomainInfo[]>(s => s.DomainsInfo));
            // Counts are finalized after the notifications and before the state stops, so they
            // reflect the filled lists.
            FinishSummaryCounts();
            FinishSummaryItemsCounts();
            // Stopping the state comes last, so any exception raised earlier leaves the processor
            // enabled.
            _state.Stop();
		}
	}
}

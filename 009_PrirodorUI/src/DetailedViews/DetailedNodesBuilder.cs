/*
 * Builds the navigation tree for the detailed-results section. A single root node shows a count
 * read from the analyzer's data, and a per-page template hangs below it. Each page node gets a
 * fixed set of child panes: errors, sitemap-type views, warnings, links checker, plugins, and
 * grouped SEO, content, HTTP, load, HTML and view panes. Most children take their count from a
 * lambda over the page's detailed data. Their visibility comes from one of three sources: a
 * non-zero count, the page's content type, or the detailed-view manager together with the
 * analyzer. The two injected services are stored by the constructor and read only inside Build,
 * which ends by attaching a help link.
 */
using Prirodor.Base;
using Prirodor.Base.Model;
using Prirodor.Libraries;
using Prirodor.Libraries.Interfaces;
using Prirodor.Base.UI;
using Prirodor.Base.Support;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Parsing;
using Common;
using Common.Res;
using AnalysisBase = Prirodor.Base.AnalysisBase;

namespace Prirodor.UI.DetailedViews {
	/// <summary>
	/// Sealed tree builder for the detailed-results section; the section colour is fixed in the
	/// constructor's base call, so callers supply only the two services.
	/// </summary>
	public sealed class DetailedNodesBuilder : ANodesBuilder {
		/// <summary>
		/// Analyzer whose Data.Items.Count drives the root node's count; it is also handed to every
		/// SetDetailedViewVisibility call.
		/// </summary>
		private readonly ISiteAnalyzer _siteAnalyzer;
		/// <summary>
		/// Passed with the analyzer to SetDetailedViewVisibility, which decides per view tag
		/// whether a pane is shown.
		/// </summary>
		private readonly IDetailedViewManager _detailedViewManager;

		/// <summary>
		/// Declares the whole tree in one pass: the root node, then a page template whose children
		/// are added in the order written here. That order is the order in which Add is called for
		/// siblings, so moving a block moves its node among its siblings.
		/// </summary>
		protected override void Build() {
			// The root pane is DetailedResultsPane; its node object is kept so the count,
			// priority, tag and page template can be chained onto it.
			var detailedResults = Add(CommonResources.Title_DetailedResults, typeof(DetailedResultsPane),
				VectorIcon.DetailedResults);

			// Local alias for the analyzer field; the same instance is passed to the root SetCount
			// and to each visibility call in the nested lambdas.
			var analyzer = _siteAnalyzer;
			// sites
			detailedResults.SetCount(analyzer,
					Common.ReflectionHelper<ISiteAnalyzer>.GetPath(_ => _.Data.Items.Count))
				.SetPriority(4)
				.SetTag(SectionNode.Detailed)
				.AddTemplateChildren(pageTemplate =>
					pageTemplate.Add(CommonResources.Title_Page, typeof(OverviewDetailedPane))
						.SetTag(AnalysisBase.DetailedView.Overview)
						.SetOnCreateAction(pageNode =>
							pageNode.Header = ((SitePage) pageNode.DataContext)
								.UnicodeUrl)
						.SetExpandOnClick()
						.AddChildren(pageChildren => {
							// errors
							pageChildren.Add(CommonResources.DetailedView_Errors, typeof(ErrorsDetailedPane),
									VectorIcon.Error)
								.SetTag(AnalysisBase.DetailedView.Errors)
								.SetCountToVisibility()
								.SetDetailedCount(_ => _.ErrorsCount);
							// sitemap
							pageChildren.Add(
									CommonResources.DetailedView_Sitemap, typeof(SitemapDetailedPane),
									VectorIcon.SitemapGenerator)
								.SetTag(AnalysisBase.DetailedView.Sitemap)
								.SetContentTypeToVisibility(SupportedContentType.Sitemap);
							// sitemap index
							pageChildren.Add(
									CommonResources.DetailedView_SitemapIndex, typeof(SitemapIndexDetailedPane),
									VectorIcon.SitemapGenerator)
								.SetTag(AnalysisBase.DetailedView.SitemapIndex)
								.SetContentTypeToVisibility(SupportedContentType.SitemapIndex);
							// rss
							pageChildren.Add(
									CommonResources.DetailedView_Rss, typeof(RssDetailedPane),
									VectorIcon.SitemapGenerator)
								.SetTag(AnalysisBase.DetailedView.Rss)
								.SetContentTypeToVisibility(SupportedContentType.Rss);
							// warnings
							pageChildren.Add(
									CommonResources.DetailedView_Warnings, typeof(WarningsDetailedPane),
									VectorIcon.Warning)
								.SetTag(AnalysisBase.DetailedView.Warnings)
								.SetCountToVisibility()
								.SetDetailedCount(_ => _.WarningsCount);
							// links checker
							pageChildren.Add(CommonResources.DetailedView_LinksChecker, typeof(LinksCheckerDetailedPane),
									VectorIcon.LinksChecker)
								.SetTag(AnalysisBase.DetailedView.LinksChecker)
								.SetDetailedCount(_ => _.LinksCheckerCount)
								.SetDetailedViewVisibility(AnalysisBase.DetailedView.LinksChecker,
									analyzer, _detailedViewManager)
								.AddTemplateChildren(occurrences =>
									occurrences.Add(CommonResources.DetailedView_LinkOccurrences, typeof(LinkOccurrencesDetailedPane))
										.SetTag(AnalysisBase.DetailedView.LinkOccurrences)
										.SetNotSingleton());

							// seo
							var seoGroup = pageChildren
								.AddGroup(CommonResources.SitePage_Seo);
							// The group's count uses the page's SeoCount, a separate property from
							// Seo.KeywordsCount and Seo.SeoTipsCount used by its children. A
							// change to either child's figure does not automatically change the
							// group's.
							seoGroup.SetDetailedCount(_ => _.SeoCount);
							// Children are declared in a callback on the group, so keywords and
							// SEO tips become nested under the SEO group node rather than directly
							// under the page.
							seoGroup.AddChildren(seoChildren => {
								// keywords
								seoChildren.Add(CommonResources.DetailedView_Keywords, typeof(KeywordsDetailedPane),
										VectorIcon.KeywordsAnalyzer)
									.SetTag(AnalysisBase.DetailedView.Keywords)
									.SetDetailedCount(_ =>
										_.Seo.KeywordsCount)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.Keywords,
										analyzer, _detailedViewManager);
								// seo tips
								seoChildren.Add(
										CommonResources.DetailedView_SeoTips, typeof(SeoTipsDetailedPane),
										VectorIcon.SeoTips)
									.SetTag(AnalysisBase.DetailedView.SeoTips)
									.SetDetailedCount(_ =>
										_.Seo.SeoTipsCount)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.SeoTips,
										analyzer, _detailedViewManager);
							});

							// content
							var contentGroup = pageChildren
								.AddGroup(CommonResources.SitePage_Content);
							// Content group count comes from ContentCount, while its seven
							// children read their own Content.* counts; keep both sides in step
							// when adding a content pane.
							contentGroup.SetDetailedCount(_ => _.ContentCount);
							contentGroup.AddChildren(contentChildren => {
								// data extraction
								contentChildren.Add(
										CommonResources.DetailedView_DataExtraction, typeof(DataExtractionDetailedPane),
										VectorIcon.ExtractData)
									.SetTag(AnalysisBase.DetailedView.DataExtraction)
									.SetDetailedCount(_ =>
										_.Content.DataExtractionCount)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.DataExtraction,
										analyzer, _detailedViewManager);
								// doctype
								contentChildren.Add(
										CommonResources.DetailedView_Doctype, typeof(DoctypeDetailedPane),
										VectorIcon.DocumentExport)
									.SetTag(AnalysisBase.DetailedView.Doctype)
									.SetDetailedCount(_ =>
										_.Content.DoctypesCount)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.Doctype,
										analyzer, _detailedViewManager);
								// emails
								contentChildren.Add(
										CommonResources.DetailedView_Emails, typeof(EmailsDetailedPane),
										VectorIcon.Feedback)
									.SetTag(AnalysisBase.DetailedView.Emails)
									.SetDetailedCount(_ => _.Content.EmailsCount)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.Emails,
										analyzer, _detailedViewManager);
								// headings
								contentChildren.Add(CommonResources.DetailedView_Headings, typeof(HeadingsDetailedPane),
										VectorIcon.Bold)
									.SetTag(AnalysisBase.DetailedView.Headings)
									.SetDetailedCount(_ => _.Content.HeadingsCount)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.Headings,
										analyzer, _detailedViewManager);
								// images
								contentChildren.Add(CommonResources.DetailedView_Images, typeof(ImagesDetailedPane),
										VectorIcon.MediaExport)
									.SetTag(AnalysisBase.DetailedView.Images)
									.SetDetailedCount(_ => _.Content.ImagesCount)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.Images,
										analyzer, _detailedViewManager);
								// links
								contentChildren.Add(CommonResources.DetailedView_Links, typeof(LinksDetailedPane),
										VectorIcon.Navigate)
									.SetTag(AnalysisBase.DetailedView.Links)
									.SetDetailedCount(_ => _.Content.LinksCount)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.Links,
										analyzer, _detailedViewManager);
								// spellcheck
								contentChildren.Add(
										CommonResources.DetailedView_Spellcheck, typeof(SpellcheckDetailedPane),
										VectorIcon.Spellcheck)
									.SetTag(AnalysisBase.DetailedView.Spellcheck)
									.SetDetailedCount(_ =>
										_.Content.SpellcheckCount)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.Spellcheck,
										analyzer, _detailedViewManager);
							});

							// http
							var httpGroup = pageChildren
								.AddGroup(CommonResources.SitePage_Http);
							// HTTP group count is read from HttpCount. Three children read Http.*
							// counts, but URL info uses a constant count of 1 and has no
							// SetDetailedViewVisibility call, unlike its siblings.
							httpGroup.SetDetailedCount(_ => _.HttpCount);
							httpGroup.AddChildren(httpChildren => {
								// certificate
								httpChildren.Add(
										CommonResources.DetailedView_Certificate, typeof(CertificateDetailedPane),
										VectorIcon.CertificateViewer)
									.SetTag(AnalysisBase.DetailedView.Certificate)
									.SetDetailedCount(_ =>
										_.Http.CertificatesCount)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.Certificate,
										analyzer, _detailedViewManager);
								// cookies
								httpChildren.Add(CommonResources.DetailedView_Cookies, typeof(CookiesDetailedPane),
										VectorIcon.Info)
									.SetTag(AnalysisBase.DetailedView.Cookies)
									.SetDetailedCount(_ => _.Http.CookiesCount)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.Cookies,
										analyzer, _detailedViewManager);
								// headers
								httpChildren.Add(
										CommonResources.DetailedView_Headers, typeof(HeadersDetailedPane),
										VectorIcon.Redirect)
									.SetTag(AnalysisBase.DetailedView.Headers)
									.SetDetailedCount(_ => _.Http.HeadersCount)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.Headers,
										analyzer, _detailedViewManager);
								// url info
								httpChildren
									.Add(CommonResources.DetailedView_UrlInfo, typeof(UrlInfoDetailedPane),
										VectorIcon.Info)
									.SetTag(AnalysisBase.DetailedView.UrlInfo)
									.SetCount(1);
							});

							// load
							var loadGroup = pageChildren
								.AddGroup(CommonResources.SitePage_Load);
							// Load group count comes from LoadCount. Within the group, content
							// size has a constant count of 1, and internal backlinks reads
							// _.InternalBacklinks.Count instead of a Load.* property.
							loadGroup.SetDetailedCount(_ => _.LoadCount);
							loadGroup.AddChildren(loadChildren => {
								// checksum
								loadChildren.Add(CommonResources.DetailedView_Checksum, typeof(ChecksumDetailedPane),
										VectorIcon.Check)
									.SetTag(AnalysisBase.DetailedView.Checksum)
									.SetDetailedCount(_ => _.Load.ChecksumCount)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.Checksum,
										analyzer, _detailedViewManager);
								// content size
								loadChildren
									.Add(CommonResources.DetailedView_ContentSize, typeof(ContentSizeDetailedPane),
										VectorIcon.Open)
									.SetTag(AnalysisBase.DetailedView.ContentSize)
									.SetCount(1)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.ContentSize,
										analyzer, _detailedViewManager);
								// internal backlinks
								loadChildren
									.Add(CommonResources.DetailedView_InternalBacklinks, typeof(InternalBacklinksDetailedPane),
										VectorIcon.Info)
									.SetTag(AnalysisBase.DetailedView.InternalBacklinks)
									.SetDetailedCount(_ =>
										_.InternalBacklinks.Count)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.InternalBacklinks,
										analyzer, _detailedViewManager);
								// loading time
								loadChildren.Add(
										CommonResources.DetailedView_LoadingTime, typeof(LoadingTimeDetailedPane), VectorIcon.Load)
									.SetTag(AnalysisBase.DetailedView.LoadingTime)
									.SetDetailedCount(_ => _.Load.LoadingTimeCount)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.LoadingTime,
										analyzer, _detailedViewManager);
								// minification info
								loadChildren.Add(
										CommonResources.DetailedView_Minification, typeof(MinificationDetailedPane),
										VectorIcon.CodeMinifier)
									.SetTag(AnalysisBase.DetailedView.Minification)
									.SetDetailedCount(_ => _.Load.MinificationCount)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.Minification,
										analyzer, _detailedViewManager);
							});

							// html
							var htmlGroup = pageChildren
								.AddGroup(CommonResources.SitePage_Html);
							// HTML group count is taken from HtmlCount; all seven children read
							// Html.* counts and use view-manager visibility keyed by their own
							// tag.
							htmlGroup.SetDetailedCount(_ => _.HtmlCount);
							htmlGroup.AddChildren(htmlChildren => {
								// dtd
								htmlChildren.Add(CommonResources.DetailedView_Dtd, typeof(DtdDetailedPane), VectorIcon.Html5)
									.SetTag(AnalysisBase.DetailedView.Dtd)
									.SetDetailedCount(_ => _.Html.DtdCount)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.Dtd,
										analyzer, _detailedViewManager);
								// embedded content
								htmlChildren.Add(CommonResources.DetailedView_EmbeddedContent, typeof(EmbeddedContentDetailedPane),
										VectorIcon.Open)
									.SetTag(AnalysisBase.DetailedView.EmbeddedContent)
									.SetDetailedCount(_ =>
										_.Html.EmbeddedContentCount)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.EmbeddedContent,
										analyzer, _detailedViewManager);
								// forms
								htmlChildren.Add(CommonResources.DetailedView_Forms, typeof(FormsDetailedPane), VectorIcon.Edit)
									.SetTag(AnalysisBase.DetailedView.Forms)
									.SetDetailedCount(_ => _.Html.FormsCount)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.Forms,
										analyzer, _detailedViewManager);
								// meta tags
								htmlChildren.Add(CommonResources.DetailedView_MetaTags, typeof(MetaDetailedPane), VectorIcon.Html5)
									.SetTag(AnalysisBase.DetailedView.MetaTags)
									.SetDetailedCount(_ => _.Html.MetaTagsCount)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.MetaTags,
										analyzer, _detailedViewManager);
								// resource links
								htmlChildren.Add(CommonResources.DetailedView_ResourceLinks, typeof(ResourceLinksDetailedPane),
										VectorIcon.Load)
									.SetTag(AnalysisBase.DetailedView.ResourceLinks)
									.SetDetailedCount(_ =>
										_.Html.ResourceLinksCount)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.ResourceLinks,
										analyzer, _detailedViewManager);
								// scripts
								htmlChildren.Add(CommonResources.DetailedView_Scripts, typeof(ScriptsDetailedPane),
										VectorIcon.JsCssExport)
									.SetTag(AnalysisBase.DetailedView.Scripts)
									.SetDetailedCount(_ => _.Html.ScriptsCount)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.Scripts,
										analyzer, _detailedViewManager);
								// styles
								htmlChildren.Add(CommonResources.DetailedView_Styles, typeof(StylesDetailedPane),
										VectorIcon.ExportCss)
									.SetTag(AnalysisBase.DetailedView.Styles)
									.SetDetailedCount(_ => _.Html.StylesCount)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.Styles,
										analyzer, _detailedViewManager);
							});

							// plugins
							pageChildren.Add(CommonResources.DetailedView_Plugins, typeof(PluginsDetailedPane))
								.SetTag(AnalysisBase.DetailedView.Plugins)
								.SetDetailedCount(_ => _.PluginResultsCount)
								.SetDetailedViewVisibility(
									AnalysisBase.DetailedView.Plugins,
									analyzer, _detailedViewManager);

							// view
							var viewGroup = pageChildren.AddGroup(CommonResources.Title_View);
							// The view group sets no count, and none of its five children call
							// SetCount, SetDetailedCount or SetCountToVisibility. Their visibility
							// depends only on SetDetailedViewVisibility with the analyzer and view
							// manager.
							viewGroup.AddChildren(viewChildren => {
								// source code
								viewChildren.Add(CommonResources.DetailedView_SourceCode, typeof(SourceCodeDetailedPane),
										VectorIcon.NavigateSource)
									.SetTag(AnalysisBase.DetailedView.SourceCode)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.SourceCode,
										analyzer, _detailedViewManager);
								// browser
								viewChildren.Add(CommonResources.DetailedView_Browser, typeof(BrowserDetailedPane),
										VectorIcon.Browser)
									.SetTag(AnalysisBase.DetailedView.Browser)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.Browser,
										analyzer, _detailedViewManager);
								// dom
								viewChildren.Add(CommonResources.DetailedView_Dom, typeof(DomDetailedPane),
										VectorIcon.DomViewer)
									.SetTag(AnalysisBase.DetailedView.Dom)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.Dom,
										analyzer, _detailedViewManager);
								// hex
								viewChildren.Add(CommonResources.DetailedView_Hex, typeof(HexDetailedPane),
										VectorIcon.HexViewer)
									.SetTag(AnalysisBase.DetailedView.Hex)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.Hex,
										analyzer, _detailedViewManager);
								// plain text
								viewChildren.Add(CommonResources.DetailedView_PlainText, typeof(PlainTextDetailedPane),
										VectorIcon.ExportTxt)
									.SetTag(AnalysisBase.DetailedView.PlainText)
									.SetDetailedViewVisibility(
										AnalysisBase.DetailedView.PlainText,
										analyzer, _detailedViewManager);
							});
						}));
			// Attached after the whole tree has been declared, so the help link is set once for
			// the section rather than per node.
			SetHelpUrl(PermalinkUrl.KnowledgeBase_ManagingResults);
		}

		/// <summary>
		/// Both services are stored as given; neither argument is checked here. The section colour
		/// passed to the base constructor is the same for every instance of this builder.
		/// </summary>
		public DetailedNodesBuilder(ISiteAnalyzer siteAnalyzer, IDetailedViewManager detailedViewManager)
			: base(Prirodor.Base.AppColors.DetailedResultsSectionColor) {
			// Assigned once here and never reassigned (readonly). Build reads these fields, so the
			// lambdas it creates also see these instances.
			_siteAnalyzer = siteAnalyzer;
			_detailedViewManager = detailedViewManager;
		}
	}
}

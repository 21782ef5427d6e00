/*
 * Builds the tree for the summarized results section: one dashboard root node with six groups
 * under it (General, Seo, Content, Http, Load, Html) that hold thirty leaf nodes in all. Each leaf
 * pairs a resource title with the pane type it opens and a SummarizedView tag. Each group and each
 * leaf also gets a count selector, which is handed the engine stored at construction. Build, the
 * override of the base builder's method, does all of this work. The constructor only keeps the
 * engine and passes the section color to the base.
 */
using System.Linq;
using Prirodor.Base;
using Prirodor.Base.Model;
using Prirodor.Base.Support;
using Prirodor.Base.UI;
using Prirodor.Libraries;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Http;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Load;
using Common.Res;
using AnalysisBase = Prirodor.Base.AnalysisBase;

namespace Prirodor.UI.SummarizedViews
{
	/// <summary>
	/// Its only state is the engine, and the tree's shape is fixed in Build. Adding a view
	/// therefore means adding a pane type, a SummarizedView tag, a resource title and a count
	/// property here together.
	/// </summary>
	public sealed class SummaryNodesBuilder : ANodesBuilder
	{
		/// <summary>
		/// Every SetSummaryCount call receives it, so counts depend on it being set before Build
		/// runs.
		/// </summary>
		private readonly IEngine _engine;

		/// <summary>
		/// The engine is stored as given, with no null check. A null engine is not rejected here
		/// and is simply passed on to every SetSummaryCount call that Build makes.
		/// </summary>
		public SummaryNodesBuilder(IEngine engine)
			: base(Prirodor.Base.AppColors.SummarizedResultsSectionColor)
		{
			_engine = engine;
		}

		/// <summary>
		/// The root is the only node that gets an icon, a priority (5) and expand-on-click. It is
		/// also the only node without a summary count. Its children are built in the callback given
		/// to AddChildren, which names the root as root.
		/// </summary>
		protected override void Build()
		{
			// Every leaf below opens its own summarized pane; the tag passed to SetTag names the
			// view, so each tag must stay unique.
			this.Add(CommonResources.Title_SummarizedResults, typeof(DashboardSummarizedPane), VectorIcon.SummarizedResults)
				.SetPriority(5)
				.SetTag(AnalysisBase.SummarizedView.Dashboard)
				.SetExpandOnClick()
				.AddChildren(
					root =>
					{
						// Groups are made with AddGroup, which is given only a title, with no pane
						// type or tag. Their counts come from group-level properties such as
						// GeneralGroupCount; this code does not add up the leaf counts below them.
						var groups = root.AddGroup(CommonResources.Title_General);
						// On a group, SetSummaryCount comes before AddChildren, so the count is
						// attached to the group itself and the leaves are added after it.
						groups.SetSummaryCount(s => s.GeneralGroupCount, _engine).AddChildren(
							general =>
								{
									// Errors, and SkippedUrls further down, read Count from a
									// collection on the summary, while every other leaf reads its
									// own count property. Such a selector throws if that
									// collection is null when it runs.
									general.Add(CommonResources.SummarizedView_Errors, typeof(ErrorsSummarizedPane)).SetTag(AnalysisBase.SummarizedView.Errors)
										.SetSummaryCount(s => s.Errors.Count, _engine);
									general.Add(CommonResources.SummarizedView_LinksChecker, typeof(LinksCheckerSummarizedPane)).SetTag(AnalysisBase.SummarizedView.LinksChecker)
										.SetSummaryCount(s => s.LinksCheckerCount, _engine);
									general.Add(CommonResources.SummarizedView_Domains, typeof(DomainsSummarizedPane)).SetTag(AnalysisBase.SummarizedView.Domains)
										.SetSummaryCount(s => s.DomainsInfoCount, _engine);
									general.Add(CommonResources.SummarizedView_SkippedUrls, typeof(SkippedUrlsSummarizedPane)).SetTag(AnalysisBase.SummarizedView.SkippedUrls)
										.SetSummaryCount(s => s.SkippedUrls.Count, _engine);
									general.Add(CommonResources.SummarizedView_Warnings, typeof(WarningsSummarizedPane)).SetTag(AnalysisBase.SummarizedView.Warnings)
										.SetSummaryCount(s => s.WarningsCount, _engine);
								}
							);

						// The Seo group has three leaves. Each selector is a lambda over the
						// summary object that SetSummaryCount works with, so a renamed summary
						// property must be renamed in that lambda too.
						var seos = root.AddGroup(CommonResources.SitePage_Seo);
						seos.SetSummaryCount(s => s.SeoGroupCount, _engine).AddChildren(
							seo =>
							{
								seo.Add(CommonResources.SummarizedView_DuplicateContent, typeof(DuplicateContentSummarizedPane)).SetTag(AnalysisBase.SummarizedView.DuplicateContent)
									.SetSummaryCount(s => s.DuplicateContentCount, _engine);
								seo.Add(CommonResources.SummarizedView_Keywords, typeof(KeywordsSummarizedPane)).SetTag(AnalysisBase.SummarizedView.Keywords)
									.SetSummaryCount(s => s.KeywordsCount, _engine);
								seo.Add(CommonResources.SummarizedView_SeoTips, typeof(SeoTipsSummarizedPane)).SetTag(AnalysisBase.SummarizedView.SeoTips)
									.SetSummaryCount(s => s.SeoTipsCount, _engine);
							}
						);

						// The Content group has seven leaves, the second-largest group. Leaves are
						// added in call order, so moving a line changes where that view appears in
						// the group.
						var contents = root.AddGroup(CommonResources.SitePage_Content);
						contents.SetSummaryCount(s => s.ContentGroupCount, _engine).AddChildren(
							content =>
							{
								content.Add(CommonResources.SummarizedView_DataExtraction, typeof(DataExtractionSummarizedPane)).SetTag(AnalysisBase.SummarizedView.DataExtraction)
									.SetSummaryCount(s => s.DataExtractionCount, _engine);
								content.Add(CommonResources.SummarizedView_Doctypes, typeof(DoctypesSummarizedPane)).SetTag(AnalysisBase.SummarizedView.Doctypes)
									.SetSummaryCount(s => s.DoctypesCount, _engine);
								content.Add(CommonResources.SummarizedView_Emails, typeof(EmailsSummarizedPane)).SetTag(AnalysisBase.SummarizedView.Emails)
									.SetSummaryCount(s => s.EmailsCount, _engine);
								content.Add(CommonResources.SummarizedView_Headings, typeof(HeadingsSummarizedPane)).SetTag(AnalysisBase.SummarizedView.Headings)
									.SetSummaryCount(s => s.HeadingsCount, _engine);
								content.Add(CommonResources.SummarizedView_Images, typeof(ImagesSummarizedPane)).SetTag(AnalysisBase.SummarizedView.Images)
									.SetSummaryCount(s => s.ImagesCount, _engine);
								content.Add(CommonResources.SummarizedView_Links, typeof(LinksSummarizedPane)).SetTag(AnalysisBase.SummarizedView.Links)
									.SetSummaryCount(s => s.LinksCount, _engine);
								content.Add(CommonResources.SummarizedView_Spellcheck, typeof(SpellcheckSummarizedPane)).SetTag(AnalysisBase.SummarizedView.Spellcheck)
									.SetSummaryCount(s => s.SpellcheckCount, _engine);
							}
						);

						// The Http group has five leaves, each covering one response-level view:
						// certificates, content types, cookies, headers and status codes.
						var httpGroups = root.AddGroup(CommonResources.SitePage_Http);
						httpGroups.SetSummaryCount(s => s.HttpGroupCount, _engine).AddChildren(
							http =>
							{
								http.Add(CommonResources.SummarizedView_Certificates, typeof(CertificatesSummarizedPane)).SetTag(AnalysisBase.SummarizedView.Certificates)
									.SetSummaryCount(s => s.CertificatesCount, _engine);
								http.Add(CommonResources.SummarizedView_ContentTypes, typeof(ContentTypesSummarizedPane)).SetTag(AnalysisBase.SummarizedView.ContentTypes)
									.SetSummaryCount(s => s.ContentTypesCount, _engine);
								http.Add(CommonResources.SummarizedView_Cookies, typeof(CookiesSummarizedPane)).SetTag(AnalysisBase.SummarizedView.Cookies)
									.SetSummaryCount(s => s.CookiesCount, _engine);
								http.Add(CommonResources.SummarizedView_Headers, typeof(HeadersSummarizedPane)).SetTag(AnalysisBase.SummarizedView.Headers)
									.SetSummaryCount(s => s.HeadersCount, _engine);
								http.Add(CommonResources.SummarizedView_StatusCodes, typeof(StatusCodesSummarizedPane)).SetTag(AnalysisBase.SummarizedView.StatusCodes)
									.SetSummaryCount(s => s.StatusCodesCount, _engine);
							}
						);
						
						// The Load group has two leaves. ContentSize and ContentSizeByPage are
						// separate views with separate tags and count properties; neither is
						// derived from the other here.
						var loadGroups = root.AddGroup(CommonResources.SitePage_Load);
						loadGroups.SetSummaryCount(s => s.LoadGroupCount, _engine).AddChildren(
							load =>
							{
								load.Add(CommonResources.SummarizedView_ContentSize, typeof(ContentSizeSummarizedPane)).SetTag(AnalysisBase.SummarizedView.ContentSize)
									.SetSummaryCount(s => s.ContentSizeCount, _engine);
								load.Add(CommonResources.SummarizedView_ContentSizeByPage, typeof(ContentSizeByPageSummarizedPane)).SetTag(AnalysisBase.SummarizedView.ContentSizeByPage)
									.SetSummaryCount(s => s.ContentSizeByPageCount, _engine);
							}
						);
						
						// The Html group is the largest, with eight leaves.
						var htmlGroups = root.AddGroup(CommonResources.SitePage_Html);
						htmlGroups.SetSummaryCount(s => s.HtmlGroupCount, _engine).AddChildren(
							html =>
							{
								html.Add(CommonResources.SummarizedView_DataUrls, typeof(DataUrlsSummarizedPane)).SetTag(AnalysisBase.SummarizedView.DataUrls)
									.SetSummaryCount(s => s.DataUrlsCount, _engine);
								html.Add(CommonResources.SummarizedView_Dtd, typeof(DtdSummarizedPane)).SetTag(AnalysisBase.SummarizedView.Dtd)
									.SetSummaryCount(s => s.DtdCount, _engine);
								html.Add(CommonResources.SummarizedView_EmbeddedContent, typeof(EmbeddedContentSummarizedPane)).SetTag(AnalysisBase.SummarizedView.EmbeddedContent)
									.SetSummaryCount(s => s.EmbeddedContentCount, _engine);
								html.Add(CommonResources.SummarizedView_Forms, typeof(FormsSummarizedPane)).SetTag(AnalysisBase.SummarizedView.Forms)
									.SetSummaryCount(s => s.FormsCount, _engine);
								// The MetaTags tag opens MetaSummarizedPane. Pane types and tags
								// are linked only by the pairs written in these calls, so renaming
								// one does not change the other.
								html.Add(CommonResources.SummarizedView_MetaTags, typeof(MetaSummarizedPane)).SetTag(AnalysisBase.SummarizedView.MetaTags)
									.SetSummaryCount(s => s.MetaTagsCount, _engine);
								html.Add(CommonResources.SummarizedView_ResourceLinks, typeof(ResourceLinksSummarizedPane)).SetTag(AnalysisBase.SummarizedView.ResourceLinks)
									.SetSummaryCount(s => s.ResourceLinksCount, _engine);
								html.Add(CommonResources.SummarizedView_Scripts, typeof(ScriptsSummarizedPane)).SetTag(AnalysisBase.SummarizedView.Scripts)
									.SetSummaryCount(s => s.ScriptsCount, _engine);
								html.Add(CommonResources.SummarizedView_Styles, typeof(StylesSummarizedPane)).SetTag(AnalysisBase.SummarizedView.Styles)
									.SetSummaryCount(s => s.StylesCount, _engine);
							}
						);
					}
				);

			// The help link is set on the builder itself, after the whole tree is built, not on
			// any single node.
			this.SetHelpUrl(PermalinkUrl.KnowledgeBase_ManagingResults);
		}
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Syndication;

using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Projects;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.Options;
using Prirodor.Logic.Implementations.Parsing;

using Common;

namespace Prirodor.Logic.Implementations.Analysis {
	public partial class DetailedViewManager : IDetailedViewManager {
		private readonly DetailedView[] _items;
		private readonly List<DetailedView> _openViews;
		private DetailedView[] _latestItems;
		private bool _dirty;
		private QuickAccessSortingMethod _quickAccessSortingMethod;



		public DetailedViewManager(IOptionsManager optionsManager) {
			// The views are ordered by their enum names, which fixes the Default order.
			// GetFilterable and the Count tie-break use display names instead.
			_items = EnumHelper.GetAllValues<DetailedView>().OrderBy(i => i.ToString()).ToArray();
			_openViews = new List<DetailedView>();

			if (optionsManager == null) {
				throw new ArgumentNullException(nameof(optionsManager));
			}

			// The trailing true appears to run the handler straight away, so the sorting method is
			// set before the first query. Later changes to the setting take effect on the next
			// call.
			optionsManager.RegisterSettingChanged(ApplicationOptions.QuickAccessSortingMethodSettingKey, key =>
			{
				_quickAccessSortingMethod = optionsManager.GetEnum<QuickAccessSortingMethod>(key);
			}, true);
		}

		/// <summary>
		/// Every open is appended, duplicates included. Duplicates are only removed when GetLatest
		/// rebuilds its cached list.
		/// </summary>
		public void AddOpen(DetailedView view) {
			_openViews.Add(view);
			_dirty = true;
		}

		public DetailedViewInfo[] GetItemsSource(ProjectSettings settings, SitePage page) {
			if (page == null) {
				throw new ArgumentNullException(nameof(page));
			}

			switch (_quickAccessSortingMethod) {

				case QuickAccessSortingMethod.Default:

					return GetItemsSourceDefaultInternal(_items, settings, page);

				case QuickAccessSortingMethod.Count:

					return
						GetItemsSourceCountInternal(settings, page);
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Only views marked with FilterableAttribute are included, sorted by display name.
		/// </summary>
		public DetailedView[] GetFilterable() {
			var items = new List<DetailedView>();

			foreach (var view in EnumHelper.GetAllValues<DetailedView>()) {
				var attribute = EnumHelper.GetAttribute<FilterableAttribute>(view);

				if (attribute != null) {
					items.Add(view);
				}
			}
		

			return items.OrderBy(i => i.GetDisplayName()).ToArray();
		}

		/// <summary>
		/// Returns null for views that have no countable entries. An enum value not listed here
		/// throws, so every new DetailedView member needs a case.
		/// </summary>
		public int? GetCount(DetailedView view, SitePage page) {
			switch (view) {

				case DetailedView.ErrorsTable:
					return page.Errors.Count;

				case DetailedView.HttpResponseHeadersTable:
					return page.Http.Headers.Length;

				case DetailedView.HttpResponseCookiesTable:
					return page.Http.Cookies.Length;

				case DetailedView.HttpResponseSslTlsCertificate:
					// Single-object views report 1 or 0 depending on whether the object is
					// present.
					return page.Http.Certificate != null ? 1 : 0;

				case DetailedView.HtmlMinification:
					return page.Load.Minification != null ? 1 : 0;

				case DetailedView.HtmlInformation:
					return page.Html.MetaTags.Length;

				case DetailedView.HtmlStructure:
					return page.Content.Headings.Length;

				case DetailedView.HtmlForms:
					return page.Html.Forms.Length;

				case DetailedView.ContentDataExtraction:
					return page.Content.DataExtraction.Length;

				case DetailedView.ContentLinkResults:
					return page.Content.Links.Length;

				case DetailedView.ContentSpellcheckResults:
					return page.Content.Spellcheck.Length;

				case DetailedView.ContentEmailResults:
					return page.Content.Emails.Length;

				case DetailedView.SeoTips:
					return page.Seo.SeoTips.Length;

				case DetailedView.SeoKeywords:
					return page.Seo.Keywords.Length;

				case DetailedView.ContentImageResults:
					return page.Content.Images.Length;

				case DetailedView.DependenciesScriptsList:
					return page.Html.Scripts.Length;

				case DetailedView.DependenciesStyleSheetsList:
					return page.Html.Styles.Length;

				case DetailedView.DependenciesOtherList:
					return page.Html.ResourceLinks.Length;

				case DetailedView.DependenciesEmbeddedContentList:
					return page.Html.EmbeddedContent.Length;

				case DetailedView.ResultsTable:
					return page.PluginResults.Length;

				case DetailedView.WarningsTable:
					return page.Warnings.Count;

				case DetailedView.LinksChecker:
					return page.LinksChecker.Length;

				case DetailedView.InternalBacklinksTable:
					return page.InternalBacklinks.Count;

				case DetailedView.HtmlDtd:
					return page.Html.Dtd.Length;

				case DetailedView.SitemapXmlInformation:
					// These parser views count zero when the page was handled by a different
					// parser or produced no document.
					return (page.Parser as SitemapParser)?.Sitemap?.Items.Length ?? 0;

				case DetailedView.SitemapIndexXmlInformation:
					return (page.Parser as SitemapIndexParser)?.SitemapIndex?.Items.Length ?? 0;

				case DetailedView.RssFeedInformation:
					return (page.Parser as RssParser)?.Feed?.Items.Count() ?? 0;

				case DetailedView.ProjectsOverview:
				case DetailedView.ProjectsPageOverview:
				case DetailedView.ProjectsPageSeo:
				case DetailedView.ProjectsPageSeit:
				case DetailedView.ErrorLogTable:
				case DetailedView.Command:
				case DetailedView.SuggestionsSeo:
				case DetailedView.SuggestionsSeit:
				case DetailedView.SuggestionsContentImprovement:
				case DetailedView.SuggestionsHttp:
				case DetailedView.SuggestionsLoad:
				case DetailedView.SuggestionsHtml:
					return null;

				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Returns up to five distinct views, most recently opened first, and keeps that list
		/// cached until AddOpen marks it stale. With no view ever opened it returns an empty array.
		/// </summary>
		public DetailedViewInfo[] GetLatest(ProjectSettings settings, SitePage page) {
			if (_openViews.Count == 0) {
				return new DetailedViewInfo[0];
			}

			if (_dirty) {
				var items = new List<DetailedView>();

				// Walking backwards means a view opened several times is kept at its latest
				// position. For the opens A, B, A, C the result is C, A, B.
				for (var i = (_openViews.Count - 1); i >= 0; i--) {
					var item = _openViews[i];

					if (!items.Contains(item)) {
						items.Add(item);
					}

					// The loop stops once five distinct views are collected, so older opens are
					// never read.
					if (items.Count >= 5) {
						break;
					}
				}

				_latestItems = items.ToArray();
				_dirty = false;
			}

			return GetItemsSourceDefaultInternal(_latestItems, settings, page);
		}


		/// <summary>
		/// Sorts by entry count, highest first. Views whose count is null sort after every numbered
		/// view, because null orders lowest. Ties are ordered by display name.
		/// </summary>
		private DetailedViewInfo[] GetItemsSourceCountInternal(ProjectSettings settings, SitePage page) {
			return GetItemsSourceDefaultInternal(_items, settings, page).OrderByDescending(i => i.Count).ThenBy(i => i.DetailedView.GetDisplayName()).ToArray();
		}

		/// <summary>
		/// Keeps the order of the given array and drops views that IsVisible rejects.
		/// </summary>
		private DetailedViewInfo[] GetItemsSourceDefaultInternal(DetailedView[] items, ProjectSettings settings, SitePage page) {
			var infoList = new List<DetailedViewInfo>();

			// Iterate over all items.

			foreach (var view in items) {

				// Determine if the current item is relevant to
				// the user by executing its condition.

				var relevant = IsVisible(settings, page, view);

				// Create the definition for the current item including
				// various meta information.

				var info = new DetailedViewInfo(view, GetCount(view, page));

				// If the user is allowed to see it, add it to the list of items.

				if (relevant) {
					infoList.Add(info);
				}
			}

			return infoList.ToArray();
		}
	}
}

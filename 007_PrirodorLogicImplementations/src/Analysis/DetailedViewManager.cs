/*
 * Builds the list of detailed views to offer for one crawled page, pairing each view with an item
 * count where one applies. The full set of views is read once from the enum and sorted by member
 * name. A settings callback keeps the current quick-access sort mode, and GetItemsSource uses it
 * to choose name order or descending count. Both paths go through GetItemsSourceDefaultInternal,
 * which filters with IsVisible and counts with GetCount. Views reported through AddOpen feed
 * GetLatest, which rebuilds a cached list of at most five distinct recent views only after new
 * additions.
 */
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
		/// <summary>
		/// Every DetailedView value, ordered by enum member name (ToString) rather than display
		/// name; this is the order the alphabetical mode returns.
		/// </summary>
		private readonly DetailedView[] _items;
		/// <summary>
		/// Every view passed to AddOpen, oldest first, repeats included.
		/// </summary>
		private readonly List<DetailedView> _openViews;
		/// <summary>
		/// Cached result of the last GetLatest rebuild; null until the first rebuild and current
		/// only while _dirty is false.
		/// </summary>
		private DetailedView[] _latestItems;
		/// <summary>
		/// Set by AddOpen so that the next GetLatest call rebuilds _latestItems instead of reusing
		/// it.
		/// </summary>
		private bool _dirty;
		/// <summary>
		/// Written only by the options callback, so it holds the enum's default value until that
		/// callback runs.
		/// </summary>
		private QuickAccessSortingMethod _quickAccessSortingMethod;



		public DetailedViewManager(IOptionsManager optionsManager) {
			_items = EnumHelper.GetAllValues<DetailedView>().OrderBy(i => i.ToString()).ToArray();
			_openViews = new List<DetailedView>();

			if (optionsManager == null) {
				throw new ArgumentNullException(nameof(optionsManager));
			}

			// The callback reads the setting again by its key on each change, so later
			// GetItemsSource calls follow the new sort mode.
			optionsManager.RegisterSettingChanged(ApplicationOptions.QuickAccessSortingMethodSettingKey, key =>
			{
				_quickAccessSortingMethod = optionsManager.GetEnum<QuickAccessSortingMethod>(key);
			}, true);
		}

		public void AddOpen(DetailedView view) {
			_openViews.Add(view);
			_dirty = true;
		}

		public DetailedViewInfo[] GetItemsSource(ProjectSettings settings, SitePage page) {
			if (page == null) {
				throw new ArgumentNullException(nameof(page));
			}

			// Any sort value other than the two handled ones throws rather than falling back to an
			// order.
			switch (_quickAccessSortingMethod) {

				case QuickAccessSortingMethod.Alphabetically:

					return GetItemsSourceDefaultInternal(_items, settings, page);

				case QuickAccessSortingMethod.ByItemsCount:

					return
						GetItemsSourceCountInternal(settings, page);
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Recomputed on every call: only views marked with FilterableAttribute are kept, sorted by
		/// display name, unlike the member-name order of _items.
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
		/// Returns null for views that have nothing to count, which differs from 0 (countable but
		/// empty); page must not be null, as no case checks it.
		/// </summary>
		public int? GetCount(DetailedView view, SitePage page) {
			switch (view) {

				case DetailedView.Errors:
					return page.Errors.Count;

				case DetailedView.Headers:
					return page.Http.Headers.Length;

				case DetailedView.Cookies:
					return page.Http.Cookies.Length;

				case DetailedView.Certificate:
					// Single-object views count as 1 when the data is present and 0 when it is
					// absent.
					return page.Http.Certificate != null ? 1 : 0;

				case DetailedView.Minification:
					return page.Load.Minification != null ? 1 : 0;

				case DetailedView.MetaTags:
					return page.Html.MetaTags.Length;

				case DetailedView.Headings:
					return page.Content.Headings.Length;

				case DetailedView.Forms:
					return page.Html.Forms.Length;

				case DetailedView.DataExtraction:
					return page.Content.DataExtraction.Length;

				case DetailedView.Links:
					return page.Content.Links.Length;

				case DetailedView.Spellcheck:
					return page.Content.Spellcheck.Length;

				case DetailedView.Emails:
					return page.Content.Emails.Length;

				case DetailedView.SeoTips:
					return page.Seo.SeoTips.Length;

				case DetailedView.Keywords:
					return page.Seo.Keywords.Length;

				case DetailedView.Images:
					return page.Content.Images.Length;

				case DetailedView.Scripts:
					return page.Html.Scripts.Length;

				case DetailedView.Styles:
					return page.Html.Styles.Length;

				case DetailedView.ResourceLinks:
					return page.Html.ResourceLinks.Length;

				case DetailedView.EmbeddedContent:
					return page.Html.EmbeddedContent.Length;

				case DetailedView.Plugins:
					return page.PluginResults.Length;

				case DetailedView.Warnings:
					return page.Warnings.Count;

				case DetailedView.LinksChecker:
					return page.LinksChecker.Length;

				case DetailedView.InternalBacklinks:
					return page.InternalBacklinks.Count;

				case DetailedView.Dtd:
					return page.Html.Dtd.Length;

				case DetailedView.Sitemap:
					// Parser-based counts fall back to 0 when the page was not read by that parser
					// or it produced no result, so an HTML page gives 0 for Sitemap instead of
					// throwing.
					return (page.Parser as SitemapParser)?.Sitemap?.Items.Length ?? 0;

				case DetailedView.SitemapIndex:
					return (page.Parser as SitemapIndexParser)?.SitemapIndex?.Items.Length ?? 0;

				case DetailedView.Rss:
					// The feed's items are an enumerable, so Count() walks them on each call.
					return (page.Parser as RssParser)?.Feed?.Items.Count() ?? 0;

				case DetailedView.Overview:
				case DetailedView.UrlInfo:
				case DetailedView.Checksum:
				case DetailedView.ContentSize:
				case DetailedView.LoadingTime:
				case DetailedView.Doctype:
				case DetailedView.LinkOccurrences:
				case DetailedView.SourceCode:
				case DetailedView.Browser:
				case DetailedView.Dom:
				case DetailedView.Hex:
				case DetailedView.PlainText:
					return null;

				default:
					// A new DetailedView member must be added to this switch, or this method and
					// every items list built from it will throw.
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// A view is offered when the project settings collect its data and the page is of a kind
		/// that has it: the sitemap, index and feed views only for pages read by their parser, the
		/// HTML views only for HTML pages.
		/// </summary>
		public bool IsVisible(ProjectSettings settings, SitePage page, DetailedView view) {
			// A new DetailedView member also needs a case here; the always-shown views return
			// before settings is read.
			switch (view) {

				case DetailedView.Overview:
				case DetailedView.Errors:
				case DetailedView.UrlInfo:
				case DetailedView.SourceCode:
				case DetailedView.Hex:
				case DetailedView.PlainText:
					return true;

				case DetailedView.Sitemap:
					return page.Parser is SitemapParser;

				case DetailedView.SitemapIndex:
					return page.Parser is SitemapIndexParser;

				case DetailedView.Rss:
					return page.Parser is RssParser;

				case DetailedView.Certificate:
					return settings.IncludeCertificates;

				case DetailedView.Cookies:
					return settings.IncludeCookies;

				case DetailedView.Headers:
					return settings.IncludeHeaders;

				case DetailedView.Checksum:
					return settings.IncludeChecksum;

				case DetailedView.ContentSize:
					return settings.IncludeContentSize;

				case DetailedView.InternalBacklinks:
					return settings.IncludeInternalBacklinks;

				case DetailedView.LoadingTime:
					return settings.IncludeLoadingTime;

				case DetailedView.Minification:
					return settings.IncludeMinification;

				case DetailedView.Keywords:
					return settings.IncludeKeywords;

				case DetailedView.SeoTips:
					return settings.IncludeSeoTips;

				case DetailedView.DataExtraction:
					// One view covers all three extraction modes, so it is shown when any of them
					// is on.
					return settings.IncludeRegexDataExtraction || settings.IncludeTagDataExtraction || settings.IncludeXPathDataExtraction;

				case DetailedView.Emails:
					return settings.IncludeEmails;

				case DetailedView.Links:
					return settings.IncludeLinks;

				case DetailedView.Spellcheck:
					return settings.IncludeSpellcheck;

				case DetailedView.Plugins:
					return settings.IncludePlugins;

				case DetailedView.Warnings:
					return settings.IncludeWarnings;

				case DetailedView.LinksChecker:
				// LinkOccurrences has no flag of its own and follows the links checker setting.
				case DetailedView.LinkOccurrences:
					return settings.IncludeLinksChecker;

				case DetailedView.Doctype:
					// HTML-only views need both their setting and an HTML page.
					return settings.IncludeDoctypes && page.IsHtml;

				case DetailedView.Headings:
					return settings.IncludeHeadings && page.IsHtml;

				case DetailedView.Images:
					return settings.IncludeImages && page.IsHtml;

				case DetailedView.Dtd:
					return settings.IncludeDtd && page.IsHtml;

				case DetailedView.EmbeddedContent:
					return settings.IncludeEmbeddedContent && page.IsHtml;

				case DetailedView.Forms:
					return settings.IncludeForms && page.IsHtml;

				case DetailedView.MetaTags:
					return settings.IncludeMetaTags && page.IsHtml;

				case DetailedView.ResourceLinks:
					return settings.IncludeResourceLinks && page.IsHtml;

				case DetailedView.Scripts:
					return settings.IncludeScripts && page.IsHtml;

				case DetailedView.Styles:
					return settings.IncludeStyles && page.IsHtml;

				case DetailedView.Browser:
				case DetailedView.Dom:
					return page.IsHtml;

				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		public DetailedViewInfo[] GetLatest(ProjectSettings settings, SitePage page) {
			// With nothing opened yet, an empty array is returned before the cache is consulted.
			if (_openViews.Count == 0) {
				return new DetailedViewInfo[0];
			}

			if (_dirty) {
				var items = new List<DetailedView>();

				// Walks from the newest entry back, skipping repeats and stopping at five; for
				// example, opens A, B, A, C give C, A, B.
				for (var i = (_openViews.Count - 1); i >= 0; i--) {
					var item = _openViews[i];

					if (!items.Contains(item)) {
						items.Add(item);
					}

					if (items.Count >= 5) {
						break;
					}
				}

				_latestItems = items.ToArray();
				_dirty = false;
			}

			// The cached recent views still go through IsVisible for this page, so fewer than five
			// may come back, in most-recent-first order.
			return GetItemsSourceDefaultInternal(_latestItems, settings, page);
		}


		private DetailedViewInfo[] GetItemsSourceCountInternal(ProjectSettings settings, SitePage page) {
			// Sorts the visible views by count, largest first, breaking ties by display name; for
			// example, Links with 40 precedes Images with 12.
			return GetItemsSourceDefaultInternal(_items, settings, page).OrderByDescending(i => i.Count).ThenBy(i => i.DetailedView.GetDisplayName()).ToArray();
		}

		private DetailedViewInfo[] GetItemsSourceDefaultInternal(DetailedView[] items, ProjectSettings settings, SitePage page) {
			// GetCount runs for every view before the visibility check, hidden views included, so
			// each count case must not throw for pages that lack that view's data.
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

			// The result keeps the order of the input array, which is what gives the alphabetical
			// and recent lists their order.
			return infoList.ToArray();
		}
	}
}

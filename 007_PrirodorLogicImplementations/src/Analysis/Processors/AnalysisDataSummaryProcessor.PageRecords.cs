/*
 * Folds one analysed page's records into the running site summary held in _summary, with one Add
 * method per kind of record, each switched off by its own setting. Most methods follow the same
 * find-or-create step: look up an existing site-level entry with SingleOrDefault and Matches,
 * append a new one built from the page record when none matches, then add the page's URL to it.
 * Links, forms, scripts and embedded content that turn out to be data URLs are routed to
 * AddDataUrl instead of their own collection. DeleteExcludedDuplicateContent is a pass over the
 * duplicate content gathered so far, and StopwatchElapsed is an event handler that announces
 * stopwatch progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Prirodor.API.Http;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Content;
using Prirodor.Libraries.Html;
using Prirodor.Libraries.Http;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Interfaces.Processors;
using Prirodor.Libraries.Load;
using Prirodor.Libraries.SEO;

namespace Prirodor.Logic.Implementations.Analysis.Processors
{
	public partial class AnalysisDataSummaryProcessor : IAnalysisDataSummaryProcessor
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddMetaTags(SitePage sitePage)
		{
			if (!_summary.Settings.IncludeMetaTags) return;
			foreach (var metaTag in sitePage.Html.MetaTags)
			{
				// SingleOrDefault throws when more than one entry matches, so this find-or-create
				// step is what keeps each collection at one entry per distinct tag. The lookup
				// scans the whole collection for every tag, so cost grows with collection size.
				var siteMetaTag = _summary.MetaTagsCollection.SingleOrDefault(item => item.Matches(metaTag));
				if (siteMetaTag == null)
				{
					siteMetaTag = new SiteMetaTag(metaTag);
					_summary.MetaTagsCollection.Add(siteMetaTag);
				}
				// The page URL is added whether the entry was just found or just created.
				siteMetaTag.Add(sitePage.Url);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddResourceLinks(SitePage sitePage)
		{
			if (!_summary.Settings.IncludeResourceLinks) return;
			foreach (var link in sitePage.Html.ResourceLinks)
			{
				// Resource links with no parsed Link are skipped and recorded nowhere.
				if (link.Link == null) continue;
				// Data URLs are counted only in the shared data URL collection, never as resource
				// links.
				if (link.Link.IsDataUrl)
				{
					AddDataUrl(sitePage, link.Link.DataUrl);
					continue;
				}
				var siteResourceLink = _summary.ResourceLinksCollection.SingleOrDefault(item => item.Matches(link));
				if (siteResourceLink == null)
				{
					siteResourceLink = new SiteResourceLink(link);
					_summary.ResourceLinksCollection.Add(siteResourceLink);
				}
				siteResourceLink.Add(sitePage.Url);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddHeaders(SitePage sitePage)
		{
			if (!_summary.Settings.IncludeHeaders) return;
			foreach (var item in sitePage.Http.Headers)
			{
				var siteHeader = _summary.HeadersCollection.SingleOrDefault(x => x.Matches(item));
				if (siteHeader == null)
				{
					siteHeader = new SiteHeader(item);
					_summary.HeadersCollection.Add(siteHeader);
				}
				// Headers are grouped by Matches, but every value seen is also kept on the entry,
				// next to the page URLs.
				siteHeader.AddValue(item.Value);
				siteHeader.Add(sitePage.Url);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddCookies(SitePage sitePage)
		{
			if (!_summary.Settings.IncludeCookies) return;
			foreach (var item in sitePage.Http.Cookies)
			{
				var siteCookie = _summary.CookiesCollection.SingleOrDefault(x => x.Matches(item));
				if (siteCookie == null)
				{
					siteCookie = new SiteCookie(item);
					_summary.CookiesCollection.Add(siteCookie);
				}
				siteCookie.Add(sitePage.Url);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddForms(SitePage sitePage)
		{
			if (!_summary.Settings.IncludeForms) return;
			foreach (var item in sitePage.Html.Forms)
			{
				// Forms without a Link are skipped entirely.
				if (item.Link == null) continue;
				if (item.Link.IsDataUrl)
				{
					AddDataUrl(sitePage, item.Link.DataUrl);
					continue;
				}
				var siteForm = _summary.FormsCollection.SingleOrDefault(x => x.Matches(item));
				if (siteForm == null)
				{
					siteForm = new SiteForm(item);
					_summary.FormsCollection.Add(siteForm);
				}
				siteForm.Add(sitePage.Url);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddScripts(SitePage sitePage)
		{
			if (!_summary.Settings.IncludeScripts) return;
			foreach (var script in sitePage.Html.Scripts)
			{
				if (script.Link == null) continue;
				if (script.Link.IsDataUrl)
				{
					AddDataUrl(sitePage, script.Link.DataUrl);
					continue;
				}
				var siteScript = _summary.ScriptsCollection.SingleOrDefault(item => item.Matches(script));
				if (siteScript == null)
				{
					siteScript = new SiteScript(script);
					_summary.ScriptsCollection.Add(siteScript);
				}
				siteScript.Add(sitePage.Url);
			}
		}

		/// <summary>
		/// Shared sink for data URLs from resource links, forms, scripts and embedded content. It
		/// has no setting check of its own, so data URLs are collected whenever the calling
		/// method's setting is on.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddDataUrl(SitePage sitePage, DataUrl dataUrl)
		{
			var siteDataUrl = _summary.DataUrlsCollection.SingleOrDefault(item => item.Matches(dataUrl));
			if (siteDataUrl == null)
			{
				siteDataUrl = new SiteDataUrl(dataUrl);
				_summary.DataUrlsCollection.Add(siteDataUrl);
			}
			siteDataUrl.Add(sitePage.Url);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddDuplicateContent(SitePage sitePage)
		{
			if (!_summary.Settings.IncludeDuplicateContent) return;
			// The overload below drops content whose area is not selected in the settings.
			foreach (var item in sitePage.Seo.Content)
				AddDuplicateContent(item, sitePage.Url);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DeleteExcludedDuplicateContent()
		{
			if (!_summary.Settings.IncludeDuplicateContent) return;
			// Keeps only entries whose Count is above 1, most frequent first; counts 3, 1 and 2
			// leave the entries with 3 and 2. An entry removed here is recreated from zero if its
			// content is added again afterwards.
			var duplicateContentCollection = _summary.DuplicateContentCollection.Where(x => x.Count > 1).OrderByDescending(x => x.Count).ToArray();
			// ToArray above materialises the filtered entries before Clear; a lazy query would
			// read the emptied collection and restore nothing.
			_summary.DuplicateContentCollection.Clear();
			if (duplicateContentCollection.Length > 0)
				_summary.DuplicateContentCollection.AddRange(duplicateContentCollection);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsNotDuplicateContentArea(PageAreaContent content)
		{
			// Returns true when the area is not listed in DuplicateContentAreas.
			return !_summary.Settings.DuplicateContentAreas.Contains(content.Area);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddDuplicateContent(PageAreaContent content, string sitePageUrl)
		{
			// Only content from the areas listed in the settings is collected.
			if (IsNotDuplicateContentArea(content)) return;
			var siteDuplicateContent = _summary.DuplicateContentCollection.SingleOrDefault(x => x.Matches(content));
			if (siteDuplicateContent == null)
			{
				siteDuplicateContent = new SiteDuplicateContent(content);
				_summary.DuplicateContentCollection.Add(siteDuplicateContent);
			}
			siteDuplicateContent.Add(sitePageUrl);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddSeoTips(SitePage sitePage)
		{
			if (!_summary.Settings.IncludeSeoTips) return;
			// Tips are appended as they are, with no grouping, so the same tip from two pages
			// appears twice.
			if (sitePage.Seo.SeoTips.Length > 0)
				_summary.SeoTipsCollection.AddRange(sitePage.Seo.SeoTips);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddSpellcheck(SitePage sitePage)
		{
			if (!_summary.Settings.IncludeSpellcheck) return;
			foreach (PageSpellcheck spellcheck in sitePage.Content.Spellcheck)
			{
				// Spellcheck results are grouped by Text compared with ==.
				SiteSpellcheck siteSpellcheck = _summary.SpellcheckCollection.SingleOrDefault(x => x.Text == spellcheck.Text);
				if (siteSpellcheck == null)
				{
					siteSpellcheck = new SiteSpellcheck(spellcheck.Text);
					_summary.SpellcheckCollection.Add(siteSpellcheck);
				}
				// The page's whole spellcheck record is kept on the entry, not just the URL.
				siteSpellcheck.Add(spellcheck);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddStyles(SitePage sitePage)
		{
			if (!_summary.Settings.IncludeStyles) return;
			// Styles are not grouped across pages: each page with styles gets its own SiteStyle
			// row.
			if (sitePage.Html.Styles.Length > 0)
			{
				var siteStyle = new SiteStyle();
				siteStyle.PageId = sitePage.Id;
				siteStyle.Url = sitePage.Url;
				siteStyle.Styles = AnalysisHelper.MergeStyles(sitePage, sitePage.Html.Styles, _htmlDocumentService);
				_summary.StylesCollection.Add(siteStyle);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddContentType(SitePage page)
		{
			if (!_summary.Settings.IncludeContentTypes) return;
			var siteContentType = _summary.ContentTypesCollection.SingleOrDefault(x => x.ContentType == page.ContentType);
			if (siteContentType == null)
			{
				siteContentType = new SiteContentType(page.ContentType);
				_summary.ContentTypesCollection.Add(siteContentType);
			}
			siteContentType.Add(page.Url);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddEmbeddedContent(SitePage sitePage)
		{
			if (!_summary.Settings.IncludeEmbeddedContent) return;
			foreach (var item in sitePage.Html.EmbeddedContent)
			{
				// Each link of an embedded item becomes its own entry, keyed by the item and link
				// pair; links here are not checked for null.
				foreach (var link in item.Links)
				{
					if (link.IsDataUrl)
					{
						AddDataUrl(sitePage, link.DataUrl);
						continue;
					}
					var siteEmbeddedContent = _summary.EmbeddedContentCollection.SingleOrDefault(x => x.Matches(item, link));
					if (siteEmbeddedContent == null)
					{
						siteEmbeddedContent = new SiteEmbeddedContent(item, link);
						_summary.EmbeddedContentCollection.Add(siteEmbeddedContent);
					}
					siteEmbeddedContent.Add(sitePage.Url);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddDataExtraction(SitePage sitePage)
		{
			// The method runs if any one of the three extraction settings is on; items are not
			// filtered by which kind produced them.
			if (!_summary.Settings.IncludeRegexDataExtraction && !_summary.Settings.IncludeTagDataExtraction && !_summary.Settings.IncludeXPathDataExtraction) return;
			foreach (var item in sitePage.Content.DataExtraction)
			{
				var siteDataExtraction = _summary.DataExtractionCollection.SingleOrDefault(x => x.Matches(item));
				if (siteDataExtraction == null)
				{
					siteDataExtraction = new SiteDataExtraction(item.Definition);
					_summary.DataExtractionCollection.Add(siteDataExtraction);
				}
				// The extraction item itself is stored in Results, rather than a page URL.
				siteDataExtraction.Results.Add(item);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddDoctypes(SitePage page)
		{
			if (!_summary.Settings.IncludeDoctypes) return;
			// Pages without a doctype add nothing.
			if (page.Content.Doctype == null) return;
			var siteDoctype = _summary.DoctypesCollection.SingleOrDefault(x => x.Matches(page.Content.Doctype));
			if (siteDoctype == null)
			{
				siteDoctype = new SiteDoctype(page.Content.Doctype);
				_summary.DoctypesCollection.Add(siteDoctype);
			}
			siteDoctype.Add(page.Url);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddDtd(SitePage sitePage)
		{
			if (!_summary.Settings.IncludeDtd) return;
			// DTD records are appended without any matching, so repeats across pages are kept.
			_summary.DtdCollection.AddRange(sitePage.Html.Dtd);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddCertificates(SitePage page)
		{
			if (!_summary.Settings.IncludeCertificates) return;
			if (page.Http.Certificate == null) return;
			var siteCertificate = _summary.CertificatesCollection.SingleOrDefault(x => x.Certificate == page.Http.Certificate);
			if (siteCertificate == null)
			{
				siteCertificate = new SiteCertificate(page.Http.Certificate);
				_summary.CertificatesCollection.Add(siteCertificate);
			}
			siteCertificate.Add(page.Url);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddContentSize(SitePage page)
		{
			// Pages analysed without content size carry none.
			if (!_summary.Settings.IncludeContentSize || page.Load.ContentSize == null) return;
			_summary.ContentSizeByPageCollection.Add(page.Load.ContentSize);
			// One site row per content type, measured again over the pages taken so far.
			var siteContentSize = _summary.ContentSizeCollection.SingleOrDefault(x => Equals(x.Tag, page.SupportedContentType));
			if (siteContentSize == null)
			{
				// Detail starts as null and is replaced straight below.
				siteContentSize = new SiteContentSize(Common.EnumHelper.GetDisplayName(page.SupportedContentType), page.SupportedContentType, null);
				_summary.ContentSizeCollection.Add(siteContentSize);
			}
			// Detail is rebuilt on every call from the sizes of all pages gathered so far,
			// whatever their type, with the page's type passed to the helper. After the third page
			// of a type, that row reflects every page seen up to that point.
			siteContentSize.Detail = AnalysisHelper.CreateContentSizeDetail(_summary.ContentSizeByPageCollection.Select(i => i.Page).ToArray(), page.SupportedContentType);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StopwatchElapsed(object sender, EventArgs e)
		{
			// The cast truncates to whole seconds, so 2.9 seconds reads as 2.
			int seconds = (int)_summary.Stopwatch.Elapsed.TotalSeconds;
			// The change notification is raised only when the whole-second value differs from the
			// last one reported; events at 2.1 and 2.6 seconds raise it once.
			if (_lastReportedSecond != seconds)
			{
				_summary.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName(item => item.Stopwatch));
				_lastReportedSecond = seconds;
			}
		}
	}
}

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
using Prirodor.Libraries.SEO;

namespace Prirodor.Logic.Implementations.Analysis.Processors
{
	public partial class AnalysisDataSummaryProcessor : IAnalysisDataSummaryProcessor
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddMetaTags(SitePage sitePage)
		{
			if (!HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.Settings.IncludeMetaTags) return;
			foreach (var metaTag in sitePage.Html.MetaTags)
			{
				// The lookup plus add-if-missing keeps at most one entry per name and value pair.
				// SingleOrDefault throws if two entries ever match, so entries must only be added
				// through this path. Each lookup is a linear scan, so cost grows with the number
				// of distinct tags.
				var siteMetaTag = HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.MetaTagsCollection.SingleOrDefault(item => item.Name == metaTag.Name && item.Value == metaTag.Value);
				if (siteMetaTag == null)
				{
					siteMetaTag = new SiteMetaTag(metaTag);
					HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.MetaTagsCollection.Add(siteMetaTag);
				}
				siteMetaTag.Add(sitePage.Url);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddResourceLinks(SitePage sitePage)
		{
			if (!HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.Settings.IncludeResourceLinks) return;
			foreach (var link in sitePage.Html.ResourceLinks)
			{
				// Links with no parsed target are skipped. They appear in neither this collection
				// nor the data URL collection.
				if (link.Link == null) continue;
				// Data URLs are not keyed by URL like other links. They are grouped separately by
				// their body in the data URL collection.
				if (link.Link.IsDataUrl)
				{
					AddDataUrl(sitePage, link.Link.DataUrl);
					continue;
				}
				var siteResourceLink = HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.ResourceLinksCollection.SingleOrDefault(item => item.Url == link.Link.Url && item.ResourceType == link.Type);
				if (siteResourceLink == null)
				{
					siteResourceLink = new SiteResourceLink(link);
					HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.ResourceLinksCollection.Add(siteResourceLink);
				}
				siteResourceLink.Add(sitePage.Url);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddHeaders(SitePage sitePage)
		{
			if (!HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.Settings.IncludeHeaders) return;
			foreach (var item in sitePage.Http.Headers)
			{
				// Headers are grouped by name only. Differing values under one name are collected
				// on the same entry through AddValue.
				var siteHeader = HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.HeadersCollection.SingleOrDefault(x => x.Name == item.Name);
				if (siteHeader == null)
				{
					siteHeader = new SiteHeader(item);
					HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.HeadersCollection.Add(siteHeader);
				}
				siteHeader.AddValue(item.Value);
				siteHeader.Add(sitePage.Url);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddCookies(SitePage sitePage)
		{
			if (!HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.Settings.IncludeCookies) return;
			foreach (var item in sitePage.Http.Cookies)
			{
				var siteCookie = HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.CookiesCollection.SingleOrDefault(x => x.Name == item.Name);
				if (siteCookie == null)
				{
					siteCookie = new SiteCookie(item);
					HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.CookiesCollection.Add(siteCookie);
				}
				siteCookie.Add(sitePage.Url);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddForms(SitePage sitePage)
		{
			if (!HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.Settings.IncludeForms) return;
			foreach (var item in sitePage.Html.Forms)
			{
				// Forms with no parsed target are skipped.
				if (item.Link == null) continue;
				if (item.Link.IsDataUrl)
				{
					AddDataUrl(sitePage, item.Link.DataUrl);
					continue;
				}
				// The key includes the page URL, so the same form action on two pages gives two
				// separate entries rather than one entry listing both pages.
				var siteForm = HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.FormsCollection.SingleOrDefault(x => x.SitePageUrl == sitePage.Url && x.Link.Url == item.Link.Url);
				if (siteForm == null)
				{
					siteForm = new SiteForm(item);
					HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.FormsCollection.Add(siteForm);
				}
				siteForm.Add(sitePage.Url);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddScripts(SitePage sitePage)
		{
			if (!HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.Settings.IncludeScripts) return;
			foreach (var script in sitePage.Html.Scripts)
			{
				// Scripts with no parsed target are skipped. Only scripts with a parsed target are
				// counted, grouped by URL.
				if (script.Link == null) continue;
				if (script.Link.IsDataUrl)
				{
					AddDataUrl(sitePage, script.Link.DataUrl);
					continue;
				}
				var siteScript = HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.ScriptsCollection.SingleOrDefault(item => item.Url == script.Link.Url);
				if (siteScript == null)
				{
					siteScript = new SiteScript(script);
					HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.ScriptsCollection.Add(siteScript);
				}
				siteScript.Add(sitePage.Url);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddDataUrl(SitePage sitePage, DataUrl dataUrl)
		{
			// Grouped by body, so the same inline payload used by a script, a form and a resource
			// link counts as one entry.
			var siteDataUrl = HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.DataUrlsCollection.SingleOrDefault(item => item.Value == dataUrl.Body);
			if (siteDataUrl == null)
			{
				siteDataUrl = new SiteDataUrl(dataUrl);
				HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.DataUrlsCollection.Add(siteDataUrl);
			}
			siteDataUrl.Add(sitePage.Url);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddDuplicateContent(SitePage sitePage)
		{
			if (!HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.Settings.IncludeDuplicateContent) return;
			foreach (var item in sitePage.Seo.Content)
				AddDuplicateContent(item, sitePage.Url);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DeleteExcludedDuplicateContent()
		{
			if (!HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.Settings.IncludeDuplicateContent) return;
			// ToArray is needed before Clear because Where is lazy and would otherwise read the
			// collection as it is being emptied. Only entries counted more than once survive, most
			// frequent first, so this must run after every page has been merged.
			var duplicateContentCollection = HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.DuplicateContentCollection.Where(x => x.Count > 1).OrderByDescending(x => x.Count).ToArray();
			HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.DuplicateContentCollection.Clear();
			if (duplicateContentCollection.Length > 0)
				HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.DuplicateContentCollection.AddRange(duplicateContentCollection);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsNotDuplicateContentArea(PageAreaContent content)
		{
			// True when the area is not among the configured duplicate content areas. Content from
			// those other areas is ignored.
			return !HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.Settings.DuplicateContentAreas.Contains(content.Area);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddDuplicateContent(PageAreaContent content, string sitePageUrl)
		{
			if (IsNotDuplicateContentArea(content)) return;
			// Grouped by DuplicateContentId. Its Count decides later whether the entry survives
			// the final pruning.
			var siteDuplicateContent = HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.DuplicateContentCollection.SingleOrDefault(x => x.DuplicateContentId == content.DuplicateContentId);
			if (siteDuplicateContent == null)
			{
				siteDuplicateContent = new SiteDuplicateContent(content);
				HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.DuplicateContentCollection.Add(siteDuplicateContent);
			}
			siteDuplicateContent.Add(sitePageUrl);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddSeoTips(SitePage sitePage)
		{
			if (!HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.Settings.IncludeSeoTips) return;
			// Tips are appended per page without grouping, so the same tip from several pages
			// appears several times.
			if (sitePage.Seo.SeoTips.Length > 0)
				HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.SeoTipsCollection.AddRange(sitePage.Seo.SeoTips);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddSpellcheck(SitePage sitePage)
		{
			if (!HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.Settings.IncludeSpellcheck) return;
			foreach (PageSpellcheck spellcheck in sitePage.Content.Spellcheck)
			{
				SiteSpellcheck siteSpellcheck = HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.SpellcheckCollection.SingleOrDefault(x => x.Text == spellcheck.Text);
				if (siteSpellcheck == null)
				{
					siteSpellcheck = new SiteSpellcheck(spellcheck.Text);
					HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.SpellcheckCollection.Add(siteSpellcheck);
				}
				// The whole page result is added rather than only the URL, keeping per-page
				// details under one shared text entry.
				siteSpellcheck.Add(spellcheck);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddStyles(SitePage sitePage)
		{
			if (!HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.Settings.IncludeStyles) return;
			if (sitePage.Html.Styles.Length > 0)
			{
				// One style entry per page with styles. Styles are not grouped across pages.
				var siteStyle = new SiteStyle();
				siteStyle.PageId = sitePage.Id;
				siteStyle.Url = sitePage.Url;
				siteStyle.Styles = AnalysisHelper.MergeStyles(sitePage, sitePage.Html.Styles, EIJIGIMLIPIJCOHEPKLBFHLMHFJHLKEIKFDJ);
				HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.StylesCollection.Add(siteStyle);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddContentType(SitePage page)
		{
			if (!HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.Settings.IncludeContentTypes) return;
			// Every page counts toward its content type, including pages whose other sections were
			// excluded by settings.
			var siteContentType = HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.ContentTypesCollection.SingleOrDefault(x => x.ContentType == page.ContentType);
			if (siteContentType == null)
			{
				siteContentType = new SiteContentType(page.ContentType);
				HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.ContentTypesCollection.Add(siteContentType);
			}
			siteContentType.Add(page.Url);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddEmbeddedContent(SitePage sitePage)
		{
			if (!HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.Settings.IncludeEmbeddedContent) return;
			foreach (var item in sitePage.Html.EmbeddedContent)
			{
				// One entry per link, so an item with several links is recorded several times.
				foreach (var link in item.Links)
				{
					if (link.IsDataUrl)
					{
						AddDataUrl(sitePage, link.DataUrl);
						continue;
					}
					// As with forms, the key includes the page URL, so identical embedded links on
					// different pages are not merged.
					var siteEmbeddedContent = HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.EmbeddedContentCollection.SingleOrDefault(x => x.SitePageUrl == sitePage.Url && x.Link.Url == link.Url);
					if (siteEmbeddedContent == null)
					{
						siteEmbeddedContent = new SiteEmbeddedContent(item, link);
						HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.EmbeddedContentCollection.Add(siteEmbeddedContent);
					}
					siteEmbeddedContent.Add(sitePage.Url);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddDataExtraction(SitePage sitePage)
		{
			// Runs if any one of the three extraction kinds is enabled. Results are grouped by Id
			// and keep every matching item.
			if (!HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.Settings.IncludeRegexDataExtraction && !HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.Settings.IncludeTagDataExtraction && !HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.Settings.IncludeXPathDataExtraction) return;
			foreach (var item in sitePage.Content.DataExtraction)
			{
				var siteDataExtraction = HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.DataExtractionCollection.SingleOrDefault(x => x.Id == item.Id);
				if (siteDataExtraction == null)
				{
					// The entry is built from the definition, not from the first result, so the
					// first result is added to Results like every later one.
					siteDataExtraction = new SiteDataExtraction(item.Definition);
					HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.DataExtractionCollection.Add(siteDataExtraction);
				}
				siteDataExtraction.Results.Add(item);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddDoctypes(SitePage page)
		{
			if (!HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.Settings.IncludeDoctypes) return;
			// Pages without a doctype are skipped, so pages with no doctype never show up in this
			// collection.
			if (page.Content.Doctype == null) return;
			// Doctypes are grouped by their Id, not by their text.
			var siteDoctype = HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.DoctypesCollection.SingleOrDefault(x => x.Doctype.Id == page.Content.Doctype.Id);
			if (siteDoctype == null)
			{
				siteDoctype = new SiteDoctype(page.Content.Doctype);
				HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.DoctypesCollection.Add(siteDoctype);
			}
			siteDoctype.Add(page.Url);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddDtd(SitePage sitePage)
		{
			if (!HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.Settings.IncludeDtd) return;
			// DTD results are appended per page with no grouping.
			HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.DtdCollection.AddRange(sitePage.Html.Dtd);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddCertificates(SitePage page)
		{
			if (!HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.Settings.IncludeCertificates) return;
			// Pages without a certificate are left out of this collection.
			if (page.Http.Certificate == null) return;
			// Certificates are matched with == on the certificate value, so pages sharing an equal
			// certificate share one entry.
			var siteCertificate = HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.CertificatesCollection.SingleOrDefault(x => x.Certificate == page.Http.Certificate);
			if (siteCertificate == null)
			{
				siteCertificate = new SiteCertificate(page.Http.Certificate);
				HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.CertificatesCollection.Add(siteCertificate);
			}
			siteCertificate.Add(page.Url);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StopwatchElapsed(object sender, EventArgs e)
		{
			// The cast truncates, so 3.2 s and 3.9 s both give 3. The change notification fires at
			// most once per whole second, not on every tick.
			int sd = (int)HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.Stopwatch.Elapsed.TotalSeconds;
			// The last reported second is stored only after the notification, so a repeated tick
			// within the same second does nothing.
			if (KGEMPNAIOHDJLGFIAKONIHHINLBCOKELGGPG != sd)
			{
				HKEAOLPBLKBOGCBABJNBNJJHGJNKJGODIAPL.OnPropertyChanged(Common.ReflectionHelper<AnalysisDataSummary>.GetPropertyName(item => item.Stopwatch));
				KGEMPNAIOHDJLGFIAKONIHHINLBCOKELGGPG = sd;
			}
		}
	}
}

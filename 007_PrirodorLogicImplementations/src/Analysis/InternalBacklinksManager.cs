/*
 * Records internal backlinks as analyzed pages arrive through AddResult, in any order. Each
 * finished page goes into a completed list, and its links to already completed pages become
 * backlinks on those targets at once. Links to result URLs not analyzed yet are parked in a
 * dictionary keyed by target URL; when that target arrives it takes the parked pages as backlinks.
 * URLs are compared with the project's detailed normalizer, and binding runs under one lock.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Content;
using Prirodor.Libraries.Projects;
using Prirodor.Libraries.Urls;

using Prirodor.Base.App;

namespace Prirodor.Logic.Implementations.Analysis
{
	/// <summary>
	/// Manages internal backlinks
	/// </summary>
	internal sealed class InternalBacklinksManager
	{
		private readonly Project m_project;
		private readonly IAppHub m_appHub;
		private readonly string[] m_resultUrls;

		private readonly bool m_includedInternalBacklinks;

		private readonly object m_locker = new object();
		private readonly List<SitePage> m_completed = new List<SitePage>();
		private readonly Dictionary<string, List<SitePage>> m_incomplete =
			new Dictionary<string, List<SitePage>>();

	

		/// <summary>
		/// Creates new instance of <see cref="InternalBacklinksManager"/>
		/// </summary>
		public InternalBacklinksManager(Project project, IAppHub appHub)
		{
			m_project = project??throw new ArgumentNullException("project");
			m_appHub = appHub??throw new ArgumentNullException("appHub");

			m_includedInternalBacklinks =
				(project.Settings.IncludeLinks && project.Settings.IncludeInternalBacklinks);

			m_resultUrls = project.UrlSource.ResultUrls.ToArray();
		}


		/// <summary>
		/// Adds analysis result
		/// </summary>
		public void AddResult(SitePage page)
		{
			if (page==null)
				throw new ArgumentNullException("page");

			// When backlinks are off the page is not stored at all, so the duplicate check below
			// is also skipped.
			if (!m_includedInternalBacklinks)
				return;

			if (m_completed.Contains(page))
				throw new ArgumentException("The page twice");


			lock (m_locker)
			{
				// performs binding
				var normalizer = m_project.Settings.DetailedUrlNormalizer;
				var links = page.Content.Links;
				for (int i = 0; i<links.Length; i++)
				{
					var link = links[i];
					if (link.Link.IsDataUrl)
						continue;

					// Skips self-links, so a page never becomes its own backlink.
					if (!normalizer.Equals(link.Link.AbsoluteUrl, page.Url))
					{
						// search page
						var target = m_completed.SingleOrDefault(
							(p) => normalizer.Equals(link.Link.AbsoluteUrl, p.Url));
						if (target!=null)
						{
							target.AddInternalBacklink(m_appHub, page, m_project.Settings);
							continue;
						}

						// Links outside the project's result URLs are dropped, since no such page
						// will ever arrive to receive them.
						if (m_resultUrls.Contains(link.Link.AbsoluteUrl, normalizer))
							AddToIncomplete(link.Link.AbsoluteUrl, page);
					}
				}

				// links from incomplete
				var value = m_incomplete.SingleOrDefault(
					(i) => normalizer.Equals(i.Key, page.Url)).Value;
				if (value!=null)
				{
					foreach (var item in value)
						page.AddInternalBacklink(m_appHub, item, m_project.Settings);
					// The list is emptied but its key stays, so later arrivals for this URL reuse
					// it.
					value.Clear();
				}

				m_completed.Add(page);
			}
		}


		/// <summary>
		/// Adds new reference to yet ununalyzed page
		/// </summary>
		private void AddToIncomplete(string toUrl, SitePage fromPage)
		{
			var normalizer = m_project.Settings.DetailedUrlNormalizer;
			var value = m_incomplete.SingleOrDefault((i) => normalizer.Equals(i.Key, toUrl));
			List<SitePage> linking;
			// With no matching key, SingleOrDefault yields a default pair whose Value is null, so
			// a new list is stored under toUrl as given.
			if (value.Value==null)
			{
				linking = new List<SitePage>();
				m_incomplete.Add(toUrl, linking);
			}
			else
				linking = value.Value;

			linking.Add(fromPage);
		}
	}
}

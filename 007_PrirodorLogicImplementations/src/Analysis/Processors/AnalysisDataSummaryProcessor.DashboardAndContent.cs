/*
 * Turns the crawl results held in _summary and _pages into dashboard sections, and folds each
 * analysed page into the shared summary collections. The section generators rank error, warning,
 * SEO tip, duplicate content and broken link entries into at most seven groups each, then write
 * them through ChangedAction. The per-page methods follow one find-or-create pattern: look up an
 * existing record by key, add a new one if none matches, then attach the page URL. Each content
 * method returns at once when its Include setting is off.
 */
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Content;
using Prirodor.Libraries.Http;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Interfaces.Processors;
using Prirodor.Libraries.Parsing;
using Prirodor.Libraries.SEO;
using Common;
using System;
using System.Linq;
using System.Windows.Media;

namespace Prirodor.Logic.Implementations.Analysis.Processors
{
    public partial class AnalysisDataSummaryProcessor : IAnalysisDataSummaryProcessor, IAnalysisProcessor
    {
        #region DataSummary
        
        /// <summary>
        /// Each generator writes its own section of _summary.DashboardSummary, so they do not
        /// depend on one another's results.
        /// </summary>
        void GenerateResultsGroupSectionData()
        {
            GenerateErrorsSectionData();
            GenerateLinksSectionData();
            GenerateWarningsSectionData();
            GenerateSeoTipsSectionData();
            GenerateDuplicateContentSectionData();
        }

        void GenerateErrorsSectionData()
        {
            var pagesWithErrors = 0;
            var topErrorGroups = new DashboardSummaryGroup[0];

            // Pages whose SupportedContentType is None are left out of this count, which is also
            // what the section's InvalidCount receives.
            var analysisPagesCount = _pages.Count(a => a.SupportedContentType != SupportedContentType.None);

            if (_summary.Errors.Count > 0)
            {
                // Floor of a percentage, e.g. 37 analysable pages out of 40 gives 92.5, stored as
                // 92.
                pagesWithErrors = (int)Math.Floor((double) analysisPagesCount/_pages.Count*100);

                // Errors are grouped by their exact text, and only the seven most frequent texts
                // are kept; with no errors the section gets an empty array.
                topErrorGroups = _summary.Errors
                    .GroupBy(e => e.ErrorText)
                    .Select(g => new DashboardSummaryGroup(g.Key, g.Count()))
                    .OrderByDescending(g => g.Value)
                    .Take(7).ToArray();
            }

            UpdateDashboardSummarySectionControl(_summary.DashboardSummary.Errors, true, pagesWithErrors,
                topErrorGroups, _pages.Count, analysisPagesCount);
        }

        void GenerateWarningsSectionData()
        {
            var topWarningGroups = new DashboardSummaryGroup[0];

            if (_summary.WarningsCount > 0)
            {
                // The same top-seven ranking as the error section, keyed by CodeName; the groups
                // are computed even when warnings are switched off, and the section is only
                // flagged Disabled.
                topWarningGroups = _summary.WarningsCollection
                    .ToArray()
                    .GroupBy(e => e.CodeName)
                    .Select(g => new DashboardSummaryGroup(g.Key, g.Count()))
                    .OrderByDescending(g => g.Value)
                    .Take(7).ToArray();
            }

            bool isSectionAvailable = _summary.Settings.IncludeWarnings;
            UpdateDashboardSummarySectionControl(_summary.DashboardSummary.Warnings, isSectionAvailable,
                topWarningGroups, _summary.WarningsCount, DashboardSummaryColors.WarningsBrushes);
        }

        void GenerateDuplicateContentSectionData()
        {
            var topDuplicateContentGroups = new DashboardSummaryGroup[0];

            if (_summary.DuplicateContentCount > 0)
            {
                // Duplicate content entries are ranked by the area they were found in, keeping the
                // seven largest areas.
                topDuplicateContentGroups = _summary.DuplicateContentCollection
                    .ToArray()
                    .GroupBy(e => e.AreaName)
                    .Select(g => new DashboardSummaryGroup(g.Key, g.Count()))
                    .OrderByDescending(g => g.Value)
                    .Take(7).ToArray();
            }

            bool isSectionAvailable = _summary.Settings.IncludeDuplicateContent;
            UpdateDashboardSummarySectionControl(_summary.DashboardSummary.DuplicateContent, isSectionAvailable,
                topDuplicateContentGroups, _summary.DuplicateContentCount, DashboardSummaryColors.DuplicateContentBrushes);
        }

        void GenerateSeoTipsSectionData()
        {
            var topSeoTipGroups = new DashboardSummaryGroup[0];

            if (_summary.SeoTipsCount > 0)
            {
                // Tips are ranked by their category, not by individual tip, so the seven slots cover
                // categories.
                topSeoTipGroups = _summary.SeoTipsCollection
                    .ToArray()
                    .GroupBy(e => e.CategoryName)
                    .Select(g => new DashboardSummaryGroup(g.Key, g.Count()))
                    .OrderByDescending(g => g.Value)
                    .Take(7).ToArray();
            }

            bool isSectionAvailable = _summary.Settings.IncludeSeoTips;
            UpdateDashboardSummarySectionControl(_summary.DashboardSummary.SeoTips, isSectionAvailable,
                topSeoTipGroups, _summary.SeoTipsCount,
                DashboardSummaryColors.SeoTipsBrushes);
        }

        void GenerateLinksSectionData()
        {
            // When no links were checked the percentage stays at 100 rather than 0.
            var brokenLinksCount = 100;
            var topLinkTypes = new DashboardSummaryGroup[0];

            if (_summary.LinksCheckerCount > 0)
            {
                // E.g. 3 broken out of 8 checked links gives 37.5, floored to 37.
                brokenLinksCount = (int)Math.Floor((double)_summary.BrokenLinksCount/ _summary.LinksCheckerCount * 100);

                // Each invalid link becomes its own group with count 1 and links sharing a
                // ValidStatus are not merged, so all values tie and the stable sort keeps the
                // first seven broken links in collection order.
                topLinkTypes = _summary.LinksCheckerCollection
                    .ToArray()
                    .Where(l => l.Valid == false)
                    .Select(l => new DashboardSummaryGroup(l.ValidStatus, 1))
                    .OrderByDescending(g => g.Value)
                    .Take(7).ToArray();
            }

            UpdateDashboardSummarySectionControl(_summary.DashboardSummary.LinksChecker, _summary.Settings.IncludeLinksChecker, brokenLinksCount,
                topLinkTypes, _summary.LinksCheckerCount, _summary.BrokenLinksCount);
        }

        /// <summary>
        /// NoResults here is decided by invalidCount, not by the total count, so a section with
        /// results but none invalid still reports no results.
        /// </summary>
        void UpdateDashboardSummarySectionControl(DashboardSummarySection section, bool enabled, int value, DashboardSummaryGroup[] data, int resultsCount, int invalidCount)
        {
            ChangedAction(() =>
            {
                section.Results = data;
                section.AllCount = resultsCount;
                section.InvalidCount = invalidCount;
                section.NoResults = invalidCount == 0;
                section.Disabled = !enabled;
            });
        }

        /// <summary>
        /// NoResults here follows the total count, because these sections have no separate invalid
        /// count.
        /// </summary>
        void UpdateDashboardSummarySectionControl(DashboardSummarySection section, bool enabled, DashboardSummaryGroup[] data, int resultsCount, Brush[] colors)
        {
            ChangedAction(() =>
            {
                section.Results = data;
                section.AllCount = resultsCount;
                section.NoResults = resultsCount == 0;
                section.Disabled = !enabled;
            });
        }

        /// <summary>
        /// Makes the same assignments as the first overload but runs directly on the calling thread
        /// instead of through ChangedAction.
        /// </summary>
        static void UpdateDashboardSummarySection(DashboardSummarySection section, bool enabled, DashboardSummaryGroup[] data, int resultsCount, int invalidCount)
        {
            section.Results = data;
            section.AllCount = resultsCount;
            section.InvalidCount = invalidCount;
            section.NoResults = invalidCount == 0;
            section.Disabled = !enabled;
        }

        #endregion

        #region Analysis Stats

        /// <summary>
        /// Totals are cumulative across calls, so each page must be passed once; running averages
        /// are recomputed from the totals every time.
        /// </summary>
        void AnalysisPageStats(SitePage page)
        {
            _summary.DownloadedBytes += page.DownloadedContentLength;
            _summary.Downloaded = _summary.DownloadedBytes.ToSizeString();

            // Average uses the number of URLs, e.g. 2,500,000 bytes over 10 URLs gives 250,000
            // bytes, shown as 250.0 decimal kilobytes.
            var avgSizePerUrl = _summary.DownloadedBytes/(double)_summary.UrlsCount;
            _summary.AverageSizeKb = Math.Round(avgSizePerUrl/1000, 1);

            if (page.DownloadedContentLength > 0 && page.LoadTime.TotalSeconds > 0)
            {
                // Decimal kilobytes per second, like AverageSizeKb. The average is taken where the
                // load is added, so it counts this page's load too.
                ChangedAction(() =>
                {
                    // E.g. 50,000 bytes loaded in 0.5 seconds records 100 KB/s; pages with no
                    // content or zero load time never enter the average.
                    _summary.PageLoadsCollection.Add(page.DownloadedContentLength / 1000.0 / page.LoadTime.TotalSeconds);
                    _summary.AverageSpeed = _summary.PageLoadsCollection.AverageOrDefault(a => a);
                });
            }
        }

        #endregion

        #region Dashboard Info

        void CreateStatusCodesSummaryRecord(SitePage page)
        {
            // SingleOrDefault throws if two records share a description, so the uniqueness this
            // find-or-add keeps is required for later lookups to work.
            var statusCodeRecord = _summary.StatusCodesCollection.SingleOrDefault(a => a.StatusDescription == page.StatusDescription);
            if (statusCodeRecord == null)
            {
                statusCodeRecord = new SiteStatusCode(page.StatusDescription);
                _summary.StatusCodesCollection.Add(statusCodeRecord);
            }

            statusCodeRecord.Add(page.Url);
        }

        #endregion

        #region Page Errors

        void CreateErrorListViewItems(SitePage page)
        {
            foreach (var error in page.Errors)
            {
                // The back reference is set only when missing, before the error is queued, so an
                // error that already points to a page keeps that page.
                if (error.Page == null)
                {
                    error.Page = page;
                }
                // Each error is queued separately onto the UI thread.
                ChangedAction(() =>
                {
                    _summary.ErrorsCollection.Add(error);
                });
            }
        }

        #endregion

        #region Content Analysis

        void AnalyzePageKeywords(SitePage page)
        {
            if (!_summary.Settings.IncludeKeywords)
            {
                return;
            }

            var keywords = page.Seo.Keywords;

            for (int i = 0; i < keywords.Length; i++)
            {
                var keyword = keywords[i];

                // Keywords are matched by their text alone; the IsTargetKeyword flag of the first
                // occurrence is the one kept on a new record.
                var keywordRecord = _summary.KeywordsCollection.SingleOrDefault(a => a.Key == keyword.Keyword);
                if (keywordRecord == null)
                {
                    keywordRecord = new SiteKeyword(keyword.Keyword, keyword.IsTargetKeyword);
                    _summary.KeywordsCollection.Add(keywordRecord);
                }

                // The keyword's own Page is recorded, not the page argument.
                keywordRecord.Add(keyword.Page, keyword);
            }

            // RefreshSummary runs on every keyword record after each page, not only on those this
            // page touched.
            _summary.KeywordsCollection.ForEach(a => a.RefreshSummary());
        }

        void AnalyzePageLinks(SitePage page)
        {
            if (!_summary.Settings.IncludeLinks)
            {
                return;
            }

            var pageLinks = page.Content.Links;

            for (int i = 0; i < pageLinks.Length; i++)
            {
                var link = pageLinks[i];
                // Entries without a parsed Link are skipped entirely.
                if (link.Link != null)
                {
                    // Data URLs go to AddDataUrl and never enter LinksCollection.
                    if (link.Link.IsDataUrl)
                    {
                        AddDataUrl(page, link.Link.DataUrl);
                    }
                    else
                    {
                        // Matching is delegated to SiteLink.Matches and scans the whole
                        // collection, so each page costs time in proportion to the number of
                        // distinct links seen so far.
                        var linkRecord =
                            _summary.LinksCollection.SingleOrDefault(a => a.Matches(link));
                        if (linkRecord == null)
                        {
                            // A new record keeps the absolute URL and the link check of the first
                            // occurrence found.
                            linkRecord = new SiteLink(link.Link.AbsoluteUrl, link.Link.LinkCheck);
                            _summary.LinksCollection.Add(linkRecord);
                        }

                        linkRecord.Add(page.Url);
                    }
                }
            }
        }


        void AnalyzePageImages(SitePage page)
        {
            if (!_summary.Settings.IncludeImages)
            {
                return;
            }

            var pageImages = page.Content.Images;

            for (int i = 0; i < pageImages.Length; i++)
            {
                var image = pageImages[i];
                if (image.Link != null)
                {
                    if (image.Link.IsDataUrl)
                    {
                        AddDataUrl(page, image.Link.DataUrl);
                    }
                    else
                    {
                        var imageRecord =
                            _summary.ImagesCollection.SingleOrDefault(
                                a => a.Matches(image));
                        if (imageRecord == null)
                        {
                            // Falls back to the image's raw Url when no absolute URL was resolved.
                            imageRecord = new SiteImage(image.Link.AbsoluteUrl ?? image.Url, image.Link.LinkCheck);
                            _summary.ImagesCollection.Add(imageRecord);
                        }

                        // Each occurrence on a page adds a count of 1 against that page URL.
                        imageRecord.Add(page.Url, 1);
                    }
                }
            }
        }

        void AnalyzePageEmails(SitePage page)
        {
            if (!_summary.Settings.IncludeEmails)
            {
                return;
            }

            // emails
            var pageEmails = page.Content.Emails;

            for (int i = 0; i < pageEmails.Length; i++)
            {
                var email = pageEmails[i];

                // Lookup is by SiteEmail.Matches; a new record stores both the address and its
                // domain name from the first occurrence.
                var emailRecord = _summary.EmailsCollection.SingleOrDefault(a => a.Matches(email));
                if (emailRecord == null)
                {
                    emailRecord = new SiteEmail(email.Email, email.DomainName);
                    _summary.EmailsCollection.Add(emailRecord);
                }

                emailRecord.Add(page.Url);
            }
        }

        void AnalyzePageHeadings(SitePage page)
        {
            if (!_summary.Settings.IncludeHeadings)
            {
                return;
            }

            // headings
            var pageHeadings = page.Content.Headings;

            for (int i = 0; i < pageHeadings.Length; i++)
            {
                var heading = pageHeadings[i];

                // Headings are matched through SiteHeading.Matches, and a new record is created
                // from the heading's text and level, so the same text at another level can form a
                // separate record.
                var headingRecord =
                    _summary.HeadingsCollection.SingleOrDefault(a => a.Matches(heading));
                if (headingRecord == null)
                {
                    headingRecord = new SiteHeading(heading.Text, heading.HeadingLevel);
                    _summary.HeadingsCollection.Add(headingRecord);
                }

                headingRecord.Add(page.Url);
            }
        }
        #endregion

    }
}

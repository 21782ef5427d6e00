/*
 * Loads a URL list from a sitemap given as a local file path or a web address, following sitemap
 * index files into their child sitemaps. GetUrls resets the running count and starts at the root.
 * GetSitemapUrls runs LoadContent on a background task, polls that task for cancellation, then
 * parses the text either as a sitemap or as an index. For an index, GetIndexUrls calls
 * GetSitemapUrls again for each child. A load error on the root aborts the whole run, while a load
 * error on a child is logged and that child adds no URLs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Cache;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Documents;
using Prirodor.API.Http;
using Prirodor.Base.App;
using Prirodor.Base.Model;
using Prirodor.Base.Net;
using Prirodor.Base.UI;
using Prirodor.Base.Options;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Parsing;
using Prirodor.Libraries.Projects;
using Prirodor.Libraries.Urls;
using Prirodor.Libraries.Web.Sitemaps;
using Prirodor.Logic.Implementations.Core;
using Common;
using Common.Res;
using System.Linq;
using Prirodor.Base.AnalysisBase;

namespace Prirodor.Logic.Implementations.Analysis.Urls
{
    /// <summary>
    /// Implementation for sitemap source.
    /// </summary>
    public class SitemapUrlSourceWorker : UrlSourceWorker<SitemapUrlSource>
    {
        public SitemapUrlSourceWorker(INetProvider netProvider, IApplicationLog applicationLog, IDialogHelper dialogHelper, INavigation navigation, IAppHub appHub, IOptionsManager optionsManager, IErrorsManager errorsManager)
            : base(netProvider, applicationLog, dialogHelper, navigation, appHub, optionsManager, errorsManager, UrlSourceType.Sitemap.GetDisplayName())
        {
        }

        /// <summary>
        /// Running count of URLs found during one GetUrls call, shown through UpdateProgress after
        /// each sitemap is parsed.
        /// </summary>
        private int _loadedUrls;

        /// <summary>
        /// Gets urls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string[] GetUrls()
        {
            // Reset so that a count from an earlier run of this worker does not carry over.
            _loadedUrls = 0;
            string url = Model.SitemapUrl;
            return GetSitemapUrls(url, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string[] GetSitemapUrls(string url, bool isRoot)
        {
            // Checked before every sitemap, so a cancel in the middle of a large index stops
            // before the next child is fetched; it returns an empty array instead of throwing.
            if (CancellationPending)
            {
                Interrupted();

                return new string[0];
            }

            if (!isRoot)
            {
                // Only child sitemaps wait IdleTime milliseconds before fetching, which spaces out
                // requests to the server; the root loads at once.
                Thread.Sleep(IdleTime);
            }

            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            CancellationToken cancelationToken = cancellationTokenSource.Token;
            SupportedContentType type = SupportedContentType.None;
            // The load runs on a task so this thread stays free to watch for cancellation; type is
            // written through the out parameter and is read only after the task has finished.
            Task<string> task = Task<string>.Factory.StartNew(() => LoadContent(url, out type), cancelationToken);

            try
            {
                // Wait(500) returns false on timeout, so cancellation is checked every half
                // second; for example, a 2.3 s download gets four checks before Wait returns true.
                while (!task.Wait(500))
                {
                    if (CancellationPending)
                    {
                        Interrupted();
                        cancellationTokenSource.Cancel();

                        return new string[0];
                    }
                }
            }
            catch (AggregateException aex)
            {
                // Unwraps the AggregateException to the exception LoadContent threw, such as a
                // UserException.
                Exception ex = aex.GetBaseException();

                // A failed root load has nothing to fall back on, so the error is rethrown with a
                // message that includes the url and the inner message.
                if (isRoot)
                {
                    string text = String.Format(Properties.Resources.Error_LoadingSitemapFailed, url, Environment.NewLine, ex.Message);

                    throw new Exception(text, ex);
                }

                // A failed child is recorded as a handled error against its url, and the remaining
                // index entries are still loaded.
                if (ErrorsManager.LogException(ex))
                {
                    ErrorsManager.AddHandled(ex, CommonResources.HandledErrorSection_SitemapSource, url);
                }

                return new string[0];
            }

            string sourceCode = task.Result;
            string[] urls;

            // OnlyLocation parses just the location entries, which is all that is needed to build
            // the URL list.
            if (type == SupportedContentType.Sitemap)
            {
                Sitemap sitemap = Sitemap.LoadFromXml(sourceCode, SitemapParsingOptions.OnlyLocation);
                urls = AnalysisHelper.GetUrls(sitemap);
            }
            else if (type == SupportedContentType.SitemapIndex)
            {
                SitemapIndex sitemapIndex = SitemapIndex.LoadFromXml(sourceCode, SitemapParsingOptions.OnlyLocation);
                urls = GetIndexUrls(sitemapIndex);
            }
            else
            {
                // This throw sits outside the try block, so a child of an unsupported type is not
                // caught here and ends the entire load, unlike a child that fails to download.
                throw new UserException(CommonResources.SitemapUrlSource_Error_InvalidTarget);
            }

            // Adds this sitemap's URLs to the running total before reporting progress.
            _loadedUrls += urls.Length;
            UpdateProgress(_loadedUrls);

            return urls;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string[] GetIndexUrls(SitemapIndex index)
        {
            // Cancellation is checked again before the children of an index are walked.
            if (CancellationPending)
            {
                Interrupted();

                return new string[0];
            }

            List<string> result = new List<string>();

            // Children are loaded in index order, and nested indexes recurse deeper; duplicates
            // are not removed here but later by DoWork's Distinct.
            foreach (SitemapIndexItem sii in index.Items)
            {
                string[] urls = GetSitemapUrls(sii.Location, false);
                result.AddRange(urls);
            }

            return result.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string LoadContent(string target, out SupportedContentType type)
        {
            // A local file is read whole, its MIME type is detected from the bytes, and it is
            // decoded to text; a missing file, a decode failure or a non-sitemap type each throw a
            // UserException.
            if (TextHelper.IsFilePath(target, false))
            {
                if (!(File.Exists(target)))
                {
                    string err = TextHelper.StringFormat(CommonResources.FileUrlSourceWorker_Text_FileNotFound, target);

                    throw new UserException(err);
                }

                byte[] data = File.ReadAllBytes(target);
                string mimeType = FileSystemHelper.GetMimeTypeFromBytes(data);
                TextData tdata = AnalysisHelper.GetTextData(data, mimeType);

                if (!tdata.Success)
                {
                    throw new UserException(CommonResources.SitemapUrlSourceWorker_Error_CantDecodeFile);
                }

                if (!(ContentTypesHelper.IsSitemap(tdata.ContentType)))
                {
                    throw new UserException(CommonResources.SitemapUrlSource_Error_InvalidTarget);
                }

                type = tdata.SupportedContentType;

                return tdata.SourceCode;
            }

            // BypassCache makes sure a fresh copy of the sitemap is fetched.
            HttpWebRequest request = NetProvider.CreateWebRequest(new Uri(target), RequestCacheLevel.BypassCache, null);
            string sourceCode = null;
            type = SupportedContentType.None;

            using (IWebResponse response = NetProvider.GetWebResponse(UrlLogSource.Analyzer, request))
            {
                // The Content-Type header is checked before the body is read, so a non-sitemap
                // response is rejected without downloading it.
                if (!(ContentTypesHelper.IsSitemap(AnalysisHelper.ParseContentType(response.ContentType))))
                {
                    throw new UserException(CommonResources.SitemapUrlSource_Error_InvalidTarget);
                }

                // The body is read under the project's BytesPerSecond download limit.
                TextData tdata = AnalysisHelper.GetTextData(response, null, BytesPerSecond);

                if (tdata.Success)
                {
                    type = tdata.SupportedContentType;
                    sourceCode = tdata.SourceCode;
                }

                // Covers both a failed decode, which leaves sourceCode null, and an empty
                // document.
                if (String.IsNullOrEmpty(sourceCode))
                {
                    throw new UserException(CommonResources.SitemapUrlSource_Error_InvalidTarget);
                }
            }

            return sourceCode;
        }
    }
}

/*
 * Carries one page's request, response, parsed document, settings and helper services for
 * analyzers, and records what they find on that page. Warnings are stamped with the page and
 * dropped if the project settings list them as exceptions. Surviving warnings go to the supplied
 * callback and then into the page's warning list. Errors go straight into the page's error list.
 * When the context is built for deserializing, both calls do nothing.
 */
using System;
using System.Net;
using Prirodor.API.Http;
using Prirodor.Base.Model;
using Prirodor.Base.Net;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Http;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Interfaces.Html;
using Prirodor.Libraries.Projects;
using Prirodor.Libraries.Warnings;
using Prirodor.Logic.Properties;

namespace Prirodor.Logic.Implementations.Analysis
{
    public class AnalysisContext : IAnalysisContext
    {
        private readonly Action<AnalysisWarning> onWarning;
        /// <summary>
        /// When true, OnWarning and OnError return at once, so rebuilding a page does not add its
        /// warnings or errors a second time.
        /// </summary>
        private readonly bool deserializing;

        public SitePage Page { get; }

        public HttpWebRequest Request { get; }

        public IWebResponse Response { get; }

        public IHtmlDocument Document { get; }

        public ProjectSettings Settings { get; }

        public ISpellcheckCache WordsCache { get; }

        public ILinkCheckManager LinkCheckManager { get; }

        public AnalysisContext(SitePage page, HttpWebRequest request, IWebResponse response, IHtmlDocument document, ProjectSettings settings, ISpellcheckCache wordsCache, ILinkCheckManager linkCheckManager, Action<AnalysisWarning> warningsMethod, bool deserializing = false)
        {
            // Only page and settings are required, because both are used on every warning. The
            // request, response, document and helper services may be null.
            Page = page ?? throw new ArgumentNullException($"{nameof(page)}");
            Request = request;
            Response = response;
            Document = document;
            Settings = settings ?? throw new ArgumentNullException($"{nameof(settings)}");
            WordsCache = wordsCache;
            LinkCheckManager = linkCheckManager;
            this.deserializing = deserializing;
            onWarning = warningsMethod;
        }


        public void OnWarning(AnalysisWarning warning)
        {
            if (deserializing)
                return;
            if (warning == null)
                throw new ArgumentNullException($"{nameof(warning)}");
            // A null callback is allowed at construction but fails here, on the first warning that
            // is not excluded.
            if (onWarning == null)
                throw new InvalidOperationException($"{nameof(onWarning)} == null");
            // The page is stamped before the exception check, so an excluded warning still leaves
            // pointing at this page.
            warning.PageId = Page.Id;
            warning.Page = Page;
            if (Settings.IsException(warning.Code, warning.Url))
                return;
            // The callback runs before the warning is stored, so it sees the page without this
            // warning yet.
            onWarning(warning);
            Page.Warnings.Add(warning);
        }

        public void OnError(SitePageError error)
        {
            if (deserializing)
                return;
            if (error == null)
                throw new ArgumentNullException($"{nameof(error)}");
            Page.Errors.Add(error);
        }
    }
}

using System.Net;
using Prirodor.API.Http;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Http;
using Prirodor.Libraries.Interfaces.Html;
using Prirodor.Libraries.Projects;
using Prirodor.Libraries.Warnings;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// What the page processors work on for one page: the page, its request and response, the
    /// parsed document, the project settings and the sinks for warnings and errors.
    /// </summary>
    public interface IAnalysisContext
    {
        SitePage Page { get; }
        HttpWebRequest Request { get; }
        IWebResponse Response { get; }
        IHtmlDocument Document { get; }
        ProjectSettings Settings { get; }
        ISpellcheckCache WordsCache { get; }
        ILinkCheckManager LinkCheckManager { get; }
        void OnWarning(AnalysisWarning warning);
        void OnError(SitePageError error);
    }
}

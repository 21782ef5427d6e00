/*
 * Declares a processor that analyzes a page's HTML part within a shared analysis context.
 */
using H = Prirodor.Libraries.Html;

namespace Prirodor.Libraries.Interfaces.Processors
{
    public interface IPageHtmlAnalysisProcessor : IAnalysisProcessor
    {
        void Analyze(H.PageHtml target, IAnalysisContext context);
    }
}

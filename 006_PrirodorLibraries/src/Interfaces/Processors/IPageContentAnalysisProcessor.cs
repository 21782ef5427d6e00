/*
 * Declares a processor that analyzes a page's content part within a shared analysis context.
 */
using AC = Prirodor.Libraries.Content;

namespace Prirodor.Libraries.Interfaces.Processors
{
    public interface IPageContentAnalysisProcessor : IAnalysisProcessor
    {
        void Analyze(AC.PageContent target, IAnalysisContext context);
    }
}

/*
 * Declares a processor that analyzes a page's load part within a shared analysis context.
 */
using L = Prirodor.Libraries.Load;

namespace Prirodor.Libraries.Interfaces.Processors
{
    public interface IPageLoadAnalysisProcessor : IAnalysisProcessor
    {
        void Analyze(L.PageLoad target, IAnalysisContext context);
    }
}

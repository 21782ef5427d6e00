/*
 * Declares a processor that analyzes a page's SEO part within a shared analysis context.
 */
using S = Prirodor.Libraries.SEO;

namespace Prirodor.Libraries.Interfaces.Processors
{
    public interface IPageSeoAnalysisProcessor : IAnalysisProcessor
    {
        void Analyze(S.PageSeo target, IAnalysisContext context);
    }
}

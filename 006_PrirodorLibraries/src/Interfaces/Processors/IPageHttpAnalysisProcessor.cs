/*
 * Declares a processor that analyzes a page's HTTP part within a shared analysis context.
 */
using H = Prirodor.Libraries.Http;

namespace Prirodor.Libraries.Interfaces.Processors
{
    public interface IPageHttpAnalysisProcessor : IAnalysisProcessor
    {
        void Analyze(H.PageHttp target, IAnalysisContext context);
    }
}

/*
 * Declares the builder of an AnalysisDataSummary. Begin binds the target, the Add methods feed it
 * items one at a time, and Finish completes it using the full AnalysisData.
 */
using Prirodor.Libraries.Load;
using Prirodor.Libraries.Warnings;
using DA = Prirodor.Libraries.Analysis;
using DW = Prirodor.Libraries.LinksChecking;

namespace Prirodor.Libraries.Interfaces.Processors
{
    public interface IAnalysisDataSummaryProcessor : IAnalysisProcessor
    {
        void Begin(DA.AnalysisDataSummary target, bool invoke);
        void AddPage(DA.SitePage page);
        void AddWarning(AnalysisWarning warning);
        void AddDomain(DA.DomainInfo domain);
        void AddLinkCheck(DW.LinkCheck linkCheck);
        void AddSkippedUrl(SkippedUrl item);
        void Finish(DA.AnalysisData data);
    }
}

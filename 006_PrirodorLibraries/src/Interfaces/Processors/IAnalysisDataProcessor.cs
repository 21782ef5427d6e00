/*
 * Declares a processor that fills an AnalysisData target. Initialize binds the target first;
 * pages, warnings, domains, link checks and skipped URLs are then added one at a time, and summary
 * building is bracketed by BeginSummary and FinishSummary.
 */
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.LinksChecking;
using Prirodor.Libraries.Load;
using Prirodor.Libraries.Projects;
using Prirodor.Libraries.Warnings;
using DA = Prirodor.Libraries.Analysis;

namespace Prirodor.Libraries.Interfaces.Processors
{
    public interface IAnalysisDataProcessor : IAnalysisProcessor
    {
        void Initialize(AnalysisData target);
        void Add(SitePage item);
        void BeginSummary(ProjectSettings settings, int count, bool invoke);
        void FinishSummary();
        void AddWarning(AnalysisWarning warning);
        void AddDomain(DA.DomainInfo domain);
        void AddLinkCheck(LinkCheck linkCheck);
        void AddSkippedUrl(SkippedUrl item);
    }
}

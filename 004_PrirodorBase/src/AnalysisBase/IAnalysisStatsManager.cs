/*
 * Contract for accumulating analysis statistics: a duration in minutes, counts per category, and
 * start, stop and finish events, with finish reporting whether a crash occurred.
 */
using Prirodor.API;

namespace Prirodor.Base.AnalysisBase
{
    public interface IAnalysisStatsManager
    {
        void AddAnalysis(double minutes);
        void AddAnalyzedUrls(int count);
        void AddRestrictedUrls(int count);
        void AddErrors(int count);
        void AddWarnings(int count);
        void AddBrokenLinks(int count);
        void AddSeoTips(int count);
        void AddResults(int count);
        void AddStart();
        void AddAnalysisStop();
        void AddFinish(bool crash);
    }
}

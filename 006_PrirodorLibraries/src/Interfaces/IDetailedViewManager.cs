using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Projects;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// Which detailed views a page has, how many items each holds and in which order they are
    /// offered.
    /// </summary>
    public interface IDetailedViewManager
    {
        void AddOpen(DetailedView view);
        DetailedViewInfo[] GetItemsSource(ProjectSettings settings, SitePage page);
        DetailedView[] GetFilterable();
        int? GetCount(DetailedView view, SitePage page);
        DetailedViewInfo[] GetLatest(ProjectSettings settings, SitePage page);
        bool IsVisible(ProjectSettings settings, SitePage page, DetailedView view);
    }
}

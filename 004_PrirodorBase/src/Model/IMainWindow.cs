/*
 * Main window contract: a progress bar, a dispatcher, Restore, and navigation calls whose
 * signatures match those on IAppHub. It also takes on notification, tooltip and split-window
 * members from the interfaces it extends.
 */
using System.Windows.Controls;
using System.Windows.Threading;
using Prirodor.API.Analysis;
using Common.WPF;

namespace Prirodor.Base.Model
{
	public interface IMainWindow : INotificationHandler, IToolTipsHandler, UI.ISplitWindow
	{
        ProgressBar ProgressBar { get; }
        Dispatcher Dispatcher { get; }

        void Restore();
        void View(int pageId, AnalysisBase.SitePageViewTarget target, StreamPosition position);
        void NavigateResult(int pageId, AnalysisBase.DetailedView? view, params object[] args);
        void ScrollToHome();
        void ScrollToEnd();
    }
}

/*
 * Central application hub that is also an IBusy. It holds the running worker's state through
 * SetRunningStart, UpdateProgress and SetRunningFinish, and keeps a registry of open windows so a
 * window type can be checked, activated or reused. It raises clipboard change events and exposes
 * View, NavigateResult and the scroll calls with the same signatures as IMainWindow, whose
 * instance SetMainWindow supplies.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.Model;

namespace Prirodor.Base.App
{
    public interface IAppHub : IBusy
    {
        bool IsRunning { get; }
        RunningInfo RunningInfo { get; }
        string BusyText { get; }
        IWorker RunningWorker { get; }

        Window Window { get; }
        ObservableCollection<Window> Windows  { get; }

        SitePageViewTarget DefaultViewTarget { get; }
        
        void SetMainWindow(IMainWindow window);
        void RegisterWindow(Window window);
        void RegisterWindow(Window window, Window owner);
        bool IsOpen(Type type);
        bool ActivateOpened(Type type, object dataContext);
        void Activate(Type type);
        void Activate(Window window);

        event ClipboardEventHandler ClipboardChange;

        void SetRunningStart(IWorker worker);
        void SetRunningFinish(string notificationText, bool flashAndPlay = false);
        void UpdateProgress(int progress, bool hasErrors);
        void ShowNotification(string text, params object[] args);
        void OnClipboardChange();
        /// <summary>
        /// Returns an IDisposable, so a suspension can be scoped with a using block and ended by
        /// disposing it.
        /// </summary>
        IDisposable SuspendClipboardChange();
        
        void View(int pageId, SitePageViewTarget target, API.Analysis.StreamPosition position);
        void NavigateResult(int pageId, DetailedView? view = null, params object[] args);
        void ScrollToHome();
        void ScrollToEnd();
        void Invoke(Action action, DispatcherPriority priority = DispatcherPriority.Background);        
    }
}

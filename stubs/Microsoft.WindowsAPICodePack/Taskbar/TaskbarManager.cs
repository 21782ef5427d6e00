// Stand-in for the Windows API Code Pack (Microsoft.WindowsAPICodePack.Taskbar): the progress
// shown on the taskbar button, handed on to WPF's Window.TaskbarItemInfo (of the given window,
// else of the application's main window), on the window's dispatcher.
using System;
using System.Windows;
using System.Windows.Shell;

namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public class TaskbarManager
    {
        private static readonly TaskbarManager _instance = new TaskbarManager();

        private TaskbarManager()
        {
        }

        public static TaskbarManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Taskbar progress needs Windows 7 or later.
        /// </summary>
        public static bool IsPlatformSupported
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version >= new Version(6, 1); }
        }

        public void SetProgressValue(int currentValue, int maximumValue, Window window)
        {
            double value = maximumValue > 0 ? Math.Max(0, Math.Min(1, currentValue / (double)maximumValue)) : 0;
            Apply(window, info => info.ProgressValue = value);
        }

        public void SetProgressState(TaskbarProgressBarState state)
        {
            Apply(null, info => info.ProgressState = ToItemState(state));
        }

        private static void Apply(Window window, Action<TaskbarItemInfo> action)
        {
            var dispatcher = window != null ? window.Dispatcher : Application.Current?.Dispatcher;
            if (dispatcher == null)
                return;

            dispatcher.BeginInvoke(new Action(() =>
            {
                Window target = window ?? Application.Current?.MainWindow;
                if (target == null)
                    return;
                if (target.TaskbarItemInfo == null)
                    target.TaskbarItemInfo = new TaskbarItemInfo();
                action(target.TaskbarItemInfo);
            }));
        }

        private static TaskbarItemProgressState ToItemState(TaskbarProgressBarState state)
        {
            switch (state)
            {
                case TaskbarProgressBarState.Indeterminate:
                    return TaskbarItemProgressState.Indeterminate;
                case TaskbarProgressBarState.Normal:
                    return TaskbarItemProgressState.Normal;
                case TaskbarProgressBarState.Error:
                    return TaskbarItemProgressState.Error;
                default:
                    return TaskbarItemProgressState.None;
            }
        }
    }

    public enum TaskbarProgressBarState
    {
        NoProgress,
        Indeterminate,
        Normal,
        Error
    }
}

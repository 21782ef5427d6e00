/*
 * Saves and restores the main window's size, position and state, plus both pane widths when the
 * window is an ISplitWindow, under the "MainWindow" section of IRegistrySettings. Save writes
 * these values and Setup reads them back, returning whether they were applied. Setup returns false
 * without touching the window when the section is empty. It also returns false when reading or
 * parsing fails.
 */
using System;
using System.Windows;

using Common;
using Common.WPF;

using Prirodor.Base.App;

namespace Prirodor.Base.UI
{
    public static class MainWindowPosition
    {
        /// <summary>
        /// A single shared converter turns GridLength values into strings such as "200", "2*" or
        /// "Auto" and parses them back.
        /// </summary>
        private static readonly GridLengthConverter Converter = new GridLengthConverter();

        public static bool Setup(Window window, IRegistrySettings registrySettings)
        {
            if (window == null) throw new ArgumentNullException("window");
            if (registrySettings == null) throw new ArgumentNullException("registrySettings");
            // An empty section returns false before any value is read or any window property
            // changes.
            if (registrySettings.GetKeysCount("MainWindow") == 0) return false;
            // Any exception, such as a missing or unparsable value, ends in false, but properties
            // assigned before the failure stay applied.
            try
            {
                var screen = WpfHelper.GetScreen(window);

                var top = double.Parse(registrySettings.GetKey<string>("Top", "MainWindow"));
                // A Top outside 0 to the screen height falls back to 50; for example, a saved 1500
                // on a 1080-high screen becomes 50. Only the screen size is checked, not the
                // window's own size.
                if ((top < 0) || (top > screen.Bounds.Height)) top = 50;
                var left = double.Parse(registrySettings.GetKey<string>("Left", "MainWindow"));
                if ((left < 0) || (left > screen.Bounds.Width)) left = 50;

                window.WindowState = (WindowState)registrySettings.GetKey<int>("WindowState", "MainWindow");
                window.Width = double.Parse(registrySettings.GetKey<string>("Width", "MainWindow"));
                window.Height = double.Parse(registrySettings.GetKey<string>("Height", "MainWindow"));
                window.Top = top;
                window.Left = left;
                var me = window as ISplitWindow;
                if (me != null)
                {
                    // A missing or empty pane string leaves the split window's current width for
                    // that pane unchanged.
                    var leftPart = registrySettings.GetKey<string>("LeftPart", "MainWindow");
                    if (!string.IsNullOrEmpty(leftPart)) me.LeftPart = (GridLength)Converter.ConvertFromString(leftPart);
                    var right = registrySettings.GetKey<string>("RightPart", "MainWindow");
                    if (!string.IsNullOrEmpty(right)) me.RightPart = (GridLength)Converter.ConvertFromString(right);
                }
                return true;
            }
            catch
            {
                AppHelper.BreakAttachedDebugger();
                return false;
            }
        }

        public static void Save(Window window, IRegistrySettings registrySettings)
        {
            if (window == null) throw new ArgumentNullException("window");
            if (registrySettings == null) throw new ArgumentNullException("registrySettings");

            // While the window is maximized, size and position are not written, so the values from
            // the last non-maximized save remain stored.
            if (window.WindowState != WindowState.Maximized)
            {
                registrySettings.SetKey("Width", window.Width, "MainWindow");
                registrySettings.SetKey("Height", window.Height, "MainWindow");
                registrySettings.SetKey("Top", window.Top, "MainWindow");
                registrySettings.SetKey("Left", window.Left, "MainWindow");
            }
            registrySettings.SetKey("WindowState", (int)GetNormalState(window.WindowState), "MainWindow");

            var me = window as ISplitWindow;
            if (me != null)
            {
                registrySettings.SetKey("LeftPart", Converter.ConvertToString(me.LeftPart), "MainWindow");
                registrySettings.SetKey("RightPart", Converter.ConvertToString(me.RightPart), "MainWindow");
            }
        }

        /// <summary>
        /// Minimized is stored as Normal, so a window closed while minimized reopens in the Normal
        /// state.
        /// </summary>
        private static int GetNormalState(WindowState state)
        {
            if (state == WindowState.Minimized) state = WindowState.Normal;
            return (int)state;
        }
    }
}

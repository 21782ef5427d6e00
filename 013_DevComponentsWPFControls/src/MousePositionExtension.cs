namespace DevComponents.WPF.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Interop;

    /// <summary>
    /// Provides extensions that allow for a routine to easily retrieve the true cursor position not
    /// as the cursor positon relative to the active visualized tree. This can be important in
    /// circumstances such as drag drop.
    /// </summary>
    public static class MousePositionExtension
    {
        private const uint MonitorDefaultToNearest = 2;

        /// <summary>
        /// Returns the true cursor position as a Point.
        /// </summary>
        public static Point TrueCursorPosition()
        {
            var lpPoint = new Win32Point();
            // The result is in physical screen pixels, not in WPF device-independent units.
            NativeMethods.GetCursorPos(ref lpPoint);

            return new Point(lpPoint.X, lpPoint.Y);
        }

        /// <summary>
        /// Gets the true cursor position relative to the nearest monitor to the visual provided.
        /// </summary>
        public static Point TrueCursorPositionRelativeToNearestMonitor(this Visual visual)
        {
            Rect monitorRect;
            return TrueCursorPositionRelativeToNearestMonitor(visual, out monitorRect);
        }

        /// <summary>
        /// Gets the true cursor position relative to the nearest monitor to the visual provided as well as the rectangle
        /// in "real" coordinates that the visual occupies.
        /// </summary>
        public static Point TrueCursorPositionRelativeToNearestMonitor(this Visual visual, out Rect monitorRect)
        {
            // Get the true cursor position.
            var tcp = TrueCursorPosition();

            // Throws if the visual is not in a window, since no window handle can then be
            // obtained.
            var win = Window.GetWindow(visual);
            var winInterop = new WindowInteropHelper(win);
            // MonitorDefaultToNearest picks the closest monitor when the window lies on none.
            var monitorHandle = NativeMethods.MonitorFromWindow(winInterop.Handle, MonitorDefaultToNearest);
            if (monitorHandle == IntPtr.Zero)
            {
                // No monitor. This should not happen.
                monitorRect = default(Rect);
                // When no monitor is found the screen position is returned unchanged with an empty
                // rectangle.
                return tcp;
            }

            // Get the monitor info. This will have the rectangle of the monitor specified by the handle.
            var monitorInfo = NativeMethods.GetMonitorInfo(monitorHandle);  
            // Shifts to monitor coordinates: a cursor at (2000, 100) on a monitor whose left edge
            // is 1920 gives (80, 100).
            tcp.Y -= monitorInfo.rcMonitor.Top;
            tcp.X -= monitorInfo.rcMonitor.Left;
            monitorRect = new Rect(monitorInfo.rcMonitor.Left, monitorInfo.rcMonitor.Top,
                                   monitorInfo.rcMonitor.Right - monitorInfo.rcMonitor.Left,
                                   monitorInfo.rcMonitor.Bottom - monitorInfo.rcMonitor.Top);
            return tcp;            
        }

        /// <summary>
        /// Returns the true cursor position as a Point relative to the specified element.
        /// </summary>
        public static Point TrueCursorPosition(this UIElement relativeTo)
        {
            var tcp = TrueCursorPosition();
            // A hidden element has no presentation source, so PointFromScreen would throw; the
            // screen position is returned instead.
            if (relativeTo == null || !relativeTo.IsVisible)
                return tcp;
            try
            {

                return relativeTo.PointFromScreen(tcp);
            }
            catch
            {
                return tcp;   
            }
        }
    }
}

/*
 * Scrolls a ScrollViewer line by line, along one orientation, while a pointer stays near one edge.
 * DoScroll measures the point against a band of bufferSize at each edge of the scroll content and
 * records the direction in _ScrollDirection. It then either scrolls one line and starts a
 * DispatcherTimer, or stops the timer. Each tick repeats the line scroll and applies the latest
 * interval, which shrinks as the pointer nears the edge. The timer stops itself once the offset
 * reaches its limit, and callers call Stop when the drag ends.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace DevComponents.WPF.Controls
{
    class AutoScrollHelper
    {
        #region Private fields

        private readonly Orientation _Orientation;
        private readonly ScrollViewer _ScrollViewer;

        private DispatcherTimer _ScrollTimer;

        private int _ScrollDirection;
        private int _ScrollTimerInterval = 100;

        #endregion //Private fields

        #region Constructor

        public AutoScrollHelper(ScrollViewer scrollViewer, Orientation orientation)
        {
            _ScrollViewer = scrollViewer;
            _Orientation = orientation;
        }

        #endregion // Constructor

        #region Properties

        public bool IsScrolling
        {
            get
            {
                return _ScrollTimer != null && _ScrollTimer.IsEnabled;
            }
        }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// The point arrives in ScrollViewer coordinates and is translated into the
        /// ScrollContentPresenter, or the content, so the bands are measured against the content
        /// area. Vertically, the top band is [0, buffer] and the bottom band is (height - buffer,
        /// height].
        /// </summary>
        public bool DoScroll(Point mousePosition, double bufferSize)
        {
            // The direction is reset on every call, so a point in neither band stops the timer.
            _ScrollDirection = 0;
            double distanceFromEdge = 0.0;

            FrameworkElement realScrollContent = _ScrollViewer.GetFirstDescendent<ScrollContentPresenter>() ?? _ScrollViewer.Content as FrameworkElement;
            if (realScrollContent == null)
            {
                return false;
            }

            Point scrollContentRelativeMousePosition = _ScrollViewer.TranslatePoint(mousePosition, realScrollContent);

            if (_Orientation == Orientation.Vertical)
            {
                if (scrollContentRelativeMousePosition.Y >= 0 && scrollContentRelativeMousePosition.Y <= bufferSize)
                {
                    distanceFromEdge = scrollContentRelativeMousePosition.Y;
                    _ScrollDirection = -1;
                }
                else if (scrollContentRelativeMousePosition.Y > realScrollContent.RenderSize.Height - bufferSize && scrollContentRelativeMousePosition.Y <= realScrollContent.RenderSize.Height)
                {
                    distanceFromEdge = realScrollContent.RenderSize.Height - scrollContentRelativeMousePosition.Y;
                    _ScrollDirection = 1;
                }
            }
            else
            {
                if (scrollContentRelativeMousePosition.X < bufferSize)
                {
                    distanceFromEdge = scrollContentRelativeMousePosition.X;
                    _ScrollDirection = -1;
                }
                else if (scrollContentRelativeMousePosition.X > realScrollContent.RenderSize.Width - bufferSize)
                {
                    distanceFromEdge = realScrollContent.RenderSize.Width - scrollContentRelativeMousePosition.X;
                    _ScrollDirection = 1;
                }
            }

            if (_ScrollDirection != 0)
            {
                return Scroll(distanceFromEdge, bufferSize);
            }
            Stop();

            return false;
        }

        public void Stop()
        {
            if (_ScrollTimer != null && _ScrollTimer.IsEnabled)
            {
                _ScrollTimer.Stop();
            }
        }

        /// <summary>
        /// The formula reduces to 300 * distance / buffer milliseconds, floored at 25. With a
        /// buffer of 20, a distance of 10 gives 150 ms, and a distance of 1 gives 15, raised to 25.
        /// </summary>
        private int GetScrollTimerInterval(double distanceFromEdge, double bufferSize)
        {
            var interval = 300 * (1 - (bufferSize - distanceFromEdge) / bufferSize);
            return (int)Math.Max(interval, 25);
        }

        /// <summary>
        /// The interval is recomputed on every call. A running timer returns true at once and picks
        /// up the new value on its next tick. Otherwise one line is scrolled immediately, and at
        /// the limit the method returns false without starting the timer. The timer is created
        /// once, with a single Tick subscription.
        /// </summary>
        private bool Scroll(double distanceFromEdge, double bufferSize)
        {
            _ScrollTimerInterval = GetScrollTimerInterval(distanceFromEdge, bufferSize);

            if (_ScrollTimer != null && _ScrollTimer.IsEnabled)
            {
                return true;
            }

            if (!Scroll())
            {
                return false;
            }

            if (_ScrollTimer == null)
            {
                _ScrollTimer = new DispatcherTimer();
                _ScrollTimer.Tick += HandleScrollTimerTick;
            }
            _ScrollTimer.Interval = TimeSpan.FromMilliseconds(_ScrollTimerInterval);
            _ScrollTimer.Start();
            return true;
        }

        private bool Scroll()
        {
            if (_ScrollDirection == 0)
            {
                return false;
            }

            if (_Orientation == Orientation.Vertical)
            {
                if (_ScrollDirection < 0)
                {
                    return ScrollUp();
                }
                return ScrollDown();
            }
            if (_ScrollDirection < 0)
            {
                return ScrollLeft();
            }
            return ScrollRight();
        }

        private bool ScrollUp()
        {
            // The 0.001 tolerance absorbs floating-point error in the offset. ScrollDown uses the
            // same tolerance against ExtentHeight - ViewportHeight.
            if (_ScrollViewer.VerticalOffset <= 0.001)
            {
                return false;
            }
            _ScrollViewer.LineUp();
            return true;
        }

        private bool ScrollDown()
        {
            if (_ScrollViewer.VerticalOffset >= _ScrollViewer.ExtentHeight - _ScrollViewer.ViewportHeight - 0.001)
            {
                return false;
            }
            _ScrollViewer.LineDown();
            return true;
        }

        private bool ScrollLeft()
        {
            if (_ScrollViewer.HorizontalOffset <= 0.001)
            {
                return false;
            }
            _ScrollViewer.LineLeft();
            return true;
        }

        private bool ScrollRight()
        {
            if (_ScrollViewer.HorizontalOffset >= _ScrollViewer.ExtentWidth - _ScrollViewer.ViewportWidth - 0.001)
            {
                return false;
            }
            _ScrollViewer.LineRight();
            return true;
        }

        /// <summary>
        /// Stops the timer once no further line can be scrolled. Otherwise it applies the interval
        /// set by the latest DoScroll.
        /// </summary>
        private void HandleScrollTimerTick(object sender, EventArgs e)
        {
            if (!Scroll())
            {
                _ScrollTimer.Stop();
                return;
            }
            _ScrollTimer.Interval = TimeSpan.FromMilliseconds(_ScrollTimerInterval);
        }

        #endregion // Methods
    }
}

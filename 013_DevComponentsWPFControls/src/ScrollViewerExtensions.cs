using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    public static class ScrollViewerExtensions
    {
        /// <summary>
        /// Returns the ActualWidth of the ScrollContentPresenter descendent or the ActualWidth of the
        /// scrollViewer if the content presenter isn't found or it's actual width is zero.
        /// </summary>
        /// <param name="scrollViewer">ScrollViewer</param>
        /// <returns></returns>
        public static double UsableActualWidth(this ScrollViewer scrollViewer)
        {
            var width = 0d;
            // A zero width from the presenter, or a collapsed vertical bar, falls back to the
            // viewer's full ActualWidth.
            if (scrollViewer.ComputedVerticalScrollBarVisibility != Visibility.Collapsed)
            {
                // if we're visible, see if we can get a more accurate size from our scroll content presenter,
                // otherwise just fall back on data that we have

                var scrollContentPresenter = scrollViewer.GetFirstDescendent<ScrollContentPresenter>();
                if (scrollContentPresenter != null)
                {
                    width = scrollContentPresenter.ActualWidth;
                }
            }

            // Zero also covers an element that has not been laid out yet.
            if (width == 0)
            {
                width = scrollViewer.ActualWidth;
            }

            return width;
        }

        /// <summary>
        /// Returns the ActualHeight of the ScrollContentPresenter descendent or the ActualHeight of the
        /// scrollViewer if the content presenter isn't found or it's actual height is zero.
        /// </summary>
        /// <param name="scrollViewer">ScrollViewer</param>
        /// <returns></returns>
        public static double UsableActualHeight(this ScrollViewer scrollViewer)
        {
            var height = 0d;
            // Unlike the width method, this depends on the horizontal scrollbar.
            if (scrollViewer.ComputedHorizontalScrollBarVisibility != Visibility.Collapsed)
            {
                // if we're visible, see if we can get a more accurate size from our scroll content presenter,
                // otherwise just fall back on data that we have

                var scrollContentPresenter = scrollViewer.GetFirstDescendent<ScrollContentPresenter>();
                if (scrollContentPresenter != null)
                {
                    height = scrollContentPresenter.ActualHeight;
                }
            }

            if (height == 0)
            {
                height = scrollViewer.ActualHeight;
            }

            return height;
        }

        /// <summary>
        /// Returns the last viewed sizes of the scroll viewer (adjusted to reflect the scrollbar visibility)
        /// </summary>
        /// <param name="scrollViewer">ScrollViewer</param>
        /// <param name="width">width</param>
        /// <param name="height">height</param>
        public static void GetUsableActualHeightAndWidth(this ScrollViewer scrollViewer, out double width, out double height)
        {
            // If either scrollbar is not collapsed, both sizes come from the presenter, even when
            // they are zero; there is no per-axis zero fallback here.
            if (scrollViewer.ComputedVerticalScrollBarVisibility != Visibility.Collapsed || scrollViewer.ComputedHorizontalScrollBarVisibility != Visibility.Collapsed)
            {
                // if we're visible, see if we can get a more accurate size from our scroll content presenter,
                // otherwise just fall back on data that we have

                var scrollContentPresenter = scrollViewer.GetFirstDescendent<ScrollContentPresenter>();
                if (scrollContentPresenter != null)
                {
                    width = scrollContentPresenter.ActualWidth;
                    height = scrollContentPresenter.ActualHeight;
                    return;
                }
            }

            width = scrollViewer.ActualWidth;
            height = scrollViewer.ActualHeight;
        }
    }
}

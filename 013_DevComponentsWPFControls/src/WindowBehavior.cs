/*
 * Attached property that gives a window a temporary minimum size while it first appears. It takes
 * effect when set to a size with positive width and height on a window that has not loaded yet.
 * Each dimension whose Width or Height is unset and whose current minimum is smaller is raised to
 * the given value through SetCurrentValue. After the Loaded event, a ContextIdle dispatcher
 * callback restores the previous minimums. It also moves SizeToContent away from the dimensions
 * that were raised.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace DevComponents.WPF.Controls
{
    internal static class WindowBehavior
    {
        public static readonly DependencyProperty InitialMinSizeProperty =
            DependencyProperty.RegisterAttached("InitialMinSize", typeof(System.Windows.Size), typeof(WindowBehavior),
                new PropertyMetadata(
                    System.Windows.Size.Empty,
                    (s, e) =>
                    {
                        // The default Size.Empty has negative-infinite sides, so it, and any size
                        // with a zero or negative side, is ignored.
                        var size = (Size)e.NewValue;

                        if (size.Height <= 0d || size.Width <= 0d)
                        {
                            return;
                        }

                        // Only Window targets are supported; the cast throws for any other object.
                        EnsureInitialMinWidthAndHeight((Window)s, size.Height, size.Width);
                    }));

        public static System.Windows.Size GetInitialMinSize(DependencyObject obj)
        {
            return (System.Windows.Size)obj.GetValue(InitialMinSizeProperty);
        }

        public static void SetInitialMinSize(DependencyObject obj, System.Windows.Size value)
        {
            obj.SetValue(InitialMinSizeProperty, value);
        }

        private static void EnsureInitialMinWidthAndHeight(Window window, double initialMinHeight, double initialMinWidth)
        {
            // Only windows that have not loaded are adjusted; setting the property later has no
            // effect.
            if (window.IsLoaded)
            {
                return;
            }

            // NaN marks a dimension that was left alone, so the Loaded handler knows which
            // minimums to restore.
            var previousHeight = Double.NaN;
            var previousWidth = Double.NaN;

            // Applies only when DependencyExtensions.IsUnsetValue reports Height as unset and the
            // current MinHeight is below the requested one.
            if (DependencyExtensions.IsUnsetValue(Window.HeightProperty, window, true) && window.MinHeight < initialMinHeight)
            {
                previousHeight = window.MinHeight;
                window.SetCurrentValue(Window.MinHeightProperty, initialMinHeight);
            }

            if (DependencyExtensions.IsUnsetValue(Window.WidthProperty, window, true) && window.MinWidth < initialMinWidth)
            {
                previousWidth = window.MinWidth;
                window.SetCurrentValue(Window.MinWidthProperty, initialMinWidth);
            }

            // When neither minimum was raised there is nothing to restore, so no Loaded handler is
            // attached.
            if (Double.IsNaN(previousHeight) && Double.IsNaN(previousWidth))
            {
                return;
            }

            window.Loaded += delegate
                {
                    // Queued at ContextIdle, which is below layout and render priority, so it runs
                    // after the first layout with the raised minimums.
                    window.Dispatcher.BeginInvoke(
                        new Action(
                            delegate
                                {
                                    var sizeToContent = window.SizeToContent;

                                    if (!Double.IsNaN(previousHeight))
                                    {
                                        // If height was raised, Height or WidthAndHeight becomes
                                        // Width so height no longer follows content; Manual and
                                        // Width stay as they are.
                                        sizeToContent =
                                            window.SizeToContent == SizeToContent.Manual ||
                                            window.SizeToContent == SizeToContent.Width
                                                ? sizeToContent
                                                : SizeToContent.Width;

                                        window.SetCurrentValue(Window.MinHeightProperty, previousHeight);
                                    }

                                    if (!Double.IsNaN(previousWidth))
                                    {
                                        // Width is then removed the same way: Manual stays, Width
                                        // becomes Manual, and Height or WidthAndHeight becomes
                                        // Height. For example, WidthAndHeight with both sides
                                        // raised goes to Width and then to Manual.
                                        sizeToContent = 
                                            sizeToContent == SizeToContent.Manual
                                                ? sizeToContent
                                                : sizeToContent == SizeToContent.Width
                                                    ? SizeToContent.Manual
                                                    : SizeToContent.Height;

                                        window.SetCurrentValue(Window.MinWidthProperty, previousWidth);
                                    }

                                    // Writes only when the mode changed; SetCurrentValue leaves
                                    // any binding on SizeToContent in place.
                                    if (sizeToContent != window.SizeToContent)
                                    {
                                        window.SetCurrentValue(Window.SizeToContentProperty, sizeToContent);
                                    }
                                }), 
                                DispatcherPriority.ContextIdle);
                };
        }
    }
}

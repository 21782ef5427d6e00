/*
 * Handlers wired to a pane's ScrollViewer events. One turns on horizontal scrolling when the pane
 * is narrower than its content's minimum width. The other scrolls the pane by the mouse wheel
 * unless a control under the pointer should take the wheel itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common.WPF;
using DevComponents.WPF.Controls;

namespace Prirodor.Base.Model
{
    /// <summary>
    /// Metody pro rolování obsahu panelu
    /// </summary>
    public static class PaneScrolling
    {
        /// <summary>
        /// Při změně velikosti ScrollView
        /// </summary>
        public static void OnScrollViewerSizeChange(Node node, ScrollViewer scrollViewer, Grid contentGrid, SizeChangedEventArgs e)
        {
            if (node == null)
            {
                return;
            }
            // Example: with ContentMinWidth 400, a new width of 350 shows the bar, while 400 or
            // more disables it.
            scrollViewer.HorizontalScrollBarVisibility = e.NewSize.Width < node.Pane.ContentMinWidth ? ScrollBarVisibility.Visible : ScrollBarVisibility.Disabled;
            // While the bar is shown the grid is held at the minimum width so it can scroll, and
            // NaN lets it stretch again.
            contentGrid.Width = scrollViewer.HorizontalScrollBarVisibility == ScrollBarVisibility.Visible ? node.Pane.ContentMinWidth : double.NaN;
        }

        /// <summary>
        /// Při otočení kolečka myši na ScrollView
        /// </summary>
        public static void OnScrollViewerMouseWheel(ScrollViewer scrollViewer, object sender, MouseWheelEventArgs e)
        {
            // nerolovat pokud není třeba
            if (scrollViewer.ComputedVerticalScrollBarVisibility != Visibility.Visible)
            {
                return;
            }
            // nepřebírat rolování controlu, u které to funguje, jinak se chová rozbitě když místa nestačí
            var element = e.OriginalSource as UIElement;
            // OriginalSource need not be a UIElement, so the nearest UIElement in the logical tree
            // is used instead.
            if (element == null)
            {
                element = ((DependencyObject)e.OriginalSource).GetLogicalParent<UIElement>();
            }
            if (element != null)
            {
                var scrollable = element.GetParentByInterface<IScrollable>();
                if (scrollable != null && scrollable.CanScrollVertically)
                {
                    return;
                }
                var advGrid = element.GetParent<AdvGrid>();
                // Grids and text boxes keep the wheel only while focused and showing their own
                // vertical bar.
                if (advGrid?.IsKeyboardFocusWithin == true && advGrid.ScrollViewer.ComputedVerticalScrollBarVisibility == Visibility.Visible)
                {
                    return;
                }
                var advTextBox = element.GetParent<AdvTextBox>();
                if (advTextBox?.IsKeyboardFocusWithin == true && advTextBox.VerticalScrollBarVisibility == ScrollBarVisibility.Visible)
                {
                    return;
                }
                var textBox = element.GetParent<TextBox>();
                if (textBox?.IsKeyboardFocusWithin == true && textBox.VerticalScrollBarVisibility == ScrollBarVisibility.Visible)
                {
                    return;
                }
            }
            var senderScrollViewer = (ScrollViewer)sender;
            // Subtracting Delta scrolls up for a positive wheel turn, and Handled keeps outer
            // viewers from scrolling too.
            senderScrollViewer.ScrollToVerticalOffset(senderScrollViewer.VerticalOffset - e.Delta);
            e.Handled = true;
        }
    }
}

/*
 * Lays out the data rows of an AdvGrid host around its row header column. While headers are shown,
 * rows are not arranged by horizontal offset, and the header width comes off the available width.
 * When a row's details section opens or closes, the horizontal scroll data is recomputed later.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents the area of the grid where the data rows are located.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class AdvGridPanel : AdvTabularControlPanel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdvGridPanel"/>.
        /// </summary>
        public AdvGridPanel()
        {
            AddHandler(AdvGridRow.IsDetailsSectionOpenChangedEvent,
                (RoutedEventHandler) HandleRowDetailsSectionOpenChanged);
        }

        /// <inheritdoc/>
        protected internal override bool ShouldArrangeUsingHorizontalOffset()
        {
            // The host is cast directly here, whereas AdjustedAvailableWidth uses an as-cast and
            // accepts a host that is not an AdvGrid.
            return !((AdvGrid) Host).ShowRowHeaders &&
                base.ShouldArrangeUsingHorizontalOffset();
        }

        internal override double AdjustedAvailableWidth
        {
            get
            {
                double adjusted = base.AdjustedAvailableWidth;

                AdvGrid grid = Host as AdvGrid;

                if (grid != null && grid.ShowRowHeaders &&
                    !double.IsNaN(grid.RowHeaderWidth))
                {
                    // For example, 500 available with a 40-wide header leaves 460; a NaN header
                    // width leaves the value unchanged.
                    adjusted -= grid.RowHeaderWidth;
                }

                return adjusted;
            }
        }

        private void HandleRowDetailsSectionOpenChanged(object sender, RoutedEventArgs e)
        {
            // ContextIdle runs after pending layout and render work, so the row's new size is in
            // place before scroll data is rebuilt.
            Dispatcher.BeginInvoke((Action<bool>) UpdateHorizontalScrollData,
                System.Windows.Threading.DispatcherPriority.ContextIdle, false);
        }
    }
}

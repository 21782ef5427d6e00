/*
 * A panel that stacks item containers from top to bottom, taking them from its host's container
 * manager. Only visible containers get space; hidden ones are measured and arranged at zero size.
 * The host is found among the visual ancestors at initialization if it was not assigned, and
 * measure and arrange use it without a null check. Measuring also records the last non-NaN
 * available size for AdjustedAvailableWidth.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    [DesignTimeVisible(false)]
    public class ItemsControlPanel : Panel
    {
        #region Protected Properties

        protected internal IItemsHost Host { get; set; }

        #endregion

        #region Public Properties

        public bool IsVirtualizing
        {
            get
            {
                return Host != null && Host.ItemContainerManager.IsVirtualizing;
            }
        }

        #endregion

        #region Internal Properties

        internal double AvailableHeight { get; set; }

        internal double AvailableWidth { get; set; }

        #endregion

        #region Overrides

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            if (Host == null)
                Host = this.GetVisualParent<IItemsHost>();
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            // The recorded size can be infinite when the parent does not limit this panel.
            if (!double.IsNaN(availableSize.Width))
                AvailableWidth = availableSize.Width;

            if (!double.IsNaN(availableSize.Height))
                AvailableHeight = availableSize.Height;

            double width = 0;
            double height = 0;

            foreach (FrameworkElement item in Host.ItemContainerManager.VisibleContainers)
            {
                item.Measure(availableSize);
                // Example: containers of 100x20 and 80x30 give a desired size of 100x50, the
                // widest width and the summed heights.
                width = Math.Max(width, item.DesiredSize.Width);
                height += item.DesiredSize.Height;
            }

            Size emptySize = new Size();
            foreach (FrameworkElement item in Host.ItemContainerManager.HiddenContainers)
                item.Measure(emptySize);

            return new Size(width, height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Each visible container gets the full final width and its own desired height, placed
            // directly below the one before.
            Rect rect = new Rect(0, 0, finalSize.Width, 0);

            foreach (FrameworkElement element in Host.ItemContainerManager.VisibleContainers)
            {
                rect.Height = element.DesiredSize.Height;
                element.Arrange(rect);
                rect.Y += rect.Height;
            }

            rect.Height = 0;
            rect.Width = 0;
            foreach (FrameworkElement element in Host.ItemContainerManager.HiddenContainers)
                element.Arrange(rect);

            return finalSize;
        }

        #endregion

        #region Virtual Members

        /// <summary>
        /// Derived panels can override this to reserve part of the width. The base returns the
        /// recorded width unchanged.
        /// </summary>
        internal virtual double AdjustedAvailableWidth { get { return AvailableWidth; } }

        #endregion
    }
}

/*
 * Wraps each property in a PropertyGridItem container, tracks which container is selected through
 * routed Selected and Unselected events, and computes the pixel position of the line between the
 * name and value columns. The parent PropertyGrid's FirstColumnWidth picks the mode: NaN sizes the
 * column to the widest generated name column, a value of 1 or less is a fraction of the available
 * width that is re-applied on scroll or size changes, and anything larger is a fixed width.
 * OnApplyTemplate has to run first, because it finds the parent grid and the template's
 * ScrollViewer, which the positioning and scrolling members read.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.ComponentModel;
using DevComponents.WPF.Controls;

namespace DevComponents.WPF.Controls
{
    [DesignTimeVisible(false)]
    public class PropertyGridItemsControl : ItemsControl
    {
        #region Static Dependency Propety

        /// <summary>
        /// Read-only from outside; each change runs HandleGridLinePositionChanged, which stores the
        /// new position as a fraction of the available width.
        /// </summary>
        private static readonly DependencyPropertyKey GridLinePositionPropertyKey =
            DependencyProperty.RegisterReadOnly("GridLinePosition", typeof (double),
                typeof (PropertyGridItemsControl),
                new UIPropertyMetadata(0.0d, (s, e) =>
                {
                    ((PropertyGridItemsControl) s).HandleGridLinePositionChanged((double) e.OldValue,
                        (double) e.NewValue);

                }));

        public static readonly DependencyProperty GridLinePositionProperty = GridLinePositionPropertyKey.DependencyProperty;
        
        #endregion
        /// <summary>
        /// double.MinValue means no fraction is stored yet, so
        /// SetGridLinePositionFromRelativePosition seeds it from FirstColumnWidth.
        /// </summary>
        private double _GridLineRelativePosition = double.MinValue;
        private PropertyGridItem _SelectedItem;
        private ScrollViewer _ScrollViewer;
        static PropertyGridItemsControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof (PropertyGridItemsControl),
                new FrameworkPropertyMetadata(typeof (PropertyGridItemsControl)));
        }

        #region Constructor

        public PropertyGridItemsControl()
        {
            // Passing true also delivers events that a container already marked handled, so
            // _SelectedItem stays current.
            AddHandler(PropertyGridItem.SelectedEvent, new RoutedEventHandler(HandlePropertyGridItemSelected), true);
            AddHandler(PropertyGridItem.UnselectedEvent, new RoutedEventHandler(HandlePropertyGridItemUnselected), true);
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets the actual position in pixels of the separator line between the name and value columns.
        /// </summary>
        public double GridLinePosition
        {
            get { return (double) GetValue(GridLinePositionProperty); }
            private set { SetValue(GridLinePositionPropertyKey, value); }
        }

        /// <summary>
        /// Gets reference to parent DevComponents.WPF.Controls.PropertyGrid element.
        /// </summary>
        public PropertyGrid ParentPropertyGrid { get; private set; }

       /// <summary>
        /// Returns first visible property. Returns null if not property is visible.
       /// </summary>
        public PropertyGridProperty FirstVisibleProperty
        {
            get { return GetFirstVisibleProperty(); }
        }
        #endregion

        #region Public Methods

        public void BringIntoView(PropertyGridProperty property)
        {
            var ctl = (PropertyGridItem)ItemContainerGenerator.ContainerFromItem(property);
            
            if (ctl != null)
                ctl.BringIntoView();
        }

        public void ScrollToTop()
        {
            // Needs a ScrollViewer named "ScrollViewer" in the template, found by OnApplyTemplate.
            _ScrollViewer.ScrollToVerticalOffset(0);
        }

        public void BringToTop(PropertyGridProperty property)
        {
            var ctl = (PropertyGridItem)ItemContainerGenerator.ContainerFromItem(property);
            if (ctl == null)
                return;
            // Scrolling far down first means the following BringIntoView has to scroll upward to
            // reach the item, which places it at the top edge of the viewport.
            _ScrollViewer.ScrollToVerticalOffset(10000);
            ctl.BringIntoView();
        }
        #endregion

        #region Protected Methods

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            ParentPropertyGrid = this.GetVisualParent<PropertyGrid>();
            _ScrollViewer = GetTemplateChild("ScrollViewer") as ScrollViewer;
            // The mode is chosen once per template application, and handlers are added each time
            // this runs.
            if (UsingRelativeGridLinePositioning)
            {
                if (_ScrollViewer != null)
                    _ScrollViewer.ScrollChanged += (s, e) =>
                    {
                        SetGridLinePositionFromRelativePosition();
                    };
                else
                    SizeChanged += (a, b) =>
                    {
                        SetGridLinePositionFromRelativePosition();
                    };
            }
            else
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (UsingAutoGridLinePositioning)
                        SetGridLineAutoPosition();
                    else
                        GridLinePosition = ParentPropertyGrid.FirstColumnWidth + ParentPropertyGrid.InnerLeftMargin;
                }));
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // UIElement items serve as their own containers, and every other item gets a new
            // PropertyGridItem.
            return item is UIElement;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new PropertyGridItem();
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);

            var propertyGridItem = element as PropertyGridItem;
            if (propertyGridItem == null)
                return;

            propertyGridItem.ParentPropertyGrid = ParentPropertyGrid;
            propertyGridItem.Property = item as PropertyGridProperty;
            // A selected property is scrolled into view whenever its container is prepared again,
            // for example after being regenerated.
            if (propertyGridItem.Property != null && propertyGridItem.Property.IsSelected)
                propertyGridItem.BringIntoView();
        }

        protected override void ClearContainerForItemOverride(DependencyObject element, object item)
        {
            var propertyGridItem = element as PropertyGridItem;
            // Detaches the property so a reused container no longer holds the old one.
            if (propertyGridItem != null)
                propertyGridItem.Property = null;

            base.ClearContainerForItemOverride(element, item);
        }

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            // When focus lands on this control itself, it is passed on to the selected item, so
            // keyboard focus goes to the current selection.
            if (_SelectedItem != null && e.OriginalSource == this)
            {
                e.Handled = true;
                _SelectedItem.Focus();
            }
            else
                base.OnGotFocus(e);
        }
        #endregion

        #region Internal Methods

        internal void RefreshGridLinePosition()
        {
            if (UsingRelativeGridLinePositioning)
            {
                // Clearing the stored fraction makes the next step reseed it from
                // FirstColumnWidth.
                _GridLineRelativePosition = double.MinValue;
                SetGridLinePositionFromRelativePosition();
            }
            else if (UsingAutoGridLinePositioning)
                    SetGridLineAutoPosition();
            else
                GridLinePosition = ParentPropertyGrid.FirstColumnWidth + ParentPropertyGrid.InnerLeftMargin;
        }
        #endregion

        #region Private Methods

        private bool UsingRelativeGridLinePositioning
        {
            // For example, 0.35 selects relative mode, while NaN fails this comparison and falls
            // through to the auto check.
            get { return ParentPropertyGrid.FirstColumnWidth <= 1; }
        }

        private bool UsingAutoGridLinePositioning
        {
            get { return double.IsNaN(ParentPropertyGrid.FirstColumnWidth); }
        }

        private void HandleGridLinePositionChanged(double oldValue, double newValue)
        {
            // A position of zero is set when there are no items, and skipping it keeps the stored
            // fraction intact.
            if(GridLinePosition <= 0)
                return;
            // Example: a viewport of 410 and InnerLeftMargin of 10 give an available width of 400,
            // so a position of 130 stores (130 - 10) / 400 = 0.3.
            var availableWidth = GetAvailableWidth();
            _GridLineRelativePosition = (GridLinePosition - ParentPropertyGrid.InnerLeftMargin) / availableWidth;
        }

        private void SetGridLinePositionFromRelativePosition()
        {
            if (!HasItems || ParentPropertyGrid == null)
            {
                GridLinePosition = 0;
                return;
            }
            // On first use, a FirstColumnWidth such as 0.3 becomes the fraction directly.
            if(_GridLineRelativePosition == double.MinValue)
                _GridLineRelativePosition = ParentPropertyGrid.FirstColumnWidth;
            var availableWidth = GetAvailableWidth();
            // Example: a fraction of 0.3 with 400 available and a margin of 10 gives 0.3 * 400 +
            // 10 = 130; setting it runs the change callback, which stores the same 0.3 again.
            GridLinePosition = (_GridLineRelativePosition * availableWidth) + ParentPropertyGrid.InnerLeftMargin;
        }

        private double GetAvailableWidth()
        {
            double availableWidth;
            // ViewportWidth leaves out the vertical scrollbar; ActualWidth is used while the
            // viewport reports zero, such as before layout.
            if (_ScrollViewer != null && _ScrollViewer.ViewportWidth > 0)
                availableWidth = _ScrollViewer.ViewportWidth;
            else
                availableWidth = ActualWidth;
            // The result leaves out the left margin, so callers add it back when turning a
            // fraction into pixels.
            return availableWidth - ParentPropertyGrid.InnerLeftMargin;
        }

        private void SetGridLineAutoPosition()
        {
            double left = 0;
            for (int i = 0; i < Items.Count; i++)
            {
                var container = ItemContainerGenerator.ContainerFromIndex(i);
                // Returns at the first index without a generated container, leaving
                // GridLinePosition unchanged instead of using a partial maximum.
                if (container == null) return;
                var ctl = container as PropertyGridItem;
                if (ctl != null)
                    left = Math.Max(left, ctl.GetNameColumnDesiredWidth());
            }
            // Example: name columns of 80 and 120 with a margin of 10 give a line at 130.
            if (ParentPropertyGrid != null) left += ParentPropertyGrid.InnerLeftMargin;
            GridLinePosition = left;
        }

        private PropertyGridProperty GetFirstVisibleProperty()
        {
            foreach (object prop in Items)
            {
                var ctl = (FrameworkElement)ItemContainerGenerator.ContainerFromItem(prop);
                if (ctl != null && prop is PropertyGridProperty)
                    if (ctl.TranslatePoint(new Point(), this).Y > 0)
                        return (PropertyGridProperty)prop;
            }
            return null;
        }

        private void HandlePropertyGridItemSelected(object sender, RoutedEventArgs e)
        {
            // The cast expects each Selected event to originate from a PropertyGridItem.
            _SelectedItem = (PropertyGridItem) e.OriginalSource;
        }
        private void HandlePropertyGridItemUnselected(object sender, RoutedEventArgs e)
        {
            // Clears only when the item being unselected is the one recorded, so an Unselected
            // event from another item leaves the current selection in place.
            if (_SelectedItem == e.OriginalSource)
                _SelectedItem = null;
        }
        #endregion
    }
}

/*
 * A Canvas that lays out ColumnPresenter children in three groups: right-pinned columns anchored
 * to the viewport's right edge, left-pinned columns from x = 0, and unpinned columns between them,
 * shifted by the horizontal scroll offset and clipped so they never draw over the pinned groups.
 * Initialize must run before measuring does more than the Canvas default. It hooks the scroll
 * viewer and the column definition events, which then trigger re-measure, re-arrange or separator
 * updates. Measure sums column and separator widths and stores the tallest header height on the
 * presenter, which arrange reads back. Pin separators are created lazily, live in the presenter's
 * parent Grid rather than in this panel, and are positioned through a TranslateTransform during
 * arrange.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Contains the ColumnPresenter instances and pin separators.
    /// </summary>
    [DesignTimeVisible(false)]
    public class ColumnsPresenterPanel : Canvas
    {
        /// <summary>
        /// Owner supplying column definitions, scroll viewer and owning grid; null until Initialize
        /// runs.
        /// </summary>
        private ColumnsPresenter _ColumnsPresenter;
        /// <summary>
        /// Separators are created on first need and then kept; they are hidden or shown, never
        /// removed.
        /// </summary>
        private PinnedColumnsSeparator _LeftPinSeparator;
        private PinnedColumnsSeparator _RightPinSeparator;

        /// <summary>
        /// Defaults to 0, so unless set the arranged column height equals the header height alone.
        /// </summary>
        private double _MaxViewportHeight;

        /// <summary>
        /// Initializes new instance of the ColumnsPresenterPanel class.
        /// </summary>
        public ColumnsPresenterPanel()
        {
            // Unpinned columns shifted by scrolling can extend past the panel, so drawing is
            // clipped to its bounds.
            ClipToBounds = true;
        }

        /// <summary>
        /// Gets refernece to left pin separator.
        /// </summary>
        internal PinnedColumnsSeparator LeftPinSeparator { get { return _LeftPinSeparator; } }
        /// <summary>
        /// Gets reference to right pin separator.
        /// </summary>
        internal PinnedColumnsSeparator RightPinSeparator { get { return _RightPinSeparator; } }

        /// <summary>
        /// Gets width of left pinn separator.
        /// </summary>
        internal double LeftPinSeparatorWidth
        {
            get
            {
                if(_LeftPinSeparator!=null)
                {
                    // Measuring on demand gives a usable DesiredSize even before the layout pass
                    // has reached the separator.
                    if (!_LeftPinSeparator.IsMeasureValid)
                        _LeftPinSeparator.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    return _LeftPinSeparator.DesiredSize.Width;
                }
                
                // No separator has been created yet, so it takes no space.
                return 0;
            }
        }

        /// <summary>
        /// Gets width of right pinn separator.
        /// </summary>
        internal double RightPinSeparatorWidth
        {
            get
            {
                if (_RightPinSeparator!=null)
                {
                    if (!_RightPinSeparator.IsMeasureValid)
                        _RightPinSeparator.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    return _RightPinSeparator.DesiredSize.Width;
                }
                
                return 0;
            }
        }

        /// <summary>
        /// Gets or sets the height of the viewport. When defined it overrides the height of the
        /// columns to ensure all columns have the same height for proper rendering.
        /// </summary>
        internal double MaxViewportHeight
        {
            get { return _MaxViewportHeight; }
            set
            {
                // Negative values are ignored; NaN passes the check and makes arrange fall back to
                // the final size height.
                if(value==_MaxViewportHeight || value<0)
                    return;
                _MaxViewportHeight = value;
                InvalidateMeasure();
            }
        }

        /// <summary>
        /// Initializes the panel from owner.
        /// </summary>
        /// <param name="columnsPresenter">Reference to columns presenter instance.</param>
        internal void Initialize(ColumnsPresenter columnsPresenter)
        {
            // Must be set before the subscriptions below, because EnsureColumnPinSeparators reads
            // it.
            _ColumnsPresenter = columnsPresenter;
            if(_ColumnsPresenter.ColumnScroll!=null)
                _ColumnsPresenter.ColumnScroll.ScrollChanged += HandleScrollChanged;
            if (_ColumnsPresenter.ColumnDefinitions != null)
                NotifyColumnDefinitionsChanged(null, _ColumnsPresenter.ColumnDefinitions);
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            if (_ColumnsPresenter == null || _ColumnsPresenter.ColumnDefinitions==null)
                return base.MeasureOverride(availableSize);
            ColumnDefinitionCollection columnDefinitions = _ColumnsPresenter.ColumnDefinitions;
            if (columnDefinitions == null)
                return base.MeasureOverride(availableSize);
            int alternationIndex = 0;
            int alternationCount = columnDefinitions.AlternationCount;
            double totalWidth = 0;
            double maxDesiredHeight = 0;
            double maxHeaderHeight = 0;
            // The using block ends the suspension when measuring finishes, even if a column
            // throws.
            using (columnDefinitions.SuspendRenderDataInvalidated(false))
            {
                // Only presenters not collapsed are measured and counted toward width, height and
                // alternation.
                foreach (ColumnPresenter columnPresenter in InternalChildren.OfType<ColumnPresenter>().Where(c => c.Visibility != Visibility.Collapsed))
                {
                    MeasureColumn(columnPresenter, availableSize.Height);
                    Size columnSize = columnPresenter.DesiredSize;
                    maxDesiredHeight = Math.Max(columnSize.Height, maxDesiredHeight);
                    maxHeaderHeight = Math.Max(columnPresenter.HeaderHeight, maxHeaderHeight);
                    // Same width rule as GetArrangeWidth, so the measured total matches the sum of
                    // the arranged widths.
                    if (!double.IsNaN(columnPresenter.ColumnDefinition.PixelWidth))
                        totalWidth += columnPresenter.ColumnDefinition.PixelWidth;
                    else
                        totalWidth += columnPresenter.DesiredSize.Width;
                    // Example: with AlternationCount 3 the visible columns get 0, 1, 2, 0, 1, and
                    // so on; a count of 0 or 1 clears any index set before.
                    if (alternationCount > 1)
                    {
                        columnPresenter.AlternationIndex = alternationIndex++;
                        if (alternationIndex >= alternationCount)
                            alternationIndex = 0;
                    }
                    else
                        columnPresenter.ClearValue(ColumnPresenter.AlternationIndexProperty);
                }
            }

            // ArrangeOverride reads this back to add the header to MaxViewportHeight.
            _ColumnsPresenter.HeaderHeight = maxHeaderHeight;

            // Adjust width to account for separator widths
            if (_LeftPinSeparator != null)
            {
                // Separators are measured on every pass so their width is current for the total
                // below.
                _LeftPinSeparator.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                totalWidth += _LeftPinSeparator.DesiredSize.Width;
            }

            if(_RightPinSeparator!=null)
            {
                _RightPinSeparator.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                totalWidth += _RightPinSeparator.DesiredSize.Width;
            }

            // Height is the tallest column, not MaxViewportHeight; that value only affects
            // arrange.
            return new Size(totalWidth, maxDesiredHeight);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Arrange filters on the definition's visibility, while measure filters on the
            // presenter's.
            ColumnPresenter[] presenters = InternalChildren.OfType<ColumnPresenter>().Where(c => c.ColumnDefinition.Visibility != Visibility.Collapsed).ToArray();

            // A finite MaxViewportHeight gives every column the same height, header plus viewport,
            // instead of the panel's height.
            double height = double.IsNaN(MaxViewportHeight) || double.IsInfinity(MaxViewportHeight) ? finalSize.Height : Math.Max(0, _ColumnsPresenter.HeaderHeight + MaxViewportHeight);

            Rect arrangeRect = new Rect(0, 0, 0, height);
            double leftArrangeExtent = 0;
            double rightArrangeExtent = finalSize.Width;
            // MinValue marks that no right-pinned column was seen; it also keeps the right clip
            // check below false.
            double viewportWidth = double.MinValue;
            // Right pin columns
            foreach (ColumnPresenter col in presenters.Where(c => c.ColumnDefinition.Pin == ColumnPin.Right).Reverse())
            {
                // A column that was unpinned earlier may still hold a clip from the unpinned loop.
                col.ClearValue(ClipProperty);
                if (viewportWidth == double.MinValue) // update on first loop for performance
                {
                    viewportWidth = GetViewportWidthPixels();
                    arrangeRect.X = viewportWidth;
                }
                arrangeRect.Width = GetArrangeWidth(col);
                arrangeRect.X -= arrangeRect.Width;
                col.Arrange(arrangeRect);
                // After this loop rightArrangeExtent holds the left edge of the right
                // pinned group; scrolling columns are clipped at this edge.
                rightArrangeExtent = arrangeRect.X;
            }
            // Continuing the example, a 4 px separator is placed at 356, and unpinned columns are
            // clipped from there.
            if (viewportWidth != double.MinValue && _RightPinSeparator != null)
            {
                arrangeRect.X = arrangeRect.X - _RightPinSeparator.DesiredSize.Width;
                // The separator is a child of the Grid, not this panel, so it is moved by
                // translation instead of Arrange.
                _RightPinSeparator.GetTransform<TranslateTransform>(true).X = arrangeRect.X;
                _RightPinSeparator.Height = height;
                rightArrangeExtent = arrangeRect.X;
            }

            arrangeRect.X = 0;
            // Left pinned columns
            foreach (ColumnPresenter col in presenters.Where(c => c.ColumnDefinition.Pin == ColumnPin.Left))
            {
                // Clears any clip left from a time this column was unpinned.
                col.ClearValue(ClipProperty);
                arrangeRect.Width = GetArrangeWidth(col);
                col.Arrange(arrangeRect);
                arrangeRect.X += arrangeRect.Width;
                leftArrangeExtent = arrangeRect.X;
            }

            // This runs whenever the separator exists; a collapsed separator measures to zero
            // width and adds no offset.
            if (_LeftPinSeparator != null)
            {
                _LeftPinSeparator.Height = height;
                _LeftPinSeparator.GetTransform<TranslateTransform>(true).X = arrangeRect.X;
                arrangeRect.X = arrangeRect.X + _LeftPinSeparator.DesiredSize.Width;
                leftArrangeExtent = arrangeRect.X;
            }

            ScrollViewer viewer = _ColumnsPresenter.ColumnScroll;
            if (viewer != null)
                arrangeRect.X -= Math.Round(viewer.HorizontalOffset);
            // Regular columns
            foreach (ColumnPresenter col in presenters.Where(c => c.ColumnDefinition.Pin == ColumnPin.NotPinned))
            {
                arrangeRect.Width = GetArrangeWidth(col);
                Rect r = new Rect(0, 0, arrangeRect.Width, arrangeRect.Height);
                // Example: extent 356, column at 300, width 100: visible width becomes 56; a
                // column wholly past the extent gets width 0.
                if (rightArrangeExtent < viewportWidth) // Clip out right pin override the width of the control.
                {
                    if (arrangeRect.X + arrangeRect.Width > rightArrangeExtent)
                        r.Width = Math.Max(0, rightArrangeExtent - arrangeRect.X);
                }
                // Example: left extent 104, column scrolled to 54: r.X = 50, hiding the part under
                // the left pinned group.
                if (leftArrangeExtent > 0) // clip out the region in end of left pin part
                {
                    if (arrangeRect.X < leftArrangeExtent)
                        r.X = leftArrangeExtent - arrangeRect.Left;
                }
                // A clip is set only when something is actually cut off, otherwise any old clip is
                // removed.
                if (r.X > 0 || r.Width < arrangeRect.Width)
                    col.Clip = new RectangleGeometry(r);
                else
                    col.ClearValue(ClipProperty);
                col.Arrange(arrangeRect);
                arrangeRect.X += arrangeRect.Width;
            }

            return finalSize;
        }

        /// <summary>
        /// Detaches from the old collection before attaching to the new one, so an old collection
        /// no longer drives this panel.
        /// </summary>
        internal void NotifyColumnDefinitionsChanged(ColumnDefinitionCollection oldDefinitions, ColumnDefinitionCollection newDefinitions)
        {
            if (oldDefinitions != null)
            {
                oldDefinitions.RenderDataInvalidated -= HandleColumnDefinitionsRenderDataInvalidated;
                oldDefinitions.PropertyChanged -= HandleColumnDefinitionsPropertyChanged;
                oldDefinitions.CollectionChanged -= HandleColumnDefinitionsCollectionChanged;
            }
            if (newDefinitions != null)
            {
                newDefinitions.RenderDataInvalidated += HandleColumnDefinitionsRenderDataInvalidated;
                newDefinitions.PropertyChanged += HandleColumnDefinitionsPropertyChanged;
                newDefinitions.CollectionChanged += HandleColumnDefinitionsCollectionChanged;
            }

            EnsureColumnPinSeparators();
        }

        /// <summary>
        /// Adding or removing definitions can change which pinned groups exist.
        /// </summary>
        private void HandleColumnDefinitionsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            EnsureColumnPinSeparators();
        }

        /// <summary>
        /// Returns width of the column as will be used when arranging the columns in ArrangeOverride
        /// </summary>
        protected virtual double GetArrangeWidth(ColumnPresenter column)
        {
            // Virtual; an override should stay consistent with the width rule used in
            // MeasureOverride.
            if (column.Visibility == Visibility.Collapsed)
                return 0;
            if (!double.IsNaN(column.ColumnDefinition.PixelWidth))
                return column.ColumnDefinition.PixelWidth;
            return column.DesiredSize.Width;
        }

        private static void MeasureColumn(ColumnPresenter column, double measureHeight)
        {
            double pixelWidth = column.ColumnDefinition.PixelWidth;
            bool auto = column.ColumnDefinition.IsAutoSizing;
            // Auto-sizing columns, or those without a pixel width, get unlimited width so they
            // report their natural width.
            double measureWidth = auto || double.IsNaN(pixelWidth) ? double.PositiveInfinity : pixelWidth;
            column.Measure(new Size(measureWidth, measureHeight));
            if (auto)
                column.ColumnDefinition.RegisterWidthForAutoSize(column.DesiredSize.Width, false);
        }
        
        /// <summary>
        /// Returns the right edge used to anchor the right-pinned columns, in this panel's
        /// coordinates.
        /// </summary>
        private double GetViewportWidthPixels()
        {
            double width = 0;
            IItemsHost ownerGrid = _ColumnsPresenter.ColumnsOwner as IItemsHost;
            if (ownerGrid != null)
            {
                ItemsControlPanel panel = ownerGrid.ItemsHost as ItemsControlPanel;
                if (panel != null)
                {
                    // Maps the items host's available width into this panel's coordinates; the
                    // result includes the offset between the two elements.
                    Rect r = TransformToVisual(panel).TransformBounds(new Rect(0, 0, panel.AvailableWidth, 20));
                    return r.Width - r.X;
                }
            }

            // Reaching here, width is still 0, so it falls back to the scroll viewer's usable
            // width.
            if (width == 0 || double.IsNaN(width))
                width = _ColumnsPresenter.ColumnScroll.UsableActualWidth();
            AdvGrid advGrid = ownerGrid as AdvGrid;
            if (advGrid != null)
                width -= advGrid.RowHeaderWidth; // row header is in the grid and that should be subtracted this way.

            return width;
        }

        /// <summary>
        /// Events before loading are ignored.
        /// </summary>
        private void HandleColumnDefinitionsRenderDataInvalidated(object sender, ColumnRenderDataInvidatedEventArgs e)
        {
            if (!IsLoaded)
                return;

            // Only visibility and pin changes can change which separators are needed; every reason
            // still re-measures.
            if(e.Reason== ColumnRenderDataInvlidatedReason.ColumnVisibility || e.Reason == ColumnRenderDataInvlidatedReason.ColumnPinChanged)
            {
                EnsureColumnPinSeparators();
            }
           
            InvalidateMeasure();
        }

        private void HandleColumnDefinitionsPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Alternation indices are assigned during measure, so a new count needs a new measure
            // pass.
            if (e.Property == ColumnDefinitionCollection.AlternationCountProperty)
            {
                this.InvalidateMeasure();
            }
        }

        private void HandleScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // ScrollChanged is routed and bubbles from nested scroll viewers, so only the owner's
            // own viewer counts.
            if (e.OriginalSource == _ColumnsPresenter.ColumnScroll)
            {
                // The horizontal offset is only applied in arrange, so re-arranging is enough;
                // vertical changes are ignored.
                if (e.HorizontalChange != 0 || e.ViewportWidthChange != 0 || e.ExtentWidthChange != 0)
                    InvalidateArrange();
            }
        }

        private void EnsureColumnPinSeparators()
        {
            // Without an owner or definitions there is nothing to place separators against.
            if (_ColumnsPresenter == null || _ColumnsPresenter.ColumnDefinitions == null || _ColumnsPresenter.ColumnsOwner == null)
                return;
            Visibility leftSeparatorVisibility = Visibility.Collapsed;
            Visibility rightSeparatorVisibility = Visibility.Collapsed;
            ColumnDefinition[] pinnedLeftColumns = _ColumnsPresenter.ColumnDefinitions.LeftPinColumns.ToArray();
            ColumnDefinition[] pinnedRightColumns = _ColumnsPresenter.ColumnDefinitions.RightPinColumns.ToArray();

            if (pinnedLeftColumns.HasItems())
            {
                if (_LeftPinSeparator == null)
                    _LeftPinSeparator = CreatePinnedColumnsSeparator(ColumnPin.Left);
                leftSeparatorVisibility = Visibility.Visible;
                // The left separator tracks the innermost left-pinned column, the one next to the
                // scrolling area.
                _LeftPinSeparator.AdjacentPinnedColumn = pinnedLeftColumns.LastOrDefault();
            }
            else if (_LeftPinSeparator != null)
                _LeftPinSeparator.AdjacentPinnedColumn = null;

            if (pinnedRightColumns.HasItems())
            {
                if (_RightPinSeparator == null)
                    _RightPinSeparator = CreatePinnedColumnsSeparator(ColumnPin.Right);
                rightSeparatorVisibility = Visibility.Visible;
                // The right separator tracks the first right-pinned column, likewise next to the
                // scrolling area.
                _RightPinSeparator.AdjacentPinnedColumn = pinnedRightColumns.FirstOrDefault();
            }
            else if (_RightPinSeparator != null)
                _RightPinSeparator.AdjacentPinnedColumn = null;

            // When the owner hides separators, their bound Visibility is left as it is.
            if (!_ColumnsPresenter.ColumnsOwner.ShowPinnedColumnOrRowSeparator)
                return;
            if (_LeftPinSeparator != null)
                _LeftPinSeparator.SetCurrentValue(VisibilityProperty, leftSeparatorVisibility);
            if (_RightPinSeparator != null)
                _RightPinSeparator.SetCurrentValue(VisibilityProperty, rightSeparatorVisibility);
        }

        private PinnedColumnsSeparator CreatePinnedColumnsSeparator(ColumnPin pin)
        {
            // Left and top alignment make the TranslateTransform X set in arrange an offset from
            // the left of the separator's Grid cell.
            PinnedColumnsSeparator separator = new PinnedColumnsSeparator
            {
                Pin = pin,
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top
            };
            // The separator takes the presenter's Grid cell and spans so it overlays the same
            // area.
            Grid.SetColumn(separator, Grid.GetColumn(_ColumnsPresenter));
            Grid.SetRow(separator, Grid.GetRow(_ColumnsPresenter));
            Grid.SetColumnSpan(separator, Grid.GetColumnSpan(_ColumnsPresenter));
            Grid.SetRowSpan(separator, Grid.GetRowSpan(_ColumnsPresenter));
            if (_ColumnsPresenter.ColumnsOwner.ScrollViewer != null)
                separator.Bind(MarginProperty, _ColumnsPresenter.ColumnsOwner.ScrollViewer, ScrollViewer.ComputedHorizontalScrollBarVisibilityProperty, BindingMode.OneWay, ColumnsPresenterHeightConverter.Default, this);
            separator.Bind(VisibilityProperty, _ColumnsPresenter.ColumnsOwner, "ShowPinnedColumnOrRowSeparator", BindingMode.OneWay, BooleanToVisibilityConverter.Default);
            // The separator is added to the presenter's parent Grid, or else to the first Grid
            // inside the presenter.
            Grid grid = VisualTreeHelper.GetParent(_ColumnsPresenter) as Grid;
            if (grid == null)
                grid = _ColumnsPresenter.GetFirstDescendent<Grid>();
            grid.Children.Add(separator);
            return separator;
        }

        /// <summary>
        /// Turns the horizontal scroll bar's visibility into a bottom margin for the separators;
        /// the binding passes the panel as the parameter.
        /// </summary>
        private class ColumnsPresenterHeightConverter : ValueConverterBase<ColumnsPresenterHeightConverter>
        {
            public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                Visibility visibility = (Visibility) value;
                // Only Collapsed gives no margin; Hidden is treated like Visible.
                if (visibility == Visibility.Collapsed)
                    return new Thickness(); // Horizontal bar not visible.
                ColumnsPresenterPanel panel = (ColumnsPresenterPanel) parameter;
                ScrollBar bar = panel._ColumnsPresenter.ColumnsOwner.ScrollViewer.GetFirstDescendent<ScrollBar>(sb => sb.Orientation == Orientation.Horizontal);
                if (bar != null && bar.IsLoaded)
                    return new Thickness(0, 0, 0, bar.RenderSize.Height);
                // Just in the case the layout pass has not run recalc at later point and inform the separators again...
                panel.Dispatcher.BeginInvoke(new Action<ColumnsPresenterPanel>(EnsurePinnedColumnsSeparatorMargin), System.Windows.Threading.DispatcherPriority.ContextIdle, panel);
                return new Thickness();
            }

            /// <summary>
            /// Applies the deferred margin to both separators once the horizontal bar has loaded;
            /// SetCurrentValue keeps the margin binding in place.
            /// </summary>
            static void EnsurePinnedColumnsSeparatorMargin(ColumnsPresenterPanel panel)
            {
                ScrollBar bar = panel._ColumnsPresenter.ColumnsOwner.ScrollViewer.GetFirstDescendent<ScrollBar>(sb => sb.Orientation == Orientation.Horizontal);
                if(bar!=null && bar.IsLoaded)
                {
                    if (panel.LeftPinSeparator != null)
                        panel.LeftPinSeparator.SetCurrentValue(MarginProperty, new Thickness(0, 0, 0, bar.RenderSize.Height));
                    if (panel.RightPinSeparator != null)
                        panel.RightPinSeparator.SetCurrentValue(MarginProperty, new Thickness(0, 0, 0, bar.RenderSize.Height));
                }
            }
        }
    }
}

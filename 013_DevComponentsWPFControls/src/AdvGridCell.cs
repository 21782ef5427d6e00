/*
 * Lays out the cells of one table row horizontally, with support for pinned columns and cell
 * virtualization, and defines the grid-specific cell and cell panel. AdvCellPanel keeps its cells
 * in a private CellCollection. Connect subscribes to column render-data and scroll events and
 * realizes cells. Column changes are routed to CellCollection.Update, which decides per column
 * whether a cell is realized, recycled, created or parked as virtualized. Measure then sizes the
 * realized cells in column order. Arrange places right-pinned cells from the right edge,
 * left-pinned cells from the left edge, and clips the scrolling cells between them.
 * AdvGridCellPanel adds grouping indentation, header-aware right bounds and a slightly widened
 * layout clip.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.Generic;
using System.Linq;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents cell with inside of AdvGrid.
    /// </summary>
    [DesignTimeVisible(false)]
    public class AdvGridCell : AdvCellControl
    {
        /// <summary>
        /// Gets or sets the distance cells should be offset within a grouped column.
        /// </summary>
        internal double InnerOffsetWidth
        {
            // Read by AdvGridCellPanel.MeasureCell's caller chain; the panel clears it before each
            // measure and sets it only for the first realized column while grouping.
            get { return (double)GetValue(InnerOffsetWidthProperty); }
            // SetCurrentValue changes the effective value without replacing a binding or local
            // value set on the property.
            set { SetCurrentValue(InnerOffsetWidthProperty, value); }
        }

        internal static readonly DependencyProperty InnerOffsetWidthProperty =
            DependencyProperty.Register("InnerOffsetWidth", typeof(double), typeof(AdvGridCell), new UIPropertyMetadata(0d));

        #region Dynamic Resources
        /// <summary>
        /// Resource keys are all owned by AdvGridCell, so theme dictionaries resolve them against
        /// this type.
        /// </summary>
        public static readonly ComponentResourceKey PaddingKey;
        public static readonly ComponentResourceKey ForegroundKey;

        public static readonly ComponentResourceKey IsSelectedBorderBrushKey;
        public static readonly ComponentResourceKey IsSelectedBackgroundKey;

        public static readonly ComponentResourceKey IsHighlightedBorderBrushKey;
        public static readonly ComponentResourceKey IsHighlightedBackgroundKey;

        public static readonly ComponentResourceKey SelectedForegroundKey;
        public static readonly ComponentResourceKey HighlightForegroundKey;

        public static readonly ComponentResourceKey SelectedInactiveBackgroundKey;
        public static readonly ComponentResourceKey SelectedInactiveBorderBrushKey;

        public static readonly ComponentResourceKey ErrorTemplateKey;
        #endregion
        #region Dynamic Resources Initialization
        /// <summary>
        /// Creates every resource key before any instance exists, then makes AdvGridCell look up
        /// its own default style and start editing on double-click or key press unless overridden.
        /// </summary>
        static AdvGridCell()
        {
            PaddingKey = new ComponentResourceKey(typeof(AdvGridCell), "PaddingKey");
            ForegroundKey = new ComponentResourceKey(typeof(AdvGridCell), "ForegroundKey");

            IsSelectedBorderBrushKey = new ComponentResourceKey(typeof(AdvGridCell), "IsSelectedBorderBrushKey");
            IsSelectedBackgroundKey = new ComponentResourceKey(typeof(AdvGridCell), "IsSelectedBackgroundKey");

            IsHighlightedBorderBrushKey = new ComponentResourceKey(typeof(AdvGridCell), "IsHighlightedBorderBrushKey");
            IsHighlightedBackgroundKey = new ComponentResourceKey(typeof(AdvGridCell), "IsHighlightedBackgroundKey");

            SelectedForegroundKey = new ComponentResourceKey(typeof(AdvGridCell), "SelectedForegroundKey");
            HighlightForegroundKey = new ComponentResourceKey(typeof(AdvGridCell), "SelectedInactiveForegroundKey");

            SelectedInactiveBackgroundKey = new ComponentResourceKey(typeof(AdvGridCell), "SelectedInactiveBackgroundKey");
            SelectedInactiveBorderBrushKey = new ComponentResourceKey(typeof(AdvGridCell), "InactiveSelectionBoxBorderBrushKey");

            ErrorTemplateKey = new ComponentResourceKey(typeof(AdvGridCell), "ErrorTemplateKey");

            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(AdvGridCell), new FrameworkPropertyMetadata(typeof(AdvGridCell)));
            AdvCellControl.BeginEditTriggerModeProperty.OverrideMetadata(typeof(AdvGridCell), new FrameworkPropertyMetadata(BeginEditTriggerMode.DoubleClickOrKeyDown));
        }
        #endregion

        /// <summary>
        /// A cell whose row is not attached to a table falls back to the base rule.
        /// </summary>
        protected internal override bool IsSelectableInternal
        {
            get
            {
                if (ParentRow != null)
                {
                    // The parent table is cast to AdvGrid, so this override assumes grid cells
                    // only live in an AdvGrid.
                    var selectionUnit = ((AdvGrid)ParentRow.ParentTable).SelectionUnit;
                    // With row-level or no selection, individual cells never report themselves
                    // selectable.
                    if (selectionUnit == AdvGridSelectionUnit.Row || selectionUnit == AdvGridSelectionUnit.None)
                        return false;
                }
                return base.IsSelectableInternal;
            }
        }
    }

    [DesignTimeVisible(false)]
    public class AdvCellPanel : Panel
    {
        #region Private variables

        /// <summary>
        /// Holds the realized cells by pin-ordered column index plus the pool of virtualized cells
        /// kept for reuse.
        /// </summary>
        private readonly CellCollection _CellCollection = new CellCollection();

        private AdvRowControl _ParentRow;

        /// <summary>
        /// Set while a dispatcher update is queued, so repeated requests collapse into one call to
        /// CellCollection.Update.
        /// </summary>
        private bool _IsUpdateCellsPending;

        #endregion

        /// <summary>
        /// Shared by every panel: the number of most recently virtualized cells
        /// CleanUpVirtualizedCells keeps as children for recycling.
        /// </summary>
        public static int NumberVirtualizedCellsToKeep = 8;

        #region Properties

        internal AdvRowControl ParentRow
        {
            // Found lazily by walking up the visual tree on first use and then cached until
            // reassigned.
            get { return _ParentRow ?? (_ParentRow = this.GetVisualParent<AdvRowControl>(null, true, false)); }
            set { _ParentRow = value; }
        }

        protected bool IsVirtualizing
        {
            // Virtualizing is on only when a table is present, its VirtualizingMode is not None
            // and it has not suppressed cell virtualization.
            get { return ParentRow != null && ParentRow.ParentTable != null && ParentRow.ParentTable.VirtualizingMode != VirtualizingMode.None && !ParentRow.ParentTable.SuppressCellVirtualization; }
        }

        protected bool IsFirstVisibleColumnRealized
        {
            get { return _CellCollection.IsFirstVisibleColumnRealized; }
        }

        internal bool IsConnected { get; private set; }

        #endregion

        /// <summary>
        /// Sums the widths of realized cells in column order and takes the tallest height. While
        /// disconnected the panel asks for no space at all.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            if (!IsConnected)
                return new Size();

            if (InternalChildren.Count == 0)
                return base.MeasureOverride(availableSize);

            var index = 0;
            var totalWidth = 0d;
            var totalHeight = 0d;
            // The cell definitions' render-data invalidation is suspended for the duration of the
            // loop through a disposable scope, which ends before the separators are added.
            using (ParentRow.CellDefinitions.SuspendRenderDataInvalidated(false))
            {
                foreach (var cell in _CellCollection.RealizedCells)
                {
                    // index counts realized cells only, so a derived MeasureCell sees 0 for the
                    // first realized cell, not for the first column.
                    var measuredSize = MeasureCell(cell, availableSize.Height, index++);
                    totalWidth += measuredSize.Width;
                    totalHeight = Math.Max(totalHeight, measuredSize.Height);
                }
            }

            var container = ParentRow.CellsColumnsPresenter;
            if (container != null)
                totalWidth += (container.RightPinSeparatorWidth + container.LeftPinSeparatorWidth);

            // Width is capped to a finite available width. For example, cells totalling 700 in 600
            // available report 600, while an infinite width reports the full 700.
            if (!double.IsInfinity(availableSize.Width) && totalWidth > availableSize.Width)
                totalWidth = availableSize.Width;
  
            return new Size(totalWidth, totalHeight);
        }

        /// <summary>
        /// Arranges in three passes: right-pinned cells from the end, left-pinned cells from the
        /// start, then the scrolling middle cells. Virtualized cells get a zero-width slot last.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            if (!IsConnected)
                return new Size();

            if (InternalChildren.Count == 0)
                return base.ArrangeOverride(finalSize);

            var totalRect = new Rect(0, 0, 0, finalSize.Height);
            var leftBoundry = 0.0d;
            var rightBoundry = double.PositiveInfinity;
            var rightMostBoundry = 0.0d;
            var rightPinCount = 0;
            var leftPinCount = 0;

            var scrollingMustBePhysical = false;
            var itemsHost = ParentRow.ParentTable.ItemsHost as AdvTabularControlPanel;
            if (itemsHost != null)
                scrollingMustBePhysical = !itemsHost.ShouldArrangeUsingHorizontalOffset();

            var columnOffset = ParentRow.ParentTable.ScrollViewer != null ? ParentRow.ParentTable.ScrollViewer.HorizontalOffset : 0;

            var realizedCells = _CellCollection.RealizedCells.ToArray();
            // Walks backwards and stops at the first cell that is not right-pinned, so
            // right-pinned cells must be the trailing entries of the pin-ordered columns.
            for (var i = realizedCells.Length - 1; i >= 0; i--)
            {
                var cell = realizedCells[i];
                if (cell == null || cell.CellDefinition.Pin != ColumnPin.Right)
                    break;

                rightPinCount++;
                cell.ClearValue(ClipProperty);

                // The right boundary is computed once, for the last cell. For example, a boundary
                // of 500 with right-pinned widths 60 then 50 places them at 440 and 390.
                if (rightMostBoundry == 0.0d)
                {
                    rightMostBoundry = GetRightBoundary();
                    totalRect.X = rightMostBoundry;
                    if (!scrollingMustBePhysical)
                        totalRect.X += columnOffset;
                }

                totalRect.Width = GetArrangeWidth(cell, i);

                totalRect.X -= totalRect.Width;
                cell.Arrange(totalRect);
            }

            // A non-zero X means right-pinned cells were placed. Their left edge minus the
            // separator becomes the clip limit for scrolling cells; otherwise rightBoundry stays
            // infinite.
            if (totalRect.X != 0)
            {
                rightBoundry = totalRect.X;
                if (ParentRow.CellsColumnsPresenter != null)
                    rightBoundry -= ParentRow.CellsColumnsPresenter.RightPinSeparatorWidth;
                totalRect.X = 0;
            }

            // Left-pinned cells are the leading entries and are laid out left to right from 0,
            // unclipped.
            for (var i = 0; i < realizedCells.Length; i++)
            {
                var cell = realizedCells[i];
                if (cell == null || cell.CellDefinition.Pin != ColumnPin.Left)
                    break;

                leftPinCount++;
                cell.ClearValue(ClipProperty);
                totalRect.Width = GetArrangeWidth(cell, i);
                cell.Arrange(totalRect);
                totalRect.X += totalRect.Width;
            }

            if (leftPinCount > 0)
            {
                var container = ParentRow.CellsColumnsPresenter;
                if (container != null)
                    totalRect.X += container.LeftPinSeparatorWidth;

                // Scrolling cells are clipped where they pass under the left-pinned area plus its
                // separator.
                leftBoundry = totalRect.X;
            }

            // Skips the total width of leading virtualized columns so realized cells start at
            // their true horizontal position.
            totalRect.X += GetStartingPositionAdjustmentForNonPinnedCells();
            if (scrollingMustBePhysical)
               totalRect.X -= Math.Round(columnOffset);

            var lengthOfVisibleCells = realizedCells.Length - rightPinCount;
            for (var i = leftPinCount; i < lengthOfVisibleCells; i++)
            {
                var cell = realizedCells[i];
                if (cell == null)
                    continue;

                totalRect.Width = GetArrangeWidth(cell, i);

                // With leftBoundry 100 and a cell at X 80 of width 50, localeLeft is 20. That
                // hides the part under the left-pinned area, and the clip then starts at 20.
                var localeLeft = totalRect.X < leftBoundry ? leftBoundry - totalRect.Left : 0;
                // The visible width is cut at rightBoundry, never below 0. Cells wholly inside
                // both bounds get no clip.
                var localRight = totalRect.X + totalRect.Width > rightBoundry ?  Math.Max(0, rightBoundry - totalRect.X)  : totalRect.Width;

                if (localeLeft > 0 || localRight < totalRect.Width)
                    cell.Clip = new RectangleGeometry(new Rect(localeLeft, 0, localRight, totalRect.Height));
                else
                    cell.ClearValue(ClipProperty);

                cell.Arrange(totalRect);
                totalRect.X += totalRect.Width;
            }

            totalRect.Width = 0;
            // Virtualized cells stay children but receive a zero-width slot, so they take no
            // visible space.
            foreach (var cell in _CellCollection.VirtualizedCells)
                cell.Arrange(totalRect);

            return finalSize;
        }

        /// <summary>
        /// Disconnected, collapsed or column-virtualized cells occupy no width. Otherwise the
        /// column's fixed PixelWidth wins, and NaN falls back to the cell's desired width.
        /// </summary>
        protected virtual double GetArrangeWidth(AdvCellControl cell, int columnIndex)
        {
            if (!cell.IsConnected || cell.Visibility == Visibility.Collapsed)
                return 0;
            if (cell.CellDefinition.IsColumnVirtualized || cell.CellDefinition.Visibility == Visibility.Collapsed)
                return 0;

            return !double.IsNaN(cell.CellDefinition.PixelWidth) ? cell.CellDefinition.PixelWidth : cell.DesiredSize.Width;
        }

        /// <summary>
        /// Extension point that receives the realized-cell position; the base ignores it and
        /// measures with no offset.
        /// </summary>
        protected virtual Size MeasureCell(AdvCellControl cell, double measureHeight, int visibleIndex)
        {
            return MeasureCell(cell, measureHeight, 0d);
        }

        /// <summary>
        /// cellOffset is subtracted from the column width. With PixelWidth 120 and offset 10 the
        /// cell is measured at 110 and reports width 110.
        /// </summary>
        internal Size MeasureCell(AdvCellControl cell, double measureHeight, double cellOffset = 0)
        {
            // Disconnected cells are measured at zero so they hold no stale desired size.
            if (!cell.IsConnected)
            {
                var v = new Size(0, 0);
                cell.Measure(v);
                return v;
            }

            var cellDefinition = cell.CellDefinition;
            if (cellDefinition.Visibility == Visibility.Collapsed)
            {
                cell.Measure(new Size());
                return new Size();
            }

            var width = cellDefinition.PixelWidth;
            var isAutoSizing = cellDefinition.IsAutoSizing;

            // Auto-sizing and unset-width columns measure with unlimited width so the cell reports
            // its natural width.
            cell.Measure(new Size(isAutoSizing || Double.IsNaN(width) ? Double.PositiveInfinity : Math.Max(0, width - cellOffset), measureHeight));
            if (isAutoSizing)
            {
                // register desired width.

                const double FUDGE = 2.0D;  // in spite of what measure returns, the actual is sometimes much greater.  
                // For example, a desired width of 80 with offset 10 registers 92. PixelWidth is
                // then reread because registering may change it.
                cellDefinition.RegisterWidthForAutoSize(cell.DesiredSize.Width + FUDGE + cellOffset, true);
                width = cellDefinition.PixelWidth;
            }

            var measuredSize = cell.DesiredSize;
            // A known column width overrides the desired width, so every cell in the column
            // reports the same width.
            if (!double.IsNaN(width) && cell.IsConnected)
              measuredSize.Width = Math.Max(0, width - cellOffset);

            return measuredSize;
        }

        /// <summary>
        /// With columns Left-pinned, virtualized 100, virtualized 80 and a realized one, the result
        /// is 180. It stops at the first non-virtualized visible column and is 0 when not
        /// virtualizing.
        /// </summary>
        protected virtual double GetStartingPositionAdjustmentForNonPinnedCells()
        {
            if (!IsVirtualizing || ParentRow.CellDefinitions == null)
                return 0;

            var adjustment = 0.0d;
            foreach (var column in ParentRow.CellDefinitions.PinOrderedColumns)
            {
                if (column.Pin == ColumnPin.Left || column.Visibility == Visibility.Collapsed)
                    continue;

                if (!column.IsColumnVirtualized)
                    break;

                adjustment += column.PixelWidth;
            }
            return adjustment;
        }

        /// <summary>
        /// Cells with validation errors, focus, selection or unsaved edits are kept realized even
        /// when their column is virtualized.
        /// </summary>
        protected virtual bool ShouldVirtualize(AdvCellControl cell)
        {
            if (Validation.GetHasError(cell))
                return false;

            return IsVirtualizing && !cell.IsFocused && !cell.IsSelected && !cell.IsDirty;
        }

        protected virtual void HandleScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Only horizontal scrolling or a viewport width change affects clipping and pinned
            // positions, so only arrange is redone.
            if (e.HorizontalChange != 0 || e.ViewportWidthChange != 0)
                InvalidateArrange();
        }

        protected virtual void HandleColumnRenderDataInvalidated(object sender, ColumnRenderDataInvidatedEventArgs e)
        {
            switch (e.Reason)
            {
                case ColumnRenderDataInvlidatedReason.ColumnIsVirtualizedChanged:
                    // A single changed column is wrapped in a one-item list when no column set is
                    // given.
                    _CellCollection.Update(this, e.Columns ?? new List<ColumnDefinition> { e.Column });
                    break;
                case ColumnRenderDataInvlidatedReason.CollectionChanged:
                    _CellCollection.Update(this, null);
                    break;
                case ColumnRenderDataInvlidatedReason.ColumnPixelWidthChanged:
                    // Measure is queued at Send priority rather than run inside the event.
                    this.Dispatcher.BeginInvoke(new Action(InvalidateMeasure), System.Windows.Threading.DispatcherPriority.Send);
                    break;
                default:
                    // Any other reason triggers a coalesced full update at Render priority.
                    SchedualUpdateCells();
                    break;
            }
        }

        internal virtual double GetRightBoundary()
        {
            return ActualWidth;
        }

        /// <summary>
        /// Clears IsConnected first so later measure and arrange passes return an empty size. Then
        /// it unhooks both events and parks every realized cell.
        /// </summary>
        internal void Disconnect(ColumnDefinitionCollection cellDefinitions)
        {
            IsConnected = false;
            if (cellDefinitions != null)
              cellDefinitions.RenderDataInvalidated -= HandleColumnRenderDataInvalidated;

            if(ParentRow.ParentTable.ScrollViewer != null)
                ParentRow.ParentTable.ScrollViewer.ScrollChanged -= HandleScrollChanged;
            
            _CellCollection.VirtualizeAllCells();
        }

        /// <summary>
        /// Expected to pair with Disconnect. Subscribing twice without disconnecting would handle
        /// each event twice.
        /// </summary>
        internal virtual void Connect(ColumnDefinitionCollection cellDefinitions)
        {
            IsConnected = true;
            cellDefinitions.RenderDataInvalidated += HandleColumnRenderDataInvalidated;
            if(ParentRow.ParentTable.ScrollViewer != null)
                ParentRow.ParentTable.ScrollViewer.ScrollChanged += HandleScrollChanged;
            // Realizes cells for the current columns and invalidates measure.
            _CellCollection.Update(this, null);
        }

        /// <summary>
        /// With create false, returns null for a column that has no realized cell.
        /// </summary>
        internal AdvCellControl GetCell(ColumnDefinition cellDefinition, bool create, int index)
        {
            return _CellCollection.GetCell(this, cellDefinition, index, create);
        }

        private void SchedualUpdateCells()
        {
            if (_IsUpdateCellsPending)
                return;

            _IsUpdateCellsPending = true;
            Dispatcher.BeginInvoke(new Action(() =>
                                                  {
                                                      _IsUpdateCellsPending = false;
                                                      _CellCollection.Update(this, null);
                                                  }),
                                   System.Windows.Threading.DispatcherPriority.Render);
        }

        /// <summary>
        /// Maps pin-ordered column index to realized cell and keeps a list of disconnected cells
        /// that can be recycled or removed.
        /// </summary>
        private class CellCollection
        {
            private readonly Dictionary<int, AdvCellControl> _RealizedCells = new Dictionary<int, AdvCellControl>();
            private List<AdvCellControl> _VirtualizedCells;
            public IEnumerable<AdvCellControl> RealizedCells
            {
                get
                {
                    // While realized cells are enumerated, Update returns immediately so the
                    // dictionary is not changed mid-iteration. The flag clears only when
                    // enumeration completes.
                    _SupressUpdate = true;
                    foreach (var k in _RealizedCells.Keys.OrderBy(k => k))
                        yield return _RealizedCells[k];
                    _SupressUpdate = false;
                }
            }

            public IEnumerable<AdvCellControl> VirtualizedCells
            {
                get { return (IEnumerable<AdvCellControl>)_VirtualizedCells ?? Enumerable.Empty<AdvCellControl>(); }
            }

            public bool IsFirstVisibleColumnRealized { get; private set; }

            /// <summary>
            /// Brings realized cells in line with the columns. It walks them in pin order, realizes
            /// or virtualizes each cell, drops cells past the last column, trims the pool and
            /// invalidates measure.
            /// </summary>
            public void Update(AdvCellPanel panel, IEnumerable<ColumnDefinition> virtualizedChangedColumns)
            {
                if (_SupressUpdate)
                    return;

                if (panel.ParentRow == null || panel.ParentRow.CellDefinitions == null)
                {
                    // With no row or no columns every cell is parked and the whole pool is removed
                    // from the children.
                    VirtualizeAllCells();
                    CleanUpVirtualizedCells(panel, false);
                    return;
                }

                var pinOrderedColumns = panel.ParentRow.CellDefinitions.PinOrderedColumns;
                if (virtualizedChangedColumns != null)
                    VirtualizeCells(panel, pinOrderedColumns, virtualizedChangedColumns);

                IsFirstVisibleColumnRealized = true;
                var columnIndex = -1;
                var realizedCount = 0;
                var collapsedRealized = 0;
                foreach (var column in panel.ParentRow.CellDefinitions.PinOrderedColumns)
                {
                    columnIndex++;
                    // A cell is created only for columns that should be realized. Existing cells
                    // for virtualized columns are still fetched to decide whether they can go.
                    var desiredVirtualized = panel.IsVirtualizing && column.IsColumnVirtualized;
                    var cell = GetCell(panel, column, columnIndex, !desiredVirtualized);
                    if (cell == null)
                        continue;

                    if (desiredVirtualized && panel.ShouldVirtualize(cell))
                    {
                        VirtualizeCell(cell, columnIndex);
                        // If no visible realized cell precedes a virtualized one, the first
                        // visible column is not realized. AdvGridCellPanel uses that to skip
                        // grouping indentation.
                        if (realizedCount - collapsedRealized <= 0)
                            IsFirstVisibleColumnRealized = false;
                    }
                    else
                    {
                        realizedCount += 1;
                        if (column.Visibility == Visibility.Collapsed)
                            collapsedRealized++;
                    }

                }

                // More realized cells than the columns just kept means leftovers at indexes beyond
                // the last column, which are parked.
                if (_RealizedCells.Count > realizedCount)
                {
                    foreach (var index in _RealizedCells.Keys.Where(k => k > columnIndex).ToArray())
                        VirtualizeCell(_RealizedCells[index], index);
                }

                CleanUpVirtualizedCells(panel, true);
                panel.InvalidateMeasure();
            }

            private void VirtualizeCells(AdvCellPanel panel, IList<ColumnDefinition> pinOrderedColumns, IEnumerable<ColumnDefinition> virtualizedChangedColumns)
            {
                foreach (var column in virtualizedChangedColumns)
                {
                    if (!column.IsColumnVirtualized)
                        continue;

                    // Indexes match the positions used as dictionary keys, so the changed column's
                    // cell is looked up by its pin-order position.
                    var index = pinOrderedColumns.IndexOf(column);

                    AdvCellControl cell;
                    if (_RealizedCells.TryGetValue(index, out cell) && panel.ShouldVirtualize(cell))
                        VirtualizeCell(cell, index);
                }
            }

            /// <summary>
            /// A cell at the index for another column is swapped with the cell already showing this
            /// column, or parked if none does. A miss is filled by recycling, then by creating.
            /// </summary>
            public AdvCellControl GetCell(AdvCellPanel panel, ColumnDefinition column, int columnIndex, bool create)
            {
                AdvCellControl cell;
                if (!_RealizedCells.TryGetValue(columnIndex, out cell))
                {
                    int index;
                    cell = FindExistingRealizedCell(column, out index);
                    if (cell != null)
                    {
                        // A cell found under another index is moved to the requested index so keys
                        // track column positions after reordering.
                        _RealizedCells.Remove(index);
                        _RealizedCells[columnIndex] = cell;
                    }
                }
                else if (cell.CellDefinition != column)
                {
                    // different column content, swap columns.
                    int index;
                    var found = FindExistingRealizedCell(column, out index);
                    if (found != null)
                    {
                        _RealizedCells[index] = cell;
                        _RealizedCells[columnIndex] = found;
                        cell = found;
                    }
                    else
                    {
                        VirtualizeCell(cell, columnIndex);
                        cell = null;
                    }
                }

                if (cell != null)
                    return cell;

                if (!create)
                    return null;

                return RecycleCell(panel.ParentRow, column, columnIndex) ?? CreateCell(panel, column, columnIndex);
            }

            private AdvCellControl FindExistingRealizedCell(ColumnDefinition column, out int index)
            {
                foreach (var key in _RealizedCells.Keys)
                {
                    var cell = _RealizedCells[key];
                    if (cell.CellDefinition != column)
                        continue;

                    index = key;
                    return cell;
                }
                index = -1;
                return null;
            }

            /// <summary>
            /// Removes the oldest entries from the end backwards, past the keep count. With 10
            /// pooled and 8 kept, entries 9 to 2 stay and entries 1 and 0 are removed from the
            /// children.
            /// </summary>
            private void CleanUpVirtualizedCells(AdvCellPanel panel, bool keepPadding)
            {
                if (_VirtualizedCells == null || _VirtualizedCells.Count == 0)
                    return;

                var maxNumberOfVirtualizedCells = keepPadding ? NumberVirtualizedCellsToKeep : 0;
                var numberKept = 0;
                for (var i = _VirtualizedCells.Count - 1; i >= 0; i--)
                {
                    if (numberKept++ < maxNumberOfVirtualizedCells)
                        continue;

                    panel.InternalChildren.Remove(_VirtualizedCells[i]);
                    _VirtualizedCells.RemoveAt(i);
                }
            }

            public void VirtualizeAllCells()
            {
                foreach (var key in _RealizedCells.Keys.ToArray())
                {
                    var cell = _RealizedCells[key];
                    // Only connected cells are parked, so one is never added to the pool twice.
                    if (cell.IsConnected)
                        VirtualizeCell(cell, key);
                }
            }

            /// <summary>
            /// The cell stays a panel child and is only disconnected, which lets RecycleCell reuse
            /// it.
            /// </summary>
            private void VirtualizeCell(AdvCellControl cell, int columnIndex)
            {
                if (_VirtualizedCells == null)
                    _VirtualizedCells = new List<AdvCellControl>();

                cell.Disconnect();
                _VirtualizedCells.Add(cell);
                _RealizedCells.Remove(columnIndex);
            }

            /// <summary>
            /// Adds the new cell to the children before connecting it to the row and column.
            /// </summary>
            private AdvCellControl CreateCell(AdvCellPanel panel, ColumnDefinition column, int columnIndex)
            {
                var cell = panel.ParentRow.CreateCell(column);
                panel.InternalChildren.Add(cell);
                cell.Connect(panel.ParentRow, column);
                _RealizedCells[columnIndex] = cell;
                return cell;
            }

            private AdvCellControl RecycleCell(AdvRowControl row, ColumnDefinition column, int columnIndex)
            {
                if (_VirtualizedCells == null || _VirtualizedCells.Count <= 0)
                    return null;

                var i = 0;
                var cell = _VirtualizedCells[0];
                // Scans for a pooled cell already built for this column, stopping at the last
                // entry. With 3 pooled and no match, the loop ends at index 2 and that cell is
                // reused.
                for (; cell.CellDefinition != column && i < _VirtualizedCells.Count - 1; i++, cell = _VirtualizedCells[i]) ;

                // The reused last entry is measured at zero first, which also happens when it is
                // the one that matched.
                if (i == _VirtualizedCells.Count - 1)
                    cell.Measure(new Size(0, 0));
                
                _VirtualizedCells.RemoveAt(i);
                _RealizedCells[columnIndex] = cell;
                cell.Connect(row, column);
                return cell;
            }

            private bool _SupressUpdate;
        }
    }

    [DesignTimeVisible(false)]
    public class AdvGridCellPanel : AdvCellPanel
    {
        public AdvGridCellPanel()
        {
            Background = Brushes.Transparent;
        }

        /// <summary>
        /// Widens the clip by 1 on every side and, once scrolled horizontally, moves its left edge
        /// 1 to the right. A 300 by 20 slot becomes (-1,-1,302,22), or (0,-1,302,22) when scrolled.
        /// </summary>
        protected override Geometry GetLayoutClip(Size layoutSlotSize)
        {
            var rect = new Rect(layoutSlotSize);

            rect.Inflate(1, 1);
            var offSet = ParentRow.ParentTable.ScrollViewer != null ? ParentRow.ParentTable.ScrollViewer.HorizontalOffset : 0;
            if(offSet > 0)
                rect.X += 1;

            return new RectangleGeometry(rect);
        }

        protected override Size MeasureCell(AdvCellControl cell, double measureHeight, int columnIndex)
        {
            // adding in padding for spreading the cells below the given level.
            cell.ClearValue(AdvGridCell.InnerOffsetWidthProperty);
            // Only the first realized cell is indented, and only when it is the first visible
            // column and the table is grouping.
            if (columnIndex == 0 && IsFirstVisibleColumnRealized && ParentRow.ParentTable.IsGrouping)
            {
                var row = (AdvGridRow)ParentRow;
                if (!row.ParentGrid.ShowRowHeaders)
                    cell.SetValue(AdvGridCell.InnerOffsetWidthProperty, Math.Max(0, row.InternalOffsetForGrouping - cell.Padding.Left));
            }
            return MeasureCell(cell, measureHeight, 0d);
        }

        /// <summary>
        /// Uses the items host's available width plus its left margin, minus the row header width
        /// when headers show. For example, 600 + 10 − 30 gives 580.
        /// </summary>
        internal override double GetRightBoundary()
        {
            var panel = ParentRow.ParentTable.ItemsHost as AdvTabularControlPanel;
            if (panel == null)
                return base.GetRightBoundary();

            var rightBoundry = panel.AvailableWidth + panel.Margin.Left;

            var grid = (AdvGrid)ParentRow.ParentTable;
            return grid.ShowRowHeaders ? rightBoundry - grid.RowHeaderWidth : rightBoundry;
        }
    }
}

/*
 * Lays out the rows of a tabular control in three vertical bands and acts as the IScrollInfo for
 * that control. Top-pinned rows and their separator stack down from the top, and bottom-pinned
 * rows and their separator stack up from the bottom of the bounding box. Unpinned rows fill the
 * space between, shifted by LayoutVerticalOffset and clipped where they slide under a pinned band.
 * Vertical scroll data is pushed in by the container manager through UpdateLayout. Horizontal data
 * is computed here from column pixel widths, with pinned columns shrinking the viewport and
 * starred columns resized as the viewport changes. Load, size changes and column render-data
 * events schedule UpdateHorizontalScrollData, which publishes extent and viewport and marks
 * off-screen columns as virtualized.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Abstract row panel that is also the IScrollInfo of its ScrollViewer. Offsets, viewports and
    /// extents are kept here and clamped by SetHorizontalOffset and SetVerticalOffset. Differences
    /// of 0.001 or less are treated as no change.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public abstract class AdvTabularControlPanel : ItemsControlPanel, IScrollInfo
    {
        /// <summary>
        /// Registers a class handler for AdvRowControl.StackingHeightChanged, so that a height
        /// change bubbling up from any row asks the container manager for a new layout pass.
        /// </summary>
        static AdvTabularControlPanel()
        {
            EventManager.RegisterClassHandler(typeof(AdvTabularControlPanel), AdvRowControl.StackingHeightChanged,
                new RoutedEventHandler(HandleChildStackingHeightChanged));
        }

        /// <summary>
        /// Set by UpdateLayout and added, rounded to 3 decimals, to the top of the first unpinned
        /// row in ArrangeOverride. It shifts the whole unpinned band relative to the bottom of the
        /// top pinned band.
        /// </summary>
        protected double LayoutVerticalOffset { get; set; }
        /// <summary>
        /// Whether vertical offsets are counted in items (Logical) or not. LineUp, LineDown,
        /// PageUp, PageDown and BringIntoViewNonVirtualizing branch on it.
        /// </summary>
        internal LayoutUnit VerticalScrollDataUnit { get; set; }
        /// <summary>
        /// Host cast to AdvTabularControl in OnInitialized. It is null when the host is some other
        /// control, and many members below then return early.
        /// </summary>
        private AdvTabularControl _Table;

        /// <summary>
        /// Falls back to ScrollMode.Normal when the host is not an AdvTabularControl, so scrolling
        /// then works in plain pixel-like steps.
        /// </summary>
        private ScrollMode ScrollMode
        {
            get
            {
                var at = Host as AdvTabularControl;
                return at == null ? ScrollMode.Normal : at.ScrollMode;
            }
        }

        /// <summary>
        /// Recomputes the horizontal data at once, not through the dispatcher as the event handlers
        /// below do.
        /// </summary>
        internal void InvalidateHorizontalScrollData(bool reset)
        {
            UpdateHorizontalScrollData(reset);
        }

        /// <summary>
        /// Wires column events once the host is known. When the column collection is replaced, the
        /// RenderDataInvalidated subscription moves from the old collection to the new one, and the
        /// horizontal offset goes back to 0. A full recompute with starred widths reset is then
        /// queued at Loaded priority.
        /// </summary>
        protected override void OnInitialized(EventArgs args)
        {
            base.OnInitialized(args);
            _Table = Host as AdvTabularControl;
            if (_Table == null) return;

            _Table.ColumnDefinitionsChanged += (s, e) =>
            {
                if (e.OldValue != null)
                {
                    ((ColumnDefinitionCollection)e.OldValue).RenderDataInvalidated -=
                        HandleColumnRenderDataInvalidated;
                }
                if (e.NewValue != null)
                {
                    ((ColumnDefinitionCollection)e.NewValue).RenderDataInvalidated +=
                        HandleColumnRenderDataInvalidated;
                    // Queued at Loaded priority so it runs after the pending layout.
                    // UpdateHorizontalScrollData does nothing before IsLoaded, and HandleLoaded
                    // covers that first case.
                    Dispatcher.BeginInvoke(new Action<bool>(UpdateHorizontalScrollData), DispatcherPriority.Loaded, true);
                    SetHorizontalOffset(0);
                }
            };
            if (_Table.ColumnDefinitions != null)
            {
                _Table.ColumnDefinitions.RenderDataInvalidated += HandleColumnRenderDataInvalidated;
                // Handles columns that were already assigned before initialization, where no
                // change event will arrive.
                Dispatcher.BeginInvoke(new Action<bool>(UpdateHorizontalScrollData), DispatcherPriority.Loaded, true);
            }
            Loaded += HandleLoaded;
        }

        /// <summary>
        /// Raised when a child element stacking height has changed.  
        /// </summary>
        /// <param name="sender">Originator of the event.</param>
        /// <param name="e">Event data</param>
        private static void HandleChildStackingHeightChanged(object sender, RoutedEventArgs e)
        {
            // The handler is registered for this class only, so the sender is always an
            // AdvTabularControlPanel.
            var panel = (AdvTabularControlPanel)sender;
            // Before load the first layout is still to come, so height changes are ignored.
            if (!panel.IsLoaded) return;
            var manager = (TabularControlItemContainerManager)(panel.Host.ItemContainerManager);
            // When the manager is already inside its own layout pass, the height change most
            // likely comes from that pass, so no new one is scheduled. Otherwise the pass is
            // queued at Send, the highest dispatcher priority.
            if (!manager.UpdatingLayout)
                manager.ScheduleUpdateLayout(DispatcherPriority.Send);
        }

        /// <summary>
        /// Measures every container in the manager's lists with infinite space. The desired width
        /// is the widest row. The desired height is the sum of the pinned rows, the two separators
        /// and the unpinned rows, capped to a finite available height. The available size is saved
        /// for GetBoundingBoxHeight and SetColumnVirtualizingData.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            var manager = (TabularControlItemContainerManager)Host.ItemContainerManager;
            AvailableWidth = availableSize.Width;
            AvailableHeight = availableSize.Height;

            // With no children yet, the manager runs its layout pass first, so the loops below
            // read filled container lists.
            if (InternalChildren.Count == 0)
                manager.UpdateLayout(0);

            // We need to arrange the pinned items first so we know how much 
            // real estate is left to fill with the unpinned items.
            Size size = new Size(double.PositiveInfinity, double.PositiveInfinity);
            double calcWidth = 0;
            double calcHeight = 0;

            // The alternation counter starts at -1 and restarts for each pinned band. With
            // AlternationCount 2, top rows get 0, 1, 0 and bottom rows start again at 0. Unpinned
            // rows are not given an index here.
            int index = -1;
            var alternationCount = _Table == null ? 0 : _Table.AlternationCount;
            foreach (AdvRowControl row in manager.TopPinnedContainers)
            {
                if (alternationCount > 0)
                {
                    row.AlternationIndex = ++index % alternationCount;
                }
                row.Measure(size);
                calcWidth = Math.Max(calcWidth, row.DesiredSize.Width);
                calcHeight += row.DesiredSize.Height;
            }
            index = -1;
            foreach (var row in manager.BottomPinnedContainers)
            {
                if (alternationCount > 0)
                {
                    row.AlternationIndex = ++index % alternationCount;
                }
                row.Measure(size);
                calcWidth = Math.Max(calcWidth, row.DesiredSize.Width);
                calcHeight += row.DesiredSize.Height;
            }

            if (manager.TopPinnedRowsSeparator != null)
            {
                manager.TopPinnedRowsSeparator.Measure(size);
                calcHeight += manager.TopPinnedRowsSeparator.DesiredSize.Height;
            }
            if (manager.BottomPinnedRowsSeparator != null)
            {
                manager.BottomPinnedRowsSeparator.Measure(size);
                calcHeight += manager.BottomPinnedRowsSeparator.DesiredSize.Height;
            }
            foreach (var row in manager.UnpinnedContainers)
            {
                row.Measure(size);
                calcWidth = Math.Max(calcWidth, row.DesiredSize.Width);
                calcHeight += row.DesiredSize.Height;
            }

            // Caps the height only when the available height is a real finite number. An infinite
            // or NaN constraint leaves the full summed height.
            if (!double.IsNaN(availableSize.Height) && calcHeight > availableSize.Height &&
                !double.IsInfinity(availableSize.Height))
                calcHeight = availableSize.Height;

            return new Size(calcWidth, calcHeight);
        }

        /// <summary>
        /// Arranges the bottom band first, because its top (separatorTop) is needed to clip
        /// unpinned rows. Bottom rows stack upward from the bounding box bottom, so the first
        /// container ends up lowest. The top band then stacks down from 0 to separatorBottom, and
        /// unpinned rows start at separatorBottom plus LayoutVerticalOffset. Hidden containers are
        /// arranged at zero size.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            double boundingBoxHeight = 0;
            var at = (AdvTabularControl)Host;
            var manager = (TabularControlItemContainerManager)at.ItemContainerManager;
            // Rows are shifted left by the horizontal offset only when no column is pinned left.
            // When virtualizing, subtracting the negative offset widens the rect so its right edge
            // stays put: width 500 and offset 120 give X -120 and width 620.
            double offset = ShouldArrangeUsingHorizontalOffset() ? -HorizontalOffset : 0;
            Rect finalRect = new Rect(offset, 0, finalSize.Width, 0);
            if (IsVirtualizing) finalRect.Width -= offset;

            foreach (AdvRowControl row in manager.BottomPinnedContainers)
            {
                // Y still being 0 marks the first bottom row, so the bounding box height is only
                // computed when bottom-pinned rows exist. With none, boundingBoxHeight stays 0 and
                // the bottom-band clip below is never applied.
                if (finalRect.Y == 0)
                {
                    boundingBoxHeight = GetBoundingBoxHeight();
                    finalRect.Y = boundingBoxHeight;
                }

                var size = row.DesiredSize;

                // Heights are rounded so each stacked pinned row starts on a whole-pixel position.
                finalRect.Height = Math.Round(size.Height);
                finalRect.Y -= finalRect.Height;
                row.Arrange(finalRect);
            }

            if (manager.BottomPinnedRowsSeparator != null)
            {
                var size = manager.BottomPinnedRowsSeparator.DesiredSize;
                finalRect.Height = size.Height;
                finalRect.Y -= finalRect.Height;
                manager.BottomPinnedRowsSeparator.Arrange(finalRect);
            }

            // Top edge of the bottom band. Unpinned rows reaching below it are clipped.
            double separatorTop = finalRect.Y;
            finalRect.Y = 0;

            foreach (AdvRowControl row in manager.TopPinnedContainers)
            {
                var size = row.DesiredSize;
                finalRect.Height = Math.Round(size.Height);
                row.Arrange(finalRect);
                finalRect.Y += finalRect.Height;
            }

            if (manager.TopPinnedRowsSeparator != null)
            {
                var size = manager.TopPinnedRowsSeparator.DesiredSize;
                finalRect.Height = size.Height;
                manager.TopPinnedRowsSeparator.Arrange(finalRect);
                finalRect.Y += finalRect.Height;
            }

            // Bottom edge of the top band. Unpinned rows starting above it are clipped.
            double separatorBottom = finalRect.Y;
            finalRect.Y += Math.Round(LayoutVerticalOffset, 3);

            var columnDefinitions = at.ColumnDefinitions;
            // Column separators get an opacity mask only when pinned columns exist and a columns
            // presenter is present. With the HeaderOnly option, a fixed mask that keeps only the
            // header part is made once, and rows do not add bands to it.
            bool usePinnedColumnMask = columnDefinitions != null && columnDefinitions.HasPinnedColumns &&
                at.ColumnsPresenter != null;
            LinearGradientBrush pinnedMask = null;
            if (usePinnedColumnMask && columnDefinitions.PinnedColumnSeparatorVisiblityOption ==
                PinnedColumnSeparatorVisiblityOption.HeaderOnly)
            {
                usePinnedColumnMask = false;
                pinnedMask = CreateColumnSeparatorOpacityMask(finalSize.Height, 
                    at.ColumnsPresenter.HeaderHeight, true);
            }

            foreach (var row in manager.UnpinnedContainers)
            {
                finalRect.Height = row.DesiredSize.Height;
                // A row scrolled partly under the top band keeps only its part below the band.
                // With separatorBottom 60, a row at Y 40 with height 30 gets a clip from 20 with
                // height 10.
                if (separatorBottom > 0 && finalRect.Y < separatorBottom)
                {
                    row.Clip = new RectangleGeometry(new Rect(0,
                                                              separatorBottom - finalRect.Y,
                                                              finalRect.Width,
                                                              finalRect.Height - (separatorBottom - finalRect.Y)));
                }
                else
                {
                    // When a bottom band exists, a row reaching into it keeps only its part above
                    // separatorTop. With separatorTop 400, a row at Y 380 with height 30 keeps 20.
                    // A row starting below the band gets a zero-height clip.
                    if (separatorTop < boundingBoxHeight &&
                        finalRect.Y + finalRect.Height > separatorTop)
                    {
                        row.Clip = new RectangleGeometry(new Rect(0, 0, finalRect.Width,
                                                                  Math.Max(0, separatorTop - finalRect.Y)));
                    }
                    else
                        row.ClearValue(UIElement.ClipProperty);
                }
                row.Arrange(finalRect);

                // Each cell-less row, such as a group header, can punch a transparent band into
                // the separator mask. The mask is created on first use and passed by ref.
                if (usePinnedColumnMask)
                {
                    ITableRow tableRow = row as ITableRow;
                    if (tableRow != null)
                        this.UpdateColumnSeparatorOpacityMask(tableRow, finalSize.Height, finalRect.Y, 
                            at.ColumnsPresenter.HeaderHeight, ref pinnedMask,
                            columnDefinitions.PinnedColumnSeparatorVisiblityOption);
                }
                finalRect.Y += finalRect.Height;
            }

            // Without a bottom band (separatorTop 0), the presenter's viewport ends at the bottom
            // of the last unpinned row. Otherwise it uses the full available height.
            if (columnDefinitions != null && at.ColumnsPresenter != null)
            {
                at.ColumnsPresenter.MaxViewportHeight = Math.Max(0,
                    separatorTop == 0 ? finalRect.Y : AvailableHeight);
            }

            // Applies the mask, or removes one set in an earlier arrange.
            ApplyPinnedColumnsSeparatorOpacityMask(pinnedMask);
            // Hidden containers are arranged at zero size at the last position, so they take no
            // visible space.
            finalRect.Width = finalRect.Height = 0;
            foreach (var row in manager.HiddenContainers)
                row.Arrange(finalRect);

            return finalSize;
        }

        /// <summary>
        /// Builds a vertical gradient in absolute units from 0 to viewport plus header height,
        /// starting opaque black. With showsHeaderOnly, a hard edge at the header fraction makes
        /// everything below transparent: viewport 400 and header 25 put the edge at 25/425, about
        /// 0.0588. Without it, the brush is fully opaque until rows add bands.
        /// </summary>
        private static LinearGradientBrush CreateColumnSeparatorOpacityMask(double viewportHeight, double columnHeaderHeight,
            bool showsHeaderOnly)
        {
            double totalHeight = viewportHeight + columnHeaderHeight;
            LinearGradientBrush mask = new LinearGradientBrush
            {
                StartPoint = new Point(0, 0),
                EndPoint = new Point(0, totalHeight),
                MappingMode = BrushMappingMode.Absolute
            };
            mask.GradientStops.Add(new GradientStop(Colors.Black, 0));
            if (showsHeaderOnly)
            {
                mask.GradientStops.Add(new GradientStop(Colors.Black, columnHeaderHeight / totalHeight));
                mask.GradientStops.Add(new GradientStop(Colors.Transparent, columnHeaderHeight / totalHeight));
            }
            return mask;
        }

        /// <summary>
        /// Rows that have cells leave the mask untouched, so the separator stays visible beside
        /// them. With HeaderOnlyWhenGrouping, the first cell-less row creates a header-only mask
        /// and adds no bands, so grouping hides the separator below the header. The other options
        /// add one transparent band per cell-less row.
        /// </summary>
        private void UpdateColumnSeparatorOpacityMask(ITableRow tableRow, double viewportHeight, double rowTop,
            double columnHeaderHeight, ref LinearGradientBrush mask, PinnedColumnSeparatorVisiblityOption separatorOption)
        {
            if (tableRow.HasCells) return;
            bool showAsMask = separatorOption != PinnedColumnSeparatorVisiblityOption.HeaderOnlyWhenGrouping;
            if (mask == null)
            {
                mask = CreateColumnSeparatorOpacityMask(viewportHeight, columnHeaderHeight, !showAsMask);
            }

            if (!showAsMask) return;

            UpdateColumnSeparatorOpacityMask(mask, rowTop, columnHeaderHeight, tableRow);
        }

        /// <summary>
        /// Adds a band for the visible part of a cell-less row, then recurses into its expanded
        /// cell-less children. The band is shifted by the header height because the gradient starts
        /// at the top of the header.
        /// </summary>
        private static void UpdateColumnSeparatorOpacityMask(LinearGradientBrush mask, double rowTop,
            double columnHeaderHeight, ITableRow tableRow)
        {
            double rowHeight = tableRow.StackingHeight;
            // A row partly above the top is trimmed: rowTop -10 with height 30 becomes top 0 with
            // height 20. A row entirely above gets height 0 and adds no band.
            if (rowTop < 0)
            {
                // Reduce the mask height by the row top so masking is done on the visible portion 
                // of the row.
                if (-rowTop > rowHeight)
                {
                    rowHeight = 0;
                }
                else
                {
                    rowHeight += rowTop;
                    rowTop = 0;
                }
            }

            if (rowHeight > 0)
            {
                UpdateColumnSeparatorOpacityMask(mask, rowTop + columnHeaderHeight, rowHeight);
                rowTop += rowHeight;
            }
            else
            {
                // Row could be collapsed and a group header so need to make
                // sure to position it correctly in case has no cells
                rowTop += tableRow.StackingHeight;
            }

            // Children are placed below this row. Each cell-less child advances rowTop by its
            // rendered height, while children with cells are skipped.
            if (!tableRow.IsExpanded) return;
            foreach (var row in tableRow.Children.Where(c => !c.HasCells))
            {
                UpdateColumnSeparatorOpacityMask(mask, rowTop, columnHeaderHeight, row);
                rowTop += ((FrameworkElement)row).RenderSize.Height;
            }
        }

        /// <summary>
        /// Converts pixel positions into fractions of the gradient length (EndPoint.Y minus
        /// StartPoint.Y). Stops 0.001 apart give near-hard edges: black to transparent at the top
        /// and back to black at the bottom. Length 425, top 125 and height 30 give stops at about
        /// 0.2941, 0.2951, 0.3647 and 0.3657.
        /// </summary>
        private static void UpdateColumnSeparatorOpacityMask(LinearGradientBrush mask, double transparencyTop, double transparencyHeight)
        {
            double img = mask.EndPoint.Y - mask.StartPoint.Y;
            double offset = transparencyTop / img;
            mask.GradientStops.Add(new GradientStop(Colors.Black, offset));
            mask.GradientStops.Add(new GradientStop(Colors.Transparent, offset + 0.001));
            offset += transparencyHeight / img;
            mask.GradientStops.Add(new GradientStop(Colors.Transparent, offset));
            mask.GradientStops.Add(new GradientStop(Colors.Black, offset + 0.001));
        }

        /// <summary>
        /// Remembers that a mask is applied, so a later null mask still clears it. With no mask now
        /// and none before, nothing is touched.
        /// </summary>
        private bool _PinnedColumnsSeparatorHasMask;
        private void ApplyPinnedColumnsSeparatorOpacityMask(System.Windows.Media.Brush mask)
        {
            if (mask == null && !_PinnedColumnsSeparatorHasMask) return;
            var at = Host as AdvTabularControl;
            if (at == null || at.ColumnsPresenter == null ||
                at.ColumnsPresenter.ItemsHost == null) return;
            _PinnedColumnsSeparatorHasMask = mask != null;
            if (at.ColumnsPresenter.ItemsHost.LeftPinSeparator != null)
                at.ColumnsPresenter.ItemsHost.LeftPinSeparator.OpacityMask = mask;
            if (at.ColumnsPresenter.ItemsHost.RightPinSeparator != null)
                at.ColumnsPresenter.ItemsHost.RightPinSeparator.OpacityMask = mask;
        }

        /// <summary>
        /// Entry point through which the container manager pushes vertical scroll data and the
        /// unpinned-band shift. An adjusted offset goes through SetVerticalOffset with isAdjusted
        /// true, which skips range clamping. The final measure invalidation makes the next arrange
        /// use the new LayoutVerticalOffset.
        /// </summary>
        protected internal virtual void UpdateLayout(double viewportHeight, double extentHeight,
            double layoutVerticalOffset, double? adjustedVerticalOffset, LayoutUnit unit)
        {
            VerticalScrollDataUnit = unit;
            UpdateViewportHeight(viewportHeight);
            UpdateExtentHeight(extentHeight);
            LayoutVerticalOffset = layoutVerticalOffset;

            if (adjustedVerticalOffset != null)
                SetVerticalOffset(adjustedVerticalOffset.Value, true);

            this.InvalidateMeasure();
        }

        /// <summary>
        /// Returns false when any column is pinned left. In that case ArrangeOverride does not
        /// shift rows, and SetHorizontalOffset does not re-arrange on offset changes.
        /// </summary>
        protected internal virtual bool ShouldArrangeUsingHorizontalOffset()
        {
            var cols = _Table.ColumnDefinitions;
            if (cols != null && cols.InternalColumns.Where(c => c.Pin == ColumnPin.Left).HasItems())
                return false;
            return true;
        }

        protected internal virtual double BringIntoView(AdvRowControl row)
        {
            return BringIntoView(row, false);
        }

        /// <summary>
        /// Returns the scroll distance in offset units. When this panel is the scroll host, a
        /// non-virtualizing panel in Normal mode measures the row in pixels, and otherwise the
        /// row's index is scrolled to. A row the manager cannot index throws. Without a scroll
        /// owner, the table's ScrollViewer handles FrameworkElement.BringIntoView, and the change
        /// in its vertical offset is returned.
        /// </summary>
        protected virtual double BringIntoView(AdvRowControl row, bool validated)
        {
            if (_Table == null) return 0;
            if (ScrollOwner != null)
            {
                if (!IsVirtualizing && _Table.ScrollMode == ScrollMode.Normal)
                    return BringIntoViewNonVirtualizing(row, validated);

                var index = Host.ItemContainerManager.IndexFromContainer(row);
                if (index < 0) throw new InvalidOperationException("Cannot find row.");
                return BringIntoView(index);
            }
            var sv = _Table.ScrollViewer;
            if (sv == null) return 0;
            var initOffset = sv.VerticalOffset;
            row.BringIntoView();
            return sv.VerticalOffset - initOffset;
        }

        protected internal virtual double BringIntoView(int index)
        {
            return BringIntoView(index, false);
        }

        /// <summary>
        /// Offsets here count items. An index above the top becomes the offset. An index past the
        /// bottom becomes the last fully visible item: offset 10, viewport 7.6 and index 20 give 21
        /// &gt; 17.6, so the new offset is 21 - 7 = 14 and 4 is returned. A follow-up check is
        /// queued through the dispatcher.
        /// </summary>
        protected double BringIntoView(int index, bool validated)
        {
            if (index < 0) return 0;
            // Without a scroll owner, the container for the index is fetched and the row-based
            // path is used.
            if (ScrollOwner == null)
            {
                if (_Table == null) return 0;
                return BringIntoView(_Table.ContainerFromIndex(index, true), false);
            }
            if (!IsVirtualizing && ScrollMode == ScrollMode.Normal && _Table != null)
            {
                return BringIntoViewNonVirtualizing(_Table.ContainerFromIndex(index, true), false);
            }

            double newOffset;
            if (index < VerticalOffset)
            {
                newOffset = index;
            }
            else if (index + 1 > VerticalOffset + ViewportHeight)
            {
                newOffset = index + 1 - Math.Floor(ViewportHeight);
            }
            else
            {
                return 0;
            }
            var ret = newOffset - VerticalOffset;
            SetVerticalOffset(newOffset, false);

            // The viewport height may change once rows of other heights are laid out, so the
            // queued call repeats the scroll with validated true, which stops a second round.
            if (!validated)
                Dispatcher.BeginInvoke(new Action<double, int>(ValidateBringInToView), ViewportHeight, index);
            return ret;
        }

        /// <summary>
        /// Repeats the index-based scroll only when the viewport height changed after the first
        /// attempt.
        /// </summary>
        private void ValidateBringInToView(double viewportWhenCalled, int targetIndex)
        {
            if (ViewportHeight != viewportWhenCalled)
                BringIntoView(targetIndex, true);
        }

        /// <summary>
        /// Row-based counterpart of the check above, used by BringIntoViewNonVirtualizing.
        /// </summary>
        private void ValidateBringInToView(double viewportWhenCalled, AdvRowControl row)
        {
            if (ViewportHeight != viewportWhenCalled)
                BringIntoView(row, true);
        }

        /// <summary>
        /// Measures the row's origin against ScrollOwner. A negative Y scrolls up by that amount,
        /// and a bottom past the usable height scrolls down by the overhang. Collapsed rows return
        /// 0. In logical units, pixels are scaled by ViewportHeight over usable height: 60 px with
        /// a viewport of 10 and usable height 300 gives 2.
        /// </summary>
        private double BringIntoViewNonVirtualizing(AdvRowControl row, bool validated)
        {
            if (row.Visibility == Visibility.Collapsed) return 0;
            double distance;
            Point rowOrigin = row.TranslatePoint(new Point(0, 0), ScrollOwner);
            if (rowOrigin.Y < 0)
            {
                distance = rowOrigin.Y;
            }
            else
            {
                var actualHeight = ScrollOwner.UsableActualHeight();
                if (rowOrigin.Y + row.StackingHeight > actualHeight)
                    distance = rowOrigin.Y + row.StackingHeight - actualHeight;
                else
                    distance = 0;
            }
            if (distance == 0) return 0;

            if (VerticalScrollDataUnit == LayoutUnit.Logical)
            {
                distance = distance * ViewportHeight / ScrollOwner.UsableActualHeight();
            }
            var initViewportHeight = ViewportHeight;
            SetVerticalOffset(VerticalOffset + distance, false);
            if (!validated)
                Dispatcher.BeginInvoke(new Action<double, AdvRowControl>(ValidateBringInToView), initViewportHeight, row);
            return distance;
        }

        /// <summary>
        /// Pinned columns never scroll, so they return 0. The table's ScrollViewer is preferred,
        /// with ScrollOwner as fallback.
        /// </summary>
        protected internal virtual double BringIntoView(ColumnDefinition column)
        {
            if (column.Pin != ColumnPin.NotPinned) return 0;
            var sv = ((AdvTabularControl)Host).ScrollViewer;
            if (sv == null)
            {
                sv = ScrollOwner;
                if (sv == null) return 0;
            }
            return BringIntoView(column, 0, sv);
        }

        /// <summary>
        /// The column's left edge is the sum of visible unpinned widths before it, minus
        /// presenterOffset. Past the left of the view, it scrolls left but not below 0. Past the
        /// right, it scrolls so the right edges align: offset 100, viewport 400 and a column at 450
        /// with width 120 give 70. When distance plus offset plus column width passes the extent,
        /// it scrolls to the end instead.
        /// </summary>
        internal double BringIntoView(ColumnDefinition column, double presenterOffset, ScrollViewer scrollViewer)
        {
            double distance = 0;
            double columnLeft = -presenterOffset;
            foreach (var c in column.ParentCollection)
            {
                if (c.Pin == ColumnPin.NotPinned)
                {
                    if (c == column) break;
                    if (c.Visibility != Visibility.Collapsed)
                        columnLeft += c.PixelWidth;
                }
            }
            double visibleLeft = scrollViewer.HorizontalOffset;
            double visibleWidth = scrollViewer.ViewportWidth;
            if (columnLeft < visibleLeft)
            {
                distance = columnLeft - visibleLeft;
                if (visibleLeft + distance < 0)
                    distance = -visibleLeft;
            }
            else if (columnLeft + column.PixelWidth > visibleLeft + visibleWidth)
            {
                double extentWidth = scrollViewer.ExtentWidth;
                distance = columnLeft + column.PixelWidth - visibleLeft - visibleWidth;
                if (distance + visibleLeft + column.PixelWidth > extentWidth)
                    distance = extentWidth - visibleLeft - visibleWidth;
            }
            if (distance != 0)
                scrollViewer.ScrollToHorizontalOffset(visibleLeft + distance);

            return distance;
        }

        /// <summary>
        /// One-shot handler. The first horizontal update runs here because
        /// UpdateHorizontalScrollData ignores calls before load, and it is skipped while the width
        /// is still 0.
        /// </summary>
        private void HandleLoaded(object sender, EventArgs e)
        {
            Loaded -= HandleLoaded;
            SetupSizeChangedEventHandler();
            if (ActualWidth > 0)
                UpdateHorizontalScrollData(true);
        }

        /// <summary>
        /// Listens to the ScrollContentPresenter inside ScrollOwner when one exists, since its size
        /// is the visible area. If that presenter unloads, setup runs again at ContextIdle to hook
        /// whatever presenter replaces it. Otherwise it listens to the host's size.
        /// </summary>
        private void SetupSizeChangedEventHandler()
        {
            if (!IsLoaded) return;

            bool handled = false;
            if (ScrollOwner != null)
            {
                var scrollContent = ScrollOwner.GetFirstDescendent<ScrollContentPresenter>();
                if (scrollContent != null)
                {
                    handled = true;
                    scrollContent.SizeChanged += HandleSizeChanged;
                    RoutedEventHandler handler = null;
                    handler = (a, b) =>
                    {
                        scrollContent.Unloaded -= handler;
                        Dispatcher.BeginInvoke(new Action(SetupSizeChangedEventHandler),
                            DispatcherPriority.ContextIdle);
                    };
                    scrollContent.Unloaded += handler;
                }
            }
            if (!handled)
                ((AdvTabularControl)Host).SizeChanged += HandleSizeChanged;
        }

        /// <summary>
        /// A width change recomputes the horizontal data. When the height grows and the offset now
        /// runs past the end, the offset is pulled back: extent 100, viewport 30 and offset 80 give
        /// 110, so the offset becomes 70.
        /// </summary>
        private void HandleSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (e.WidthChanged) UpdateHorizontalScrollData();
            else if (e.HeightChanged)
            {
                var size = e.NewSize;
                if (size.Height > e.PreviousSize.Height && VerticalOffset + ViewportHeight > ExtentHeight)
                    SetVerticalOffset(ExtentHeight - ViewportHeight, false);
            }
        }

        /// <summary>
        /// Events raised during an update (starred resizing, virtualization flags) are dropped by
        /// the flag. CollectionChanged queues a full recompute that resets starred widths.
        /// ColumnIsVirtualizedChanged is ignored, so the flags set in SetColumnVirtualizingData do
        /// not schedule another update. Other reasons pass the event, so its reason can steer the
        /// update.
        /// </summary>
        private void HandleColumnRenderDataInvalidated(object sender, ColumnRenderDataInvidatedEventArgs e)
        {
            if (_UpdatingHorizontalScrollData) return;
            if (e.Reason == ColumnRenderDataInvlidatedReason.CollectionChanged)
            {
                this.Dispatcher.ScheduleInvoke(new Action<bool>(UpdateHorizontalScrollData),
                    DispatcherPriority.Normal, true);
            }
            else if (e.Reason != ColumnRenderDataInvlidatedReason.ColumnIsVirtualizedChanged)
            {
                this.Dispatcher.ScheduleInvoke(new Action<ColumnRenderDataInvidatedEventArgs>(UpdateHorizontalScrollData),
                    DispatcherPriority.Normal, e);
            }
        }

        private void UpdateHorizontalScrollData(ColumnRenderDataInvidatedEventArgs columnEvent)
        {
            UpdateHorizontalScrollData(false, columnEvent);
        }

        internal void UpdateHorizontalScrollData(bool resetColumnStarredWidths = false)
        {
            UpdateHorizontalScrollData(resetColumnStarredWidths, null);
        }

        /// <summary>
        /// A finite AdjustedAvailableWidth is used with the horizontal margins added back. An
        /// infinite one, as when nested inside a row of a parent table, becomes the parent
        /// ScrollViewer's extent minus this panel's X within it: extent 1200 at X 40 gives 1160.
        /// </summary>
        private double GetEffectiveAvailableWidth()
        {
            Thickness margins = this.Margin;
            double aw = AdjustedAvailableWidth;
            if (!double.IsInfinity(aw))
                return aw + margins.Left + margins.Right;

            var parent = this.GetVisualParent<AdvRowControl>(null);
            if (parent == null || parent.ParentTable.ScrollViewer == null)
                return aw;

            var pt = TranslatePoint(new Point(), parent.ParentTable.ScrollViewer);
            return parent.ParentTable.ScrollViewer.ExtentWidth - pt.X;
        }
        /// <summary>
        /// Guarded against re-entry and ignored before load. It measures columns, may resize
        /// starred columns and measure again, and may pad the extent to keep the current offset
        /// valid. It then publishes viewport and extent and refreshes column virtualization.
        /// </summary>
        private void UpdateHorizontalScrollData(bool resetColumnStarredWidths,
            ColumnRenderDataInvidatedEventArgs columnEvent)
        {
            if (_UpdatingHorizontalScrollData || !IsLoaded) return;
            _UpdatingHorizontalScrollData = true;

            var columns = _Table != null ? _Table.ColumnDefinitions : null;

            double availableWidth = GetEffectiveAvailableWidth();
            bool hasStarredColumns;
            double viewportWidth;
            double initialExtent;
            // The first pass also subtracts pinned separator widths from availableWidth through
            // ref, so the second pass below must not subtract them again.
            GetExtentAndViewportWidths(ref availableWidth, out initialExtent, out viewportWidth, out hasStarredColumns, true);

            if (columns == null)
                hasStarredColumns = false;

            // Change of the computed viewport against the published one. Under 0.01 it counts as
            // none.
            double availableChange = viewportWidth - ViewportWidth;
            if (Math.Abs(availableChange) < 0.01)
                availableChange = 0;

            // When scrolled right (offset over 0.1) and viewport plus offset passes the column
            // total, the extent is padded to viewport plus offset so the offset stays valid.
            // Offset 200, viewport 500 and total 600 give an extent of 700. Group-by level changes
            // never pad.
            bool attemptExtentDecrease = viewportWidth + HorizontalOffset > initialExtent &&
                HorizontalOffset > 0.1 &&
                (availableChange == 0 || _ExtentWidthInternal < ExtentWidth) &&
                (columnEvent != null ? columnEvent.Reason != ColumnRenderDataInvlidatedReason.ColumnGroupByLevel : 
                    true
                );

            // Starred columns are resized when a reset is forced. Without padding, they resize
            // when the viewport grew and now exceeds the content by over 0.01, or shrank below the
            // content by over 0.01. With padding, they resize only when the viewport grew.
            if (hasStarredColumns)
            {
                hasStarredColumns = resetColumnStarredWidths | (!attemptExtentDecrease ? (availableChange > 0 && viewportWidth - initialExtent > 0.01 ||
                        availableChange < 0 && initialExtent - viewportWidth > 0.01)
                        :
                        availableChange > 0);
            }

            if (hasStarredColumns)
            {
                // The viewport change less the gap between the column total and the published
                // extent is passed alongside the raw change.
                double availableChange2 = availableChange - (initialExtent - ExtentWidth);
                bool changesMade = columns.UpdateStarredColumnWidths(availableWidth, availableChange2, viewportWidth, availableChange, resetColumnStarredWidths);

                if (changesMade)
                    GetExtentAndViewportWidths(ref availableWidth, out initialExtent, out viewportWidth, out hasStarredColumns, false);
            }

            // Keeps the real column total before padding. SetHorizontalOffset and
            // UpdateViewportAndExtentWidth use it to shrink a padded extent back.
            _ExtentWidthInternal = initialExtent;
            if (attemptExtentDecrease)
            {
                initialExtent = viewportWidth + HorizontalOffset;
            }

            var reason = columnEvent != null ? columnEvent.Reason : ColumnRenderDataInvlidatedReason.ColumnIndex;
            // After a group-by level change that widens content while scrolled to the right end
            // (within 0.1), the view stays at the end. Extent 800, viewport 500 and offset 300
            // with a new extent of 850 give offset 350.
            if (reason == ColumnRenderDataInvlidatedReason.ColumnGroupByLevel &&
                initialExtent > ExtentWidth && HorizontalOffset > 0 &&
                ExtentWidth - HorizontalOffset - ViewportWidth < 0.1)
            {
                HorizontalOffset = initialExtent - viewportWidth;
            }

            // Virtualization is refreshed when widths changed, or for reasons that move columns
            // without changing totals: index, filter, pin or visibility.
            if (UpdateViewportAndExtentWidth(viewportWidth, initialExtent))
            {
                SetColumnVirtualizingData();
            }
            else if (reason == ColumnRenderDataInvlidatedReason.ColumnIndex ||
                reason == ColumnRenderDataInvlidatedReason.ColumnFilter ||
                reason == ColumnRenderDataInvlidatedReason.ColumnPinChanged ||
                reason == ColumnRenderDataInvlidatedReason.ColumnVisibility)
            {
                SetColumnVirtualizingData();
            }
            _UpdatingHorizontalScrollData = false;
        }

        /// <summary>
        /// The extent is the sum of visible unpinned column widths, and each visible pinned column
        /// is subtracted from the viewport. Star detection counts pinned columns too. Without a
        /// table, the extent is RenderSize.Width. Available 800, a 150 px left-pinned column and
        /// separators of 2 and 2 give a viewport of 646 on the first pass.
        /// </summary>
        private void GetExtentAndViewportWidths(ref double availableWidth, out double extentWidth, out double viewportWidth,
            out bool hasStarredColumns, bool firstTime)
        {
            hasStarredColumns = false;
            viewportWidth = availableWidth;
            if (_Table == null || _Table.ColumnDefinitions == null)
            {
                extentWidth = RenderSize.Width;
                return;
            }

            var pinned = false;
            extentWidth = 0;
            foreach (var column in _Table.ColumnDefinitions.InternalColumns.Where(c => c.Visibility == Visibility.Visible))
            {
                hasStarredColumns |= column.Width.IsStar;
                if (column.Pin == ColumnPin.NotPinned)
                    extentWidth += column.PixelWidth;
                else
                {
                    pinned = true;
                    viewportWidth -= column.PixelWidth;
                }
            }
            if (!pinned || !firstTime) return;
            var at = (AdvTabularControl)Host;
            if (!at.ShowPinnedColumnOrRowSeparator) return;
            var cp = at.ColumnsPresenter != null ? at.ColumnsPresenter.ItemsHost : null;
            if (cp == null) return;
            var width = cp.RightPinSeparatorWidth + cp.LeftPinSeparatorWidth;
            viewportWidth -= width;
            availableWidth -= width;
        }

        /// <summary>
        /// Uses the measure height when it is positive and finite. Otherwise it uses the usable
        /// height of the scroll owner or the table's viewer, and finally ActualHeight.
        /// </summary>
        private double GetBoundingBoxHeight()
        {
            if (AvailableHeight > 0 && !double.IsInfinity(AvailableHeight)) return AvailableHeight;
            var sv = ScrollOwner;
            if (sv == null)
            {
                var at = Host as AdvTabularControl;
                if (at != null) sv = at.ScrollViewer;
            }
            if (sv != null) return sv.UsableActualHeight();

            return ActualHeight;
        }

        /// <summary>
        /// Walks pin-ordered columns from -HorizontalOffset, adding visible unpinned widths. Offset
        /// 250, widths of 100 and viewport 300 reach above 0 at column 2, so firstVisible is 1. The
        /// sum reaches 300 at column 5, so lastVisible is 6. Unpinned columns outside 1 to 6 are
        /// marked virtualized, leaving one buffer column on each side.
        /// </summary>
        private void SetColumnVirtualizingData()
        {
            var at = Host as AdvTabularControl;
            if (at == null || at.ColumnDefinitions == null) return;
            if (at.VirtualizingMode == VirtualizingMode.None ||
                at.SuppressCellVirtualization) return;

            double viewport;
            // Without a published viewport, the measured width is used. With neither, the flags
            // are left as they are.
            if (ViewportWidth > 0)
                viewport = ViewportWidth;
            else if (AvailableWidth > 0)
                viewport = AvailableWidth;
            else return;

            var columns = at.ColumnDefinitions.PinOrderedColumns;
            double measure = -HorizontalOffset;
            int firstVisible = 0;
            int lastVisible = columns.Count - 1;

            for (int i = 0; i < columns.Count; i++)
            {
                var c = columns[i];
                if (c.Pin != ColumnPin.NotPinned || c.Visibility == Visibility.Collapsed) continue;
                if (measure <= 0)
                {
                    measure += c.PixelWidth;
                    if (measure > 0)
                        firstVisible = Math.Max(0, i - 1);
                }
                else
                {
                    measure += c.PixelWidth;
                    if (measure >= viewport)
                    {
                        lastVisible = Math.Min(lastVisible, i + 1);
                        break;
                    }
                }
            }
            // Render-data events are suspended while the flags are written.
            using (at.ColumnDefinitions.SuspendRenderDataInvalidated(false))
            {
                for (int i = 0; i < columns.Count; i++)
                {
                    var column = columns[i];
                    column.IsColumnVirtualized = column.Pin == ColumnPin.NotPinned &&
                        (i < firstVisible || i > lastVisible);
                }
            }
        }

        /// <summary>
        /// The four Update* methods clamp negatives to 0 and compare against the value ScrollOwner
        /// holds when there is one. They store the new value and, on a change over 0.001, re-clamp
        /// the offset and tell the viewer to re-read. They return whether it changed.
        /// </summary>
        protected internal bool UpdateExtentHeight(double height)
        {
            if (height < 0) height = 0;
            var originalExtent = ScrollOwner != null ? ScrollOwner.ExtentHeight : ExtentHeight;
            ExtentHeight = height;

            if (!SignificantDifference(originalExtent, height)) return false;

            EnsureValidVerticalOffset();
            if (ScrollOwner != null) ScrollOwner.InvalidateScrollInfo();
            return true;
        }

        /// <summary>
        /// Vertical viewport counterpart. A change re-clamps VerticalOffset against the new
        /// viewport.
        /// </summary>
        protected internal bool UpdateViewportHeight(double height)
        {
            if (height < 0) height = 0;
            var originalViewport = ScrollOwner != null ? ScrollOwner.ViewportHeight : ViewportHeight;
            ViewportHeight = height;
            if (!SignificantDifference(originalViewport, height)) return false;

            EnsureValidVerticalOffset();
            if (ScrollOwner != null) ScrollOwner.InvalidateScrollInfo();
            return true;
        }

        /// <summary>
        /// Horizontal extent counterpart. A change re-clamps HorizontalOffset.
        /// </summary>
        protected internal bool UpdateExtentWidth(double width)
        {
            if (width < 0) width = 0;
            var originalExtent = ScrollOwner != null ? ScrollOwner.ExtentWidth : ExtentWidth;
            ExtentWidth = width;

            if (!SignificantDifference(originalExtent, width)) return false;
            EnsureValidHorizontalOffset();
            if (ScrollOwner != null) ScrollOwner.InvalidateScrollInfo();
            return true;
        }

        /// <summary>
        /// Horizontal viewport counterpart. A change re-clamps HorizontalOffset.
        /// </summary>
        protected internal bool UpdateViewportWidth(double width)
        {
            if (width < 0) width = 0;
            var originalViewport = ScrollOwner != null ? ScrollOwner.ViewportWidth : ViewportWidth;
            ViewportWidth = width;
            if (!SignificantDifference(originalViewport, width)) return false;

            EnsureValidHorizontalOffset();
            if (ScrollOwner != null) ScrollOwner.InvalidateScrollInfo();
            return true;
        }

        /// <summary>
        /// Does nothing before initialization. A viewport within 0.001 of the extent snaps to it,
        /// so rounding noise shows no scrollbar. When the viewport grows and the right edge passes
        /// the real column total, the offset drops by the growth: offset 200, viewport 500 to 550
        /// and total 700 give offset 150. Otherwise the offset is re-clamped.
        /// </summary>
        private bool UpdateViewportAndExtentWidth(double viewportWidth, double extentWidth)
        {
            if (!IsInitialized) return false;

            if (viewportWidth < 0) viewportWidth = 0;
            if (extentWidth < 0) extentWidth = 0;

            var changed = false;
            if (!SignificantDifference(viewportWidth, extentWidth))
            {
                viewportWidth = extentWidth;
                changed = ExtentWidth != ViewportWidth;
            }

            if (!changed)
            {
                if (SignificantDifference(viewportWidth, ViewportWidth))
                    changed = true;
                else if (SignificantDifference(extentWidth, ExtentWidth))
                    changed = true;
            }

            if (!changed) return false;
            var change = viewportWidth - ViewportWidth;

            ExtentWidth = extentWidth;
            ViewportWidth = viewportWidth;
            if (change > 0 && HorizontalOffset + viewportWidth > _ExtentWidthInternal)
                SetHorizontalOffset(HorizontalOffset - change);
            else
                EnsureValidHorizontalOffset();
            if (ScrollOwner != null) ScrollOwner.InvalidateScrollInfo();
            return true;
        }

        #region IScrollInfo Members
        public ScrollViewer ScrollOwner
        { get; set; }

        public bool CanHorizontallyScroll
        { get; set; }

        public bool CanVerticallyScroll
        { get; set; }

        /// <summary>
        /// Changed through SetHorizontalOffset, except for the group-by adjustment in
        /// UpdateHorizontalScrollData.
        /// </summary>
        public double HorizontalOffset
        { get; private set; }

        public double VerticalOffset
        { get; set; }

        public double ExtentHeight
        { get; private set; }

        public double ExtentWidth
        { get; private set; }

        public double ViewportHeight
        { get; private set; }

        public double ViewportWidth
        { get; private set; }

        /// <summary>
        /// In logical units it moves one item and rounds up, so 3.4 gives ceil(2.4) = 3. Otherwise
        /// it moves 1/25 of the scrollable range: extent 1000 and viewport 500 give 20.
        /// </summary>
        public void LineUp()
        {
            double offset;
            if (VerticalScrollDataUnit == LayoutUnit.Logical)
            {
                offset = Math.Ceiling(VerticalOffset - 1);
            }
            else
            {
                offset = VerticalOffset - (ExtentHeight - ViewportHeight) / 25;
            }
            SetVerticalOffset(offset, false);
        }

        /// <summary>
        /// In logical units it adds one item, floored outside Normal mode, so 3.4 gives 4.
        /// Otherwise it moves 1/25 of the scrollable range.
        /// </summary>
        public void LineDown()
        {
            double offset;
            if (VerticalScrollDataUnit == LayoutUnit.Logical)
            {
                offset = VerticalOffset + 1;
                if (ScrollMode != ScrollMode.Normal)
                    offset = Math.Floor(offset);
            }
            else
            {
                offset = VerticalOffset + (ExtentHeight - ViewportHeight) / 25;
            }
            SetVerticalOffset(offset, false);
        }

        /// <summary>
        /// Moves a viewport's worth up, rounded up in logical units: 3.4 - 7.6 = -4.2 rounds to -4,
        /// which SetVerticalOffset then clamps to 0.
        /// </summary>
        public void PageUp()
        {
            double offset;
            if (VerticalScrollDataUnit == LayoutUnit.Logical)
            {
                offset = Math.Ceiling(VerticalOffset - ViewportHeight);
            }
            else
            {
                offset = VerticalOffset - ViewportHeight;
            }
            SetVerticalOffset(offset, false);
        }

        /// <summary>
        /// Moves a viewport's worth down, rounded up in logical units. SetVerticalOffset caps it at
        /// the end.
        /// </summary>
        public void PageDown()
        {
            double offset;
            if (VerticalScrollDataUnit == LayoutUnit.Logical)
            {
                offset = Math.Ceiling(VerticalOffset + ViewportHeight);
            }
            else
            {
                offset = VerticalOffset + ViewportHeight;
            }

            SetVerticalOffset(offset, false);
        }

        /// <summary>
        /// Wheel scrolling reuses the line steps, so it follows the same unit rules.
        /// </summary>
        public void MouseWheelUp()
        {
            LineUp();
        }

        public void MouseWheelDown()
        {
            LineDown();
        }

        /// <summary>
        /// Outside Normal mode with a columns presenter, it scrolls exactly to a column boundary.
        /// Otherwise it steps min(10, 5% of the scrollable width): 100 gives 5, and 1000 gives 10.
        /// Nothing happens when the step is not positive, as when the content fits.
        /// </summary>
        public void LineLeft()
        {
            var at = Host as AdvTabularControl;
            double offset;
            if (ScrollMode != ScrollMode.Normal && at != null && at.ColumnsPresenter != null)
                offset = GetColumnItemScrollDistance(at.ColumnsPresenter, true);
            else
                offset = Math.Min(10,
                    (ExtentWidth - ViewportWidth) * 0.05);
            if (offset > 0)
                SetHorizontalOffset(HorizontalOffset - offset);
        }

        /// <summary>
        /// Mirror of LineLeft, scrolling right by a column boundary or the same pixel step.
        /// </summary>
        public void LineRight()
        {
            var at = Host as AdvTabularControl;
            double offset;
            if (ScrollMode != ScrollMode.Normal && at != null && at.ColumnsPresenter != null)
                offset = GetColumnItemScrollDistance(at.ColumnsPresenter, false);
            else
                offset = Math.Min(10,
                    (ExtentWidth - ViewportWidth) * 0.05);
            if (offset > 0)
                SetHorizontalOffset(HorizontalOffset + offset);
        }

        public Rect MakeVisible(System.Windows.Media.Visual visual, Rect rectangle)
        {
            return new Rect();
        }

        /// <summary>
        /// Horizontal wheel steps always use the pixel rule, even in item scroll modes.
        /// </summary>
        public void MouseWheelLeft()
        {
            var offset = Math.Min(10,
                (ExtentWidth - ViewportWidth) * 0.05);
            if (offset > 0)
                SetHorizontalOffset(HorizontalOffset - offset);
        }

        public void MouseWheelRight()
        {
            var offset = Math.Min(10,
                (ExtentWidth - ViewportWidth) * 0.05);
            if (offset > 0)
                SetHorizontalOffset(HorizontalOffset + offset);
        }

        /// <summary>
        /// A page is min(50, 20% of the scrollable width): 100 gives 20, and 1000 gives 50.
        /// </summary>
        public void PageLeft()
        {
            var offset = Math.Min(50,
                (ExtentWidth - ViewportWidth) * 0.2);
            if (offset > 0)
                SetHorizontalOffset(HorizontalOffset - offset);
        }

        public void PageRight()
        {
            var offset = Math.Min(50,
                (ExtentWidth - ViewportWidth) * 0.2);
            if (offset > 0)
                SetHorizontalOffset(HorizontalOffset + offset);
        }

        /// <summary>
        /// Clamps the offset to 0 through extent minus viewport, and to 0 when the content fits.
        /// When the right edge passes the real column total but not a padded extent, the padding
        /// shrinks: to the real total at offset 0, or by the leftward move. Real 600, extent 700,
        /// viewport 500 and offset 200 to 150 give extent 650.
        /// </summary>
        public void SetHorizontalOffset(double offset)
        {
            if (offset < 0 || ViewportWidth >= ExtentWidth)
            {
                offset = 0;
            }
            else
            {
                var newTop = offset + ViewportWidth;
                if (newTop > ExtentWidth)
                {
                    offset = ExtentWidth - ViewportWidth;
                }
                else if (newTop > _ExtentWidthInternal)
                {
                    if (offset == 0)
                    {
                        ExtentWidth = _ExtentWidthInternal;
                    }
                    else
                    {
                        var diff = offset - HorizontalOffset;
                        if (diff < 0)
                            ExtentWidth += diff;
                    }
                }
            }
            // Near-zero offsets snap to exactly 0.
            if (!SignificantDifference(offset, 0))
                offset = 0;

            var originalOffset = ScrollOwner != null ? ScrollOwner.HorizontalOffset : HorizontalOffset;
            HorizontalOffset = offset;
            // Only a significant change refreshes virtualized columns, notifies the viewer and,
            // when rows shift themselves, re-arranges.
            if (SignificantDifference(originalOffset, offset))
            {
                SetColumnVirtualizingData();
                if (ScrollOwner != null)
                    ScrollOwner.InvalidateScrollInfo();
                if (ShouldArrangeUsingHorizontalOffset())
                {
                    InvalidateArrange();
                }
            }
        }

        /// <summary>
        /// Skips the work when the requested offset is already set.
        /// </summary>
        public void SetVerticalOffset(double offset)
        {
            if (VerticalOffset != offset)
                SetVerticalOffset(offset, false);
        }

        /// <summary>
        /// Adjusted offsets from the manager skip range clamping, and only ByItem rounds them up.
        /// Other offsets are clamped, and non-Normal modes round up to whole items. ByItem allows
        /// up to ceil(extent - viewport): extent 50 and viewport 7.6 allow 43. Without a viewer,
        /// measure is invalidated directly.
        /// </summary>
        private void SetVerticalOffset(double offset, bool isAdjusted)
        {
            if (isAdjusted)
            {
                if (this.ScrollMode == ScrollMode.ByItem)
                    offset = Math.Ceiling(offset);
            }
            else if (offset < 0 || ViewportHeight >= ExtentHeight)
                offset = 0;
            else
            {
                var mode = this.ScrollMode;
                if (mode != ScrollMode.Normal)
                    offset = Math.Ceiling(offset);

                if (mode == ScrollMode.ByItem)
                {
                    if (offset > Math.Ceiling(ExtentHeight - ViewportHeight))
                        offset = Math.Ceiling(ExtentHeight - ViewportHeight);
                }
                else if (offset + ViewportHeight > ExtentHeight)
                    offset = ExtentHeight - ViewportHeight;
            }
            var originalOffset = ScrollOwner != null ? ScrollOwner.VerticalOffset : VerticalOffset;
            VerticalOffset = offset;

            if (SignificantDifference(originalOffset, offset))
            {
                if (ScrollOwner != null)
                    ScrollOwner.InvalidateScrollInfo();
                else
                    InvalidateMeasure();
            }
        }

        private void EnsureValidHorizontalOffset()
        {
            SetHorizontalOffset(HorizontalOffset);
        }

        private void EnsureValidVerticalOffset()
        {
            SetVerticalOffset(VerticalOffset, false);
        }

        /// <summary>
        /// Every change test uses a 0.001 tolerance unless another is passed.
        /// </summary>
        private bool SignificantDifference(double value1, double value2, double err = 0.001)
        {
            return (Math.Abs(value1 - value2) > err);
        }

        /// <summary>
        /// Real column total before padding. Starting at infinity means no extent shrinking happens
        /// before the first horizontal update.
        /// </summary>
        private double _ExtentWidthInternal = double.PositiveInfinity;
        /// <summary>
        /// Set during UpdateHorizontalScrollData, so events it triggers are ignored.
        /// </summary>
        private bool _UpdatingHorizontalScrollData;
        #endregion

        /// <summary>
        /// Walks visible column presenters by their left edge in the columns presenter. Scrolling
        /// right returns the left of the first column starting past 0, or the visible width of one
        /// straddling the edge with over 3 px showing. Scrolling left returns the hidden part of a
        /// straddling column (over 3 px hidden), or brings the previous column fully in. It returns
        /// 0 when none applies.
        /// </summary>
        private static double GetColumnItemScrollDistance(ColumnsPresenter columnsPresenter,
            bool scrollingLeft)
        {
            double hidden = double.MaxValue;
            foreach (var presenter in columnsPresenter.ColumnPresenters)
            {
                if (presenter.Visibility == Visibility.Collapsed) continue;
                var left = presenter.TranslatePoint(new Point(), columnsPresenter).X;
                if (!scrollingLeft)
                {
                    if (left > 0) return left;
                    else if (left < 0 && left + presenter.ActualWidth > 3) return left + presenter.ActualWidth;
                }
                else
                {
                    if (left < -3 && left + presenter.ActualWidth > 0) return -left;
                    else if (left >= 0 && hidden < double.MaxValue) return -hidden;
                }
                // Remembers the previous visible column's left edge. When scrolling left reaches
                // the first column at or past 0, the negation of this value scrolls that previous
                // column fully into view.
                hidden = left;
            }
            return 0;
        }

    }
}

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Defines a class that handles row generation and layout for the grid.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.DesignTimeVisible(false)]
    public class AdvGridItemContainerManager : TabularControlItemContainerManager
    {
        #region Private Variables

        private readonly StoredContainerValues _StoredContainerValues = new StoredContainerValues();
        private Dictionary<object, FrameworkElement> _GroupedRowsTemporaryCache;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AdvGridItemContainerManager"/> class.
        /// </summary>
        public AdvGridItemContainerManager(AdvGrid grid)
            : base(grid)
        {
            grid.AddHandler(AdvGridRow.IsDetailsSectionOpenChangedEvent, new RoutedEventHandler(HandleRowDetailsIsOpenedChanged));
            grid.AddHandler(AdvGroupItem.IsExpandedChangedEvent, new RoutedEventHandler(HandleGroupItemIsExpandedChanged));

            // Always background load non-virtualized rows in a table since we know when Group level indent properties change we will need to reload
            BackgroundLoadNonVirtualizingRows = true;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets whether non-virtualizing rows are background loaded after a threshold of rows have been loaded
        /// in order to prevent the UI from locking up for large amount of rows.
        /// </summary>
        public bool BackgroundLoadNonVirtualizingRows { get; set; }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Called when one of the <see cref="ItemContainerManager.ContainerVirtualizing"/>, <see cref="ItemContainerManager.ContainerRealizing"/> or <see cref="ItemContainerManager.ContainerDerealizing"/> events is raised.
        /// </summary>
        /// <param name="e"><see cref="ItemContainerEventArgs"/> instance containing the event data.</param>
        protected override void OnContainerVirtualizing(ItemContainerEventArgs e)
        {
            base.OnContainerVirtualizing(e);
            if (e.Handled)
                return;

            // To determine whether to restore the height value back to the row, we have to make sure the value of 
            // Row.Height is equal to it's container.ReadLocalValue(HeightProperty).
            // This method stores the values in the _StoredContainerValues dictionary to signal to the RestoreValues method whether to
            // restore the values or not.
            _StoredContainerValues.StoreValues(e.Item, e.Container, new[] { FrameworkElement.HeightProperty, AdvGridRow.IsDetailsSectionOpenProperty });
        }

        protected override void OnContainerGenerated(ItemContainerEventArgs e)
        {
            // Values are restored before the base handler runs, so that handler sees the restored
            // values.
            _StoredContainerValues.RestoreValues(e.Item, e.Container);

            base.OnContainerGenerated(e);
        }

        protected override void OnContainerRecycled(ItemContainerEventArgs e)
        {
            _StoredContainerValues.RestoreValues(e.Item, e.Container);

            base.OnContainerRecycled(e);
        }

        /// <summary>
        /// Updates the rows layout to account for the viewport scroll position and size along with element height values.
        /// </summary>
        /// <param name="availableHeightChange">Specifies an amount of available size change to process before the actual layout update.
        /// Use positive to increase row visibility from the top of the viewport and negative to decrease the visibility beyond the top of the viewport.</param>
        public override void UpdateLayout(double availableHeightChange = 0)
        {
            if (Panel == null || UpdatingLayout)
                return;

            UpdatingLayout = true;

            if (ScrollViewer != null && ScrollViewer.CanContentScroll)
            {
                if (IsVirtualizing)
                    UpdateLayout_Virtualizing(ScrollViewer.VerticalOffset, availableHeightChange);
                else
                    UpdateLayout_NonVirtualizing(ScrollViewer.VerticalOffset, availableHeightChange);
            }
            else
            {
                // Without logical scrolling every container is realized, and the whole list counts
                // as visible.
                for (int i = 0; i < ItemCount; i++)
                    ContainerFromIndex(i, true);
                SetVisibleRange(0, ItemCount - 1);
            }

            UpdatingLayout = false;
        }

        /// <summary>
        /// Called when the reported items from the underlying <see cref="ItemContainerManager.Items"/> change.
        /// </summary>
        /// <param name="sender">Events sender.</param>
        /// <param name="e">When <see cref="ItemsCollection.CollectionChanged"/> is raised this method will handle its <see cref="NotifyCollectionChangedEventArgs"/>.</param>
        protected override void HandleItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            base.HandleItemsChanged(sender, e);
            // Send priority gets the layout done before the dispatcher handles input or rendering.
            ScheduleUpdateLayout(DispatcherPriority.Send);
        }

        protected override void OnGroupsChanging(ItemsCollection.GroupsChanagingEventArgs args)
        {
            base.OnGroupsChanging(args);
            
            if (IsVirtualizing)
                return;

            // Before grouping, existing rows are kept by item so the grouped layout can reuse them
            // instead of generating new containers. The cache is only built once per grouping.
            if (args.IsGrouping)
            {
                if (_GroupedRowsTemporaryCache == null)
                {
                    _GroupedRowsTemporaryCache = new Dictionary<object, FrameworkElement>();
                    SaveAllRowsForGrouping(Panel);
                }
            }
            else
            {
                // When grouping ends, dropping the cache releases the saved rows.
                if (_GroupedRowsTemporaryCache != null)
                {
                    _GroupedRowsTemporaryCache.Clear();
                    _GroupedRowsTemporaryCache = null;
                }
            }
        }

        #endregion

        #region Private Methods (Layout / Generation)

        private void UpdateLayout_Virtualizing(double verticalOffset, double availableHeightChange)
        {
            int alternationCount;
            double pixelViewportHeight;
            double availableHeight = GetAvailableHeight(out alternationCount);
            double availableHeightRemaining = availableHeight;
            double logicalViewportHeight = UpdateLayout_Virtualizing(verticalOffset, ref availableHeightRemaining, availableHeightChange, out pixelViewportHeight);

            // for some reason UpdateLayout_Virtualizing misses some rows at the end of the list, 
            // if after virtualizing there is an excess amount of remaining height recalculate viewport
            // size here. This has been tested with 25 - 30,000 items and alternately scrolling through the
            // beginning and the end to cover multiple virtualize, retrieval cases.
            double? adjustedVerticalOffset = null;
            // Alternation count is used as the logical extent here. The adjustment is only made
            // when the viewport is smaller than that extent and the remaining height is finite;
            // infinity comes from the IsAtBottom request.
            if (availableHeightRemaining >= 0.1 && alternationCount > logicalViewportHeight && !double.IsInfinity(availableHeightRemaining))
                AdjustForExcessRemainingHeight(availableHeight, availableHeightChange, availableHeightRemaining, alternationCount, ref logicalViewportHeight,
                    verticalOffset, ref adjustedVerticalOffset, LayoutUnit.Logical);

            // Runs after the adjustment so that containers read while filling the bottom are still
            // realized.
            FreeVirtualizedContainers(true);
            OnLayoutUpdated(logicalViewportHeight, alternationCount, pixelViewportHeight, adjustedVerticalOffset, LayoutUnit.Logical);
        }

        private void UpdateLayout_NonVirtualizing(double verticalOffset, double availableHeightChange)
        {
            int alternationCount = ((AdvGrid) HostContainer).AlternationCount;
            int alternationIndex = 0;
            double pixelViewportHeight = 0;
            bool scrollByItem = ScrollByItem;
            int notUsed;
            double availableHeight = GetAvailableHeight(out notUsed);
            double availableRemainingHeight = availableHeight;
            double extent = 0d;
            int newlyCreatedCount = 0;
            double logicalViewportHeight = UpdateLayout_NonVirtualizing(this, verticalOffset, 
                ref availableRemainingHeight, ref pixelViewportHeight, ref extent, ref alternationIndex, alternationCount, scrollByItem, ref newlyCreatedCount);

            LayoutUnit layoutUnit;
            if (scrollByItem)
            {
                layoutUnit = LayoutUnit.Logical;
                extent = notUsed;
            }
            else
            {
                layoutUnit = LayoutUnit.Pixel;
                logicalViewportHeight = availableHeight;
            }

            // for some reason UpdateLayout_NonVirtualizing misses some rows at the end of the list, 
            // if there is an excess amount of remaining height at the end recalculate viewport
            // size here. This would never get hit while scrolling down since UpdateLayout_NonVirtualizing handles this
            // case appropriately and forcefully loads extra rows until everything is filled so that the vertical scrollbar
            // has a max value at the point where all the rows are layed out.  The availableHeightChange == 0 case is here
            // to make IsAtBottom property work; when IsAtBottom is set availableHeightChange will be infinity at which point
            // we don't want to adjust the viewport or vertical offset.  IsAtBottom needs to ensure that everything will fit into
            // the view at the bottom especially since UpdateLayout uses data from the current layout to make its calculations for
            // the next request (like calling AdjustVerticalOffsetBeforeLayout()) and has no way of letting the layout process know
            // all the rows aren't finsihed until the next layout.
            double? adjustedVerticalOffset = null;
            if (availableRemainingHeight > 0.1 && extent > logicalViewportHeight && !double.IsInfinity(availableRemainingHeight))
                AdjustForExcessRemainingHeight(availableHeight, availableHeightChange, availableRemainingHeight, extent, ref logicalViewportHeight, 
                    verticalOffset, ref adjustedVerticalOffset, layoutUnit);

            OnLayoutUpdated(logicalViewportHeight, extent, pixelViewportHeight, adjustedVerticalOffset, layoutUnit);
        }

        private void AdjustForExcessRemainingHeight(double availableHeight, double availableHeightChange, double availableHeightRemaining,
            double extent, ref double viewportHeight, double verticalOffset, ref double? adjustedVerticalOffset, LayoutUnit layoutUnit)
        {
            if (layoutUnit == LayoutUnit.Logical)
            {
                if (availableHeightChange == 0)
                {
                    // Within one item of the end, the offset is recomputed from the last item
                    // upward so the list bottom touches the viewport bottom. Otherwise the offset
                    // is moved up by the fraction of rows needed to fill the gap.
                    if (verticalOffset + 1 > extent - viewportHeight)
                        adjustedVerticalOffset = DetermineOffsetToFillFromBottomUp(availableHeight, out viewportHeight);
                    else
                        adjustedVerticalOffset = verticalOffset - DetermineOffsetToFillRemainingHeight(availableHeightRemaining, verticalOffset);
                }
                else
                    viewportHeight += DetermineOffsetToFillRemainingHeight(availableHeightRemaining, verticalOffset);
            }
            else
            {
                // In pixel mode the viewport is scaled by the unused share. With 100 of 400 px
                // unused, a 400 viewport becomes 500.
                var pixelViewportPercnt = availableHeightRemaining / availableHeight;
                viewportHeight += viewportHeight * pixelViewportPercnt;
            }
        }

        /// <summary>
        /// Determines the items vertical offset that will bring the last item in the list to the bottom of the viewport. ('bottom up' meaning the layout
        /// has been virtualized and we are using the last visible realized element to find the start row for the viewport).
        /// </summary>
        /// <remarks>
        /// Currently this method is only called if availableHeightRemaining > 0.  This is rare and generally only happens if rows
        /// have been virtualized without being put back into the realized containers collection.  This happened consitently in some very nested cases.
        /// </remarks>
        private double DetermineOffsetToFillFromBottomUp(double availableHeight, out double viewportHeight)
        {
            double remainingHeight = availableHeight;
            viewportHeight = 0d;

            var count = ItemCountInternal;
            // Walks backwards, accumulating heights until the available height is used up. The
            // overshoot fraction is then subtracted: a -10 remainder on a 40 px row counts that
            // row as 0.75.
            for (var i = count - 1; i >= 0; i--)
            {
                bool created;
                var container = GetContainer(this, i, out created);

                double stackingHeight = GetContainerStackingHeight(container);
                remainingHeight -= stackingHeight;
                viewportHeight++;

                if (remainingHeight <= 0)
                {
                    viewportHeight += remainingHeight / stackingHeight;
                    break;
                }
            }

            // Clamped at 0 because the items may not fill the viewport at all.
            return Math.Max(0, count - viewportHeight);
        }

        /// <summary>
        /// Determines the logicalVerticalOffset to account for the amount of remaining height while scrolling from bottom up.
        /// </summary>
        /// <remarks>
        /// This method adjust viewport size and the logicalVerticalOffset to account for leftover height whilst scrolling from bottom up.  This
        /// is a part of a multiphase approach that can also be found in DetermineOffsetToFillRemainingHeight.  This case also mirrors the top down approach in DetermineOffsetToFillRemainingHeight
        /// where elements that don't fit into the viewport are virtualized, localized and do not factor into the calculation.
        /// </remarks>
        private double DetermineOffsetToFillRemainingHeight(double remainingHeight, double logicalVerticalOffset)
        {
            double adjustedLogicalVerticalOffset = 0d;

            // This first check really serves two purposes, 1: this check prevents the leftmost row from doing the top down offset adjustment since the
            // the next checks would evaluate to false and the adjustLogicalVerticalOffset case would not do anything.  2: The second part of this condition,
            // 'Math.Floor(logicalVerticalOffset) <= 0' will happen after this method and is unlikely to happen here but is also there for safety as it
            // would not do anything as getting the counts done outside of the loop ensure that the adjust offset case never runs if we have arrived here.
            int leftMostIndex = (int)Math.Floor(logicalVerticalOffset);
            // At offset 0 there are no rows above to pull into view.
            if (leftMostIndex <= 0)
                return 0;

            double topDownOffset = logicalVerticalOffset - leftMostIndex;

            // For whatever reason this is happening with grouped sublists.  The problem could be somewhere in the virtualization where the recorded position, delta value, etc. might
            // be off.  This is a band aid/edge condition check for the time being to prevent errors where leftMostIndex is somehow incorrect. 
            if (leftMostIndex > ItemCountInternal - 1)
                leftMostIndex = ItemCountInternal - 1;

            bool created;
            var container = GetContainer(this, leftMostIndex, out created);
            if (container == null)
                return 0;

            double itemStackingHeight = GetContainerStackingHeight(container);
            double partialItemStackingHeight = topDownOffset * itemStackingHeight;

            // whilst there is still some space available to fill
            while (remainingHeight - partialItemStackingHeight > 0 && --leftMostIndex >= 0)
            {
                adjustedLogicalVerticalOffset += topDownOffset;
                remainingHeight -= partialItemStackingHeight;

                // The loop stops at the first container that is not a row, such as a group header.
                container = GetContainer(this, leftMostIndex, out created) as AdvRowControl;
                if (container == null)
                    break;

                itemStackingHeight = partialItemStackingHeight = GetContainerStackingHeight(container);
                topDownOffset = 1;
            }

            // The leftover height becomes a fraction of the last row reached. The infinity check
            // guards against a zero-height row.
            adjustedLogicalVerticalOffset += remainingHeight / itemStackingHeight;

            if (!double.IsInfinity(adjustedLogicalVerticalOffset))
                return adjustedLogicalVerticalOffset;

            return 0d;
        }

        #endregion Private Methods (Layout / Generation)

        #region Private Methods (Helpers)

        private void HandleGroupItemIsExpandedChanged(object sender, RoutedEventArgs e)
        {
            ScheduleUpdateLayout(DispatcherPriority.Send);
        }

        private void SaveAllRowsForGrouping(Panel panel)
        {
            foreach (object child in panel.Children)
            {
                var row = child as AdvGridRow;
                if (row != null)
                {
                    // Keyed by the row's item, so a duplicate item keeps only the last row found.
                    _GroupedRowsTemporaryCache[row.Item] = row;
                    continue;
                }

                var g = child as AdvGroupItem;
                if (g != null)
                {
                    // Nested groups are walked through their items host, so rows at every level
                    // are saved.
                    SaveAllRowsForGrouping(g.ItemsHost);
                    continue;
                }
            }
        }

        private void HandleRowDetailsIsOpenedChanged(object sender, RoutedEventArgs e)
        {
            // ContextIdle lets the details section finish its own layout before the row heights
            // are read.
            ScheduleUpdateLayout(DispatcherPriority.ContextIdle);
        }

        /// <summary>
        /// Updates the table layout to account for the viewport top and height.
        /// </summary>
        /// <returns>The item index of where the viewport ends.</returns>
        private double UpdateLayout_NonVirtualizing(ItemContainerManager manager, double verticalOffset, ref double availableHeight,
            ref double layoutVerticalOffset, ref double extent,
            ref int alternationIndex, int alternationCount, bool scrollByItem, ref int newlyCreatedCount)
        {
            double viewportHeight = 0;

            int i = -1;
            while (i < manager.ItemCountInternal - 1)
            {
                i++;

                bool newlyCreated;
                var container = GetContainer(manager, i, out newlyCreated);
                if (container.Visibility == Visibility.Collapsed)
                    continue;

                double stackingHeight = GetContainerStackingHeight(container);

                // group items are skipped for alternation in this loop, instead within the IsExpanded scope below an alternationIndex.
                // value is a ref passed through with the already incremented value to the recursive method of
                // UpdateLayout_NonVirtualizing to continue on alternating rows through levels.
                AdvGroupItem groupItem = null;
                var row = container as AdvGridRow;
                if (row != null)
                {
                    if (newlyCreated)
                        newlyCreatedCount++;

                    // don't include pinned rows in the row count
                    if (row.Pin != RowPin.NotPinned)
                        continue;

                    // Alternation cycles 0..alternationCount-1. A count of 0 or 1 clears any local
                    // index, so a recycled row does not keep a stale stripe.
                    if (alternationCount > 1 && row.Visibility != Visibility.Collapsed)
                    {
                        row.AlternationIndex =  alternationIndex++;
                        if (alternationIndex >= alternationCount)
                            alternationIndex = 0;
                    }
                    else
                        row.ClearValue(AdvRowControl.AlternationIndexProperty);
                }
                else if ((groupItem = container as AdvGroupItem) != null && alternationCount > 1)
                {
                    groupItem.AlternationIndex =  alternationIndex++;
                    if (alternationIndex >= alternationCount)
                        alternationIndex = 0;
                }

                if (scrollByItem)
                {
                    extent++;
                    // Items wholly before the logical offset only push the layout offset upward.
                    // They take no available height.
                    if (extent <= verticalOffset)
                        layoutVerticalOffset -= stackingHeight;
                    else if (availableHeight > 0)
                    {
                        // The first item at or past the offset can be partly scrolled off. With a
                        // logical offset of 4.25, item 5 gives extent 5, so 0.75 of it is in view
                        // and 0.25 of its height is shifted above the top.
                        double percentOfItemInView = Math.Min(1, extent - verticalOffset);
                        availableHeight -= percentOfItemInView * stackingHeight;
                        layoutVerticalOffset -= stackingHeight * (1 - percentOfItemInView);
                        viewportHeight += percentOfItemInView;
                        // The last row sticks out below the viewport. Only the visible fraction
                        // counts: with 10 px left and a 40 px row, 0.25 is added instead of 1.
                        if (availableHeight < 0)
                            viewportHeight -= percentOfItemInView * -availableHeight / stackingHeight;
                    }
                }
                else
                {
                    extent += stackingHeight;
                    // In pixel mode, extent is a running pixel total. Rows ending before the
                    // offset are scrolled off entirely.
                    if (extent < verticalOffset)
                        layoutVerticalOffset -= stackingHeight;
                    else if (availableHeight > 0)
                    {
                        // The row that straddles the offset contributes only its visible pixels.
                        double pixelsInView = Math.Min(stackingHeight, extent - verticalOffset);
                        layoutVerticalOffset -= stackingHeight - pixelsInView;
                        availableHeight -= pixelsInView;
                    }
                }

                // Background loading is only considered after the viewport is full, so the visible
                // rows are always laid out on this pass.
                if (availableHeight < 0 && BackgroundLoadNonVirtualizingRows)
                {
                    // > 30 rows loaded?  Then only load the rest asynchronously to unlock the UI from automatic locking by background loading.
                    if (newlyCreatedCount > 30 && i < manager.ItemCountInternal - 3)
                    {
                        // Estimates the total extent from the share laid out so far, then lays out
                        // the rest on a later pass. Example: 40 of 1,000 items giving an extent of
                        // 40 becomes 40 * 1000 / 40 + 1 = 1001. The +1 keeps the estimate above
                        // the current extent, so the scrollbar can still move past it.
                        // Only the top level estimates, since i is a local index inside a group.
                        if (manager == this)
                            extent = ((extent * ItemCount) / i) + 1;
                        ScheduleUpdateLayout(DispatcherPriority.Render);
                        break;
                    }
                }

                // Expanded groups recurse with the same ref accumulators, so extent, remaining
                // height and the layout offset carry on across nesting levels.
                if (groupItem != null && groupItem.HasItems && groupItem.IsExpanded)
                {
                    // Rows maintain their position in a group scenario and have a separate index
                    // used to determine alternation color.  This alternationIndex and grid-level alternationIndex are separate.
                    if (!DependencyExtensions.IsUnsetValue(AdvGroupItem.AlternationCountProperty, groupItem, true))
                    {
                        var innerAlternationIndex = 0;
                        viewportHeight += UpdateLayout_NonVirtualizing(groupItem.ItemContainerManager, verticalOffset, 
                            ref availableHeight, ref layoutVerticalOffset, ref extent, ref innerAlternationIndex, groupItem.AlternationCount, scrollByItem, ref newlyCreatedCount);
                    }
                    else
                    {
                        viewportHeight += UpdateLayout_NonVirtualizing(groupItem.ItemContainerManager, verticalOffset, 
                            ref availableHeight, ref layoutVerticalOffset, ref extent, ref alternationIndex, alternationCount, scrollByItem, ref newlyCreatedCount);
                    }
                }
            }

            // The visible range always starts at 0 here, because non-virtualized rows are all kept
            // realized up to the last index visited.
            manager.SetVisibleRange(0, i);
            return viewportHeight;
        }

        private double UpdateLayout_Virtualizing(double logicalVerticalOffset, ref double availableHeight, double availableHeightChange, out double layoutVerticalOffset)
        {
            int itemIndex = (int)Math.Floor(logicalVerticalOffset);
            layoutVerticalOffset = 0d;

            // Starts negative by the fractional part of the offset. With offset 4.25 it is -0.25,
            // so the partly hidden first row ends up counting as 0.75.
            double viewportHeight = itemIndex - logicalVerticalOffset;
            int pinnedRowCount = 0;
            // Realized pinned rows at or above the offset are not part of the scrolled item
            // sequence, so the first scrolled index moves past them.
            var pinnedRealzedRows = (from r in RealizedContainers.OfType<AdvRowControl>() where r.Pin != RowPin.NotPinned select r);
            foreach (var pinnedRow in pinnedRealzedRows)
            {
                if (IndexFromItem(pinnedRow.Item) <= logicalVerticalOffset)
                    pinnedRowCount++;
            }
            itemIndex += pinnedRowCount;

            int lastItemIndex = itemIndex - 1;
            // Containers are only virtualized when the viewport size is unchanged. A non-zero
            // change keeps the current rows so the height adjustment can reuse them.
            if (availableHeightChange == 0)
            {
                // if the new item index is less than the FirstVisibleIndex we are scrolling up by item
                // we need to virtualize from the end down to the last visible row accounting for DetailsSections
                // and in general all kinds of variable heights.
                if (itemIndex < FirstVisibleIndex)
                {
                    // When scrolling up, frees as many rows from the bottom as the first index
                    // moved, but never past the old FirstVisibleIndex.
                    for (int i = LastVisibleIndex; i >= LastVisibleIndex - (FirstVisibleIndex - itemIndex - 1); i--)
                    {
                        if (i < FirstVisibleIndex)
                            break;

                        VirtualizeContainer(i, true);
                    }
                }
                else if (itemIndex > FirstVisibleIndex)
                {
                    // When scrolling down, frees the rows that scrolled off the top, stopping at
                    // the old LastVisibleIndex.
                    for (int i = FirstVisibleIndex; i < itemIndex; i++)
                    {
                        if (i > LastVisibleIndex)
                            break;

                        VirtualizeContainer(i, true);
                    }
                }
            }

            int alternationCount = ((AdvGrid) HostContainer).AlternationCount;
            // Seeds the stripe from the absolute index, so a row keeps the same alternation
            // whichever index the viewport starts at.
            int alternationIndex = alternationCount > 1 ? itemIndex % alternationCount : 0;

            int icount = ItemCountInternal;

            bool newlyCreated;
            while (availableHeight > 0 && lastItemIndex < icount - 1)
            {
                lastItemIndex++;

                var container = GetContainer(this, lastItemIndex, out newlyCreated);
                double stackingHeight = GetContainerStackingHeight(container);

                var row = container as AdvGridRow;
                if (row != null && row.Pin == RowPin.NotPinned)
                {
                    if (alternationCount > 1 && container.Visibility != Visibility.Collapsed)
                    {
                        row.AlternationIndex =  alternationIndex++;
                        if (alternationIndex >= alternationCount)
                            alternationIndex = 0;
                    }
                    else
                        row.ClearValue(AdvRowControl.AlternationIndexProperty);
                    
                    viewportHeight++;
                    if (lastItemIndex == itemIndex)
                    {
                        // The first row is shifted up by its hidden fraction. The result is
                        // negative or zero, so subtracting it adds back the hidden part and only
                        // the visible pixels are consumed.
                        layoutVerticalOffset = stackingHeight * (itemIndex - pinnedRowCount - logicalVerticalOffset);
                        availableHeight -= stackingHeight + layoutVerticalOffset;
                    }
                    else
                        availableHeight -= stackingHeight;

                    if (availableHeight < 0)
                        viewportHeight += availableHeight / stackingHeight;
                }
            }

            // -1 marks an empty visible range when no row was laid out.
            SetVisibleRange(itemIndex, lastItemIndex >= itemIndex ? lastItemIndex : -1);
            return viewportHeight;
        }

        private FrameworkElement GetContainer(ItemContainerManager manager, int itemIndex, out bool newlyCreated)
        {
            FrameworkElement container;

            // When HasSubGroups, grouped containers are handled via the _GroupedRowsTemporaryCache that 
            // contains all the realized containers when Items are grouped; otherwise if this is not the case and
            // the grid is grouped whilst virtualizing there is no guarantee of hitting a virtualized container with its
            // corresponding item grouping information (since another ItemContainerManager handles each level).
            bool isGrouped = (HostContainer.Items.IsGrouping && !HasSubGroups(manager));
            // Only applies to leaf levels while the cache exists. A cached row is reattached to
            // the new index, and any other container is added to the cache.
            if (isGrouped && _GroupedRowsTemporaryCache != null)
            {
                var item = manager.ItemFromIndexInternal(itemIndex);
                if (_GroupedRowsTemporaryCache.ContainsKey(item))
                {
                    newlyCreated = false;
                    container = _GroupedRowsTemporaryCache[item];
                    manager.SetContainerForIndex(itemIndex, container);
                }
                else
                {
                    container = manager.ContainerFromIndexInternal(itemIndex, true, out newlyCreated);
                    _GroupedRowsTemporaryCache[item] = container;
                }
            }
            else
            {
                // Virtualizing managers reuse recycled containers. Other managers keep one
                // container per index.
                container = manager.IsVirtualizing
                    ? manager.GetRecycleOrCreateContainerFromIndex(itemIndex, out newlyCreated)
                    : manager.ContainerFromIndexInternal(itemIndex, true, out newlyCreated);
            }

            return container;
        }

        private double GetContainerStackingHeight(FrameworkElement container)
        {
            // Table rows report their own stacking height. Other containers, such as group items,
            // are measured with unlimited size.
            var cell = container as ITableRow;
            if (cell != null)
                return cell.StackingHeight;

            container.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            return container.DesiredSize.Height;
        }

        private bool HasSubGroups(ItemContainerManager manager)
        {
            // The top-level manager always counts as having subgroups, so it never uses the
            // grouped-row cache.
            if (manager == this)
                return true;

            var groupItem = manager.HostContainer as AdvGroupItem;
            return groupItem != null && groupItem.HasSubGroups;
        }

        #endregion

        #region Private Classes

        class StoredContainerValues
        {
            private Dictionary<FrameworkElement, Dictionary<DependencyProperty, DependencyPropertyValueChangeMonitor>> _CachedContainers =
                new Dictionary<FrameworkElement, Dictionary<DependencyProperty, DependencyPropertyValueChangeMonitor>>();

            public void StoreValues(object item, FrameworkElement container, DependencyProperty[] properties)
            {
                for (int i = 0; i < properties.Length; i++)
                    StoreValue(properties[i], container);
            }

            /// <summary>
            /// Values are only restored when the same container comes back. Entries are then
            /// removed, so each snapshot applies once.
            /// </summary>
            public void RestoreValues(object item, FrameworkElement container)
            {
                if (!_CachedContainers.ContainsKey(container))
                    return;

                var containerInfo = _CachedContainers[container];
                foreach (var dpInfo in containerInfo)
                {
                    var info = dpInfo.Value;
                    // A changed value is put back as it originally was, whether local or unset. An
                    // unchanged one is reset to the type default instead.
                    if (info.HasChanged())
                    {
                        if (info.IsOriginallyLocalValue)
                            DependencyExtensions.SetLocalValue(container, dpInfo.Key, info.OriginalValue);
                        else
                            container.ClearValue(dpInfo.Key);
                    }
                    else
                    {
                        var dp = dpInfo.Key;
                        var type = dp.PropertyType;

                        object defVal;
                        if (type.IsValueType)
                        {
                            // Activator returns null for Nullable types, so the metadata default's
                            // Value field is used.
                            defVal = Activator.CreateInstance(type);

                            // previous instance can be stale making the above return null if type is a Nullable struct instance
                            if (defVal == null)
                                defVal = type.GetField("Value").GetValue(dp.DefaultMetadata.DefaultValue);
                        }
                        else
                            defVal = null;

                        container.SetValue(dp, defVal);
                    }
                }

                _CachedContainers.Remove(container);
            }

            private void StoreValue(DependencyProperty property, FrameworkElement container)
            {
                Dictionary<DependencyProperty, DependencyPropertyValueChangeMonitor> containerInfo;
                // Only the outer dictionary access is locked. The per-container dictionary is
                // updated outside the lock.
                lock (_CachedContainers)
                {
                    if (!_CachedContainers.ContainsKey(container))
                        _CachedContainers[container] = new Dictionary<DependencyProperty, DependencyPropertyValueChangeMonitor>();

                    containerInfo = _CachedContainers[container];
                }

                // The first snapshot of a property wins until it is restored.
                if (!containerInfo.ContainsKey(property))
                {
                    var d = DependencyPropertyValueChangeMonitor.From(property, container);
                    containerInfo[property] = d;
                }
            }
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Provides common item container management and handling functionality
    /// for an AdvTabularControl.
    /// </summary>
    public abstract class TabularControlItemContainerManager : ItemContainerManager
    {
        #region Events

        // LayoutUpdated
        internal event EventHandler LayoutUpdated;

        /// <summary>
        /// Raises the LayoutUpdated event.
        /// </summary>
        /// <param name="viewportHeight">The viewport height.</param>
        /// <param name="extentHeight">The extent height.</param>
        /// <param name="layoutVerticalOffset">The layout vertical offset.</param>
        /// <param name="adjustedVerticalOffset">The adjusted vertical offset.</param>
        /// <param name="unit">The unit.</param>
        protected virtual void OnLayoutUpdated(double viewportHeight, double extentHeight, double layoutVerticalOffset, double? adjustedVerticalOffset, LayoutUnit unit)
        {
            // Marks the layout pass as finished before the panel and listeners react, so they run
            // with the dispatch-pending window already queued to close.
            UpdatingLayout = false;

            if (Panel is AdvTabularControlPanel)
                ((AdvTabularControlPanel)Panel).UpdateLayout(viewportHeight, extentHeight, layoutVerticalOffset, adjustedVerticalOffset, unit);

            var eventHandler = LayoutUpdated;

            if (eventHandler != null) 
                eventHandler(this, EventArgs.Empty);
        }
        #endregion

        #region Fields

        bool _DispatchPendingForUpdateLayout;
        bool _UpdatingLayout;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of an AdvTabularControlItemContainerManager.
        /// </summary>
        /// <param name="table">The hosting advanced tabular control.</param>
        protected TabularControlItemContainerManager(AdvTabularControl table)
            : base(table)
        {
            // The handler holds on to this manager for as long as the items collection lives.
            table.Items.GroupsChanging += (s, e) =>
                                          	    {
                                          	        OnGroupsChanging(e);
                                          	    };
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Indicates that the control is currently updating the containers's layout.
        /// </summary>
        public bool UpdatingLayout
        {
            get { return _UpdatingLayout; }
            set
            {
                if (value == _UpdatingLayout)
                    return;

                _UpdatingLayout = value;
                if (_UpdatingLayout)
                {
                    // Stays true after the update completes and is cleared only by a later
                    // dispatcher callback, so panel height changes caused by the layout pass
                    // itself do not schedule another update.
                    _DispatchPendingForUpdateLayout = true;
                    // The update now running covers any scheduled one. Clearing the flag makes
                    // PerformPendingLayout skip its queued call.
                    if (UpdateLayoutPending)
                        UpdateLayoutPending = false;
                }
                else 
                    Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => _DispatchPendingForUpdateLayout = false));
            }
        }

        /// <summary>
        /// Indicates that there is a scheduled layout update pending.
        /// </summary>
        protected bool UpdateLayoutPending { get; private set; }

        /// <summary>
        /// Gets all unpinned/visible containers.
        /// </summary>
        public IEnumerable<FrameworkElement> UnpinnedContainers
        {
            // Non-row containers count as unpinned.
            get { return VisibleContainers.Where(c => !(c is AdvRowControl) || ((AdvRowControl)c).Pin == RowPin.NotPinned); }
        }

        /// <summary>
        /// Gets the containers that are TOP pinned.
        /// </summary>
        public IEnumerable<AdvRowControl> TopPinnedContainers
        {
            get { return RealizedContainers.OfType<AdvRowControl>().Where(r => r.Pin == RowPin.Top); }
        }
        /// <summary>
        /// Gets the containers that are BOTTOM pinned.
        /// </summary>
        public IEnumerable<AdvRowControl> BottomPinnedContainers
        {
            // Reversed so that the first element is the bottom-pinned row closest to the scrolling
            // area. The bottom separator attaches to that row.
            get { return RealizedContainers.OfType<AdvRowControl>().Where(r => r.Pin == RowPin.Bottom).Reverse(); }
        }

        /// <summary>
        /// Gets all containers temporarily.
        /// </summary>
        public IEnumerable<AdvRowControl> AllContainersTemporary
        {
            get
            {
                var host = HostContainer as AdvTabularControl;

                if (host == null)
                    yield break;

                // Rows created here are connected only for the span of the sequence. Disposing at
                // the end of the loop disconnects them, so callers must finish using each row
                // while enumerating. Abandoning the enumeration early also disposes the sequence.
                using (AdvRowControl.BeginTemporaryConnectionSequence())
                    for (int i = 0; i < ItemCount; i++)
                    {
                        // A realized container is reused where one exists. Otherwise a temporary
                        // container is made for the item.
                        var row = ContainerFromIndexInternal(i, false) as AdvRowControl;
                        if (row == null)
                        {
                            var item = ItemFromIndexInternal(i);
                            row = HostContainer.GetContainerForItem(item) as AdvRowControl;
                            if (row != null)
                                row.ConnectInternalTemporary(host, item);
                        }

                        if (row != null)
                            yield return row;
                    } // dispose here to disconnect row
            }
        }

        /// <summary>
        /// Gets the pinned rows separator that separates top pinned rows.
        /// </summary>
        public PinnedRowsSeparator TopPinnedRowsSeparator { get; private set; }
        /// <summary>
        /// Gets the pinned rows separator that separates bottom pinned rows.
        /// </summary>
        public PinnedRowsSeparator BottomPinnedRowsSeparator { get; private set; }

        #endregion

        #region Private properties


        /// <summary>
        /// Gets the hosting scroll viewer.
        /// </summary>
        protected ScrollViewer ScrollViewer { get; private set; }

        /// <summary>
        /// Any mode other than Normal scrolls one item at a time.
        /// </summary>
        protected bool ScrollByItem
        {
            get
            {
                var host = HostContainer as AdvTabularControl;
                return host != null && host.ScrollMode != ScrollMode.Normal;
            }
        }

        #endregion

        #region Public overrides

        /// <summary>
        /// Gets an enumerable list of hidden (virtualized) containers.
        /// </summary>
        public override IEnumerable<FrameworkElement> HiddenContainers
        {
            // Pinned rows are never reported as hidden. They are always displayed.
            get { return base.HiddenContainers.Where(c => !(c is AdvRowControl) || ((AdvRowControl)c).Pin == RowPin.NotPinned); }
        }

        /// <summary>
        /// Invoked when an item container is virtualized.
        /// </summary>
        /// <param name="e">The item container event args.</param>
        protected override void OnContainerVirtualizing(ItemContainerEventArgs e)
        {
            // Containers that AdvRowControl says must not be virtualized (for example pinned rows)
            // are marked handled, which keeps the base virtualization from running on them.
            e.Handled = !AdvRowControl.ShouldBeVirtualized(e.Container as AdvRowControl);
            if (!e.Handled)
                base.OnContainerVirtualizing(e);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Updates the layout of the containers.
        /// </summary>
        /// <param name="availableHeightChange">The change in available height.</param>
        public abstract void UpdateLayout(double availableHeightChange = 0d);

        /// <summary>
        /// Performs a full reload of all containers. It recreates every container.
        /// </summary>
        public void Reload()
        {
            // Recreates every container. A layout is then forced at Send priority because
            // UpdateLayout alone would not measure the new containers.
            Clear(false, true);

            // Necessary because UpdateLayout does not force measures and arrange for new items
            ScheduleUpdateLayout(DispatcherPriority.Send);
        }

        /// <summary>
        /// Gets the available height.
        /// </summary>
        /// <returns>The available height.</returns>
        public double GetAvailableHeight()
        {
            int _;
            return GetAvailableHeight(out _);
        }

        /// <summary>
        /// Gets the available height and logical extent.
        /// </summary>
        /// <param name="logicalExtent">The logical extent.</param>
        /// <returns>The available height.</returns>
        protected double GetAvailableHeight(out int logicalExtent)
        {
            logicalExtent = ItemCount;

            // Panel must be an AdvTabularControlPanel, otherwise the cast throws.
            double availableHeight = ((AdvTabularControlPanel)Panel).AvailableHeight;

            // In the designer the panel can have infinite height, so a fixed 200 is returned to
            // keep the scroll computation finite.
            if (double.IsInfinity(availableHeight) && DesignerProperties.GetIsInDesignMode(Panel))
                return 200;

            // Pinned rows take up their space outside the scrolling area. Each one reduces both
            // the height and the number of items left to scroll. For example, 500 units of height
            // with 2 pinned rows of 25 each and 10 items gives 450 units and a logical extent of
            // 8.
            foreach (var pinnedContainer in RealizedContainers.OfType<AdvRowControl>().Where(r => r.Pin != RowPin.NotPinned))
            {
                availableHeight -= pinnedContainer.StackingHeight;
                logicalExtent--;
            }

            // Separators exist only while pinned rows of that side exist, and their full outer
            // height, margins included, is removed.
            if (TopPinnedRowsSeparator != null)
                availableHeight -= TopPinnedRowsSeparator.ActualHeight + TopPinnedRowsSeparator.Margin.Top + TopPinnedRowsSeparator.Margin.Bottom;

            if (BottomPinnedRowsSeparator != null)
                availableHeight -= BottomPinnedRowsSeparator.ActualHeight + BottomPinnedRowsSeparator.Margin.Top + BottomPinnedRowsSeparator.Margin.Bottom;

            return availableHeight;
        }

        /// <summary>
        /// Gets a sequence of AdvRowControls considering pinned rows.
        /// </summary>
        /// <param name="startIndex">The data index of the first row.</param>
        /// <param name="lastIndex">The data index of the last row.</param>
        /// <returns>An IEnumerable of AdvRowControl(s).</returns>
        protected internal virtual IEnumerable<AdvRowControl> GetContainerSequence(int startIndex, int lastIndex)
        {
            using (AdvRowControl.BeginTemporaryConnectionSequence())
                for (var i = startIndex; i <= lastIndex; i++)
                {
                    // This cast throws if the realized container is not an AdvRowControl, unlike
                    // the "as" cast in AllContainersTemporary.
                    var row = (AdvRowControl)ContainerFromIndexInternal(i, false);
                    if (row == null)
                    {
                        var item = ItemFromIndex(i);
                        row = HostContainer.GetContainerForItem(item) as AdvRowControl;
                        if (row != null)
                            row.ConnectInternalTemporary(HostContainer as AdvTabularControl, item);
                    }
                    // Pinned rows are skipped, so the sequence can hold fewer rows than lastIndex
                    // - startIndex + 1.
                    if (row != null && row.Pin == RowPin.NotPinned)
                        yield return row;
                }
        }

        /// <summary>
        /// Schedules an update layout to be performed.
        /// </summary>
        /// <param name="dispatcherPriority">The dispatcher priority.</param>
        protected internal void ScheduleUpdateLayout(DispatcherPriority dispatcherPriority = DispatcherPriority.Send)
        {
            // At most one update is queued at a time. Later requests are merged into it until
            // PerformPendingLayout runs or an update starts.
            if (UpdateLayoutPending)
                return;

            UpdateLayoutPending = true;
            var _ = Dispatcher.CurrentDispatcher.BeginInvoke(new Action(PerformPendingLayout), dispatcherPriority);
        }

        /// <summary>
        /// Invoked when the items group collection is about to be changed. Specified event 
        /// arguments indicate whether items are getting grouped or no longer grouped.
        /// </summary>
        /// <param name="args">Event arguments.</param>
        protected virtual void OnGroupsChanging(ItemsCollection.GroupsChanagingEventArgs args)
        {
            // The active group item will no longer exist, so it is cleared
            var host = (AdvTabularControl)HostContainer;
            // An active group wrapper will be removed by the regrouping, so it is cleared ahead of
            // time.
            if (host.ActiveItem is CollectionViewGroupWrapper)
                host.ActiveItem = null;
        }

        /// <summary>
        /// Handles the RowPinChanged event.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">Event arguments.</param>
        protected virtual void HandleRowPinChanged(object sender, RoutedEventArgs e)
        {
            // Deferred to Loaded priority so the separators are rebuilt from the pin state after
            // the change has taken effect in layout.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                                                                {
                                                                    SetupPinnedRowsSeparators((AdvTabularControlPanel)Panel);
                                                                    ScheduleUpdateLayout();
                                                                }), DispatcherPriority.Loaded);
            }

        /// <summary>
        /// Handles the RowHeightSet event.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">Event arguments.</param>
        protected virtual void HandleUserSetRowHeight(object sender, RoutedEventArgs e)
        {
            UpdateLayout();
        }

        int _ScrollBarVisibilityChanges;

        /// <summary>
        /// Handles the size changed event.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">Event arguments.</param>
        protected virtual void HandleSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Only height matters because the layout is computed vertically.
            if (!e.HeightChanged)
                return; // no need to update layout, there's no height change

            // Layout has been completed so the scrollbar has been shown or hidden
            // We detemine if this occurs more than once because then we will
            // see a jumping/flashing behavior on height changes
            if (_ScrollBarVisibilityChanges == 0)
            {
                // First height change in a burst: records 1 if the horizontal scrollbar is
                // visible, 2 if not, and resets the count once the dispatcher reaches
                // ApplicationIdle.
                _ScrollBarVisibilityChanges = ScrollViewer.ComputedHorizontalScrollBarVisibility == Visibility.Visible ? 1 : 2;
                Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => _ScrollBarVisibilityChanges = 0), DispatcherPriority.ApplicationIdle);
            }
            else
            {
                // An odd count means the scrollbar was last seen visible, an even count that it
                // was last seen hidden. The count goes up only when the visibility flips from that
                // state.
                if (_ScrollBarVisibilityChanges % 2 == 0) // Even meaning no scrollbar present
                {
                    if (ScrollViewer.ComputedHorizontalScrollBarVisibility == Visibility.Visible)
                        _ScrollBarVisibilityChanges++;
                }
                else if (ScrollViewer.ComputedHorizontalScrollBarVisibility != Visibility.Visible) // Odd, the scrollbar is visible
                    _ScrollBarVisibilityChanges++;
            }

            // Layout updates stop after the third flip in one burst. For example, a start with no
            // scrollbar (2) followed by visible (3) and then collapsed (4) skips the fourth
            // update, which stops a scrollbar from toggling again and again.
            if (_ScrollBarVisibilityChanges <= 3)
                UpdateLayout(e.NewSize.Height - e.PreviousSize.Height);
        }

        /// <summary>
        /// Handles the scroll changed event.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">Event arguments.</param>
        protected virtual void HandleScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Necessary for tabular control auto-refresh/update
            if (e.VerticalChange != 0)
                UpdateLayout();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Initializes the item container manager.
        /// </summary>
        /// <param name="table">The hosting advanced tabular control.</param>
        internal void Initialize(AdvTabularControl table)
        {
            table.ColumnDefinitionsChanged += (s, e) =>
            {
                // Did we get services already for the Columns?
                if (((AdvTabularControl)s).IsLoaded || e.OldValue != null)
                    Reload();
            };

            table.AddHandler(AdvRowControl.PinChangedEvent, new RoutedEventHandler(HandleRowPinChanged));
            table.AddHandler(AdvRowControl.UserSetHeightEvent, new RoutedEventHandler(HandleUserSetRowHeight));

            // Handlers are moved from the previous scroll viewer (null on the first call) before
            // the property is replaced.
            SetupScrollViewerEventHandlers(ScrollViewer, table.ScrollViewer);
            ScrollViewer = table.ScrollViewer;

            SetupPanelDependentItems();
        }

        /// <summary>
        /// Performs the pending updates that should have been performed.
        /// </summary>
        private void PerformPendingLayout()
        {
            // The flag may have been cleared by an UpdatingLayout change made after scheduling. In
            // that case the layout is already current.
            if (!UpdateLayoutPending)
                return;

            UpdateLayoutPending = false;
            UpdateLayout();
        }

        /// <summary>
        /// Sets up the items that are dependent on the panel.
        /// </summary>
        private void SetupPanelDependentItems()
        {
            var panel = (AdvTabularControlPanel)Panel;

            if (panel == null)
                return;

            panel.SizeChanged += (s, e) =>
                                 {
                                     // Size changes before the host is loaded are ignored. The
                                     // first layout handles sizing.
                                     if (!HostContainer.IsLoaded)
                                         return;

                                     // Ignores height changes that come from a layout update in
                                     // progress or just completed. Otherwise each update could
                                     // schedule the next one.
                                     if (e.HeightChanged && !_DispatchPendingForUpdateLayout)
                                         ScheduleUpdateLayout(DispatcherPriority.Background);
                                 };

            SetupPinnedRowsSeparators(panel);
        }

        /// <summary>
        /// Sets up the pinned rows separators.
        /// </summary>
        /// <param name="panel">The tabular advanced control panel.</param>
        private void SetupPinnedRowsSeparators(AdvTabularControlPanel panel)
        {
            var showPinnedRowsSeparator = ((AdvTabularControl)HostContainer).ShowPinnedColumnOrRowSeparator;
            if (showPinnedRowsSeparator)
            {
                // A separator is created only once and then reused. It is removed when its side
                // has no pinned rows left, so a null separator always means no pinned rows on that
                // side or separators turned off.
                if (TopPinnedContainers.HasItems())
                {
                    if (TopPinnedRowsSeparator == null)
                    {
                        TopPinnedRowsSeparator = new PinnedRowsSeparator {Pin = RowPin.Top};
                        panel.Children.Add(TopPinnedRowsSeparator);
                    }

                    // The top separator sits after the last top-pinned row, at the edge next to
                    // the scrolling rows.
                    TopPinnedRowsSeparator.AdjacentPinnedRow = TopPinnedContainers.LastOrDefault();
                }
                else if (TopPinnedRowsSeparator != null)
                {
                    panel.Children.Remove(TopPinnedRowsSeparator);
                    TopPinnedRowsSeparator = null;
                }

                if (BottomPinnedContainers.HasItems())
                {
                    if (BottomPinnedRowsSeparator == null)
                    {
                        BottomPinnedRowsSeparator = new PinnedRowsSeparator {Pin = RowPin.Bottom};
                        panel.Children.Add(BottomPinnedRowsSeparator);
                    }

                    BottomPinnedRowsSeparator.AdjacentPinnedRow = BottomPinnedContainers.FirstOrDefault();
                }
                else if (BottomPinnedRowsSeparator != null)
                {
                    panel.Children.Remove(BottomPinnedRowsSeparator);
                    BottomPinnedRowsSeparator = null;
                }
            }
            else
            {
                if (BottomPinnedRowsSeparator != null)
                {
                    panel.Children.Remove(BottomPinnedRowsSeparator);
                    BottomPinnedRowsSeparator = null;
                }

                if (TopPinnedRowsSeparator != null)
                {
                    panel.Children.Remove(TopPinnedRowsSeparator);
                    TopPinnedRowsSeparator = null;
                }
            }
        }

        private void SetupScrollViewerEventHandlers(ScrollViewer oldScrollViewer, ScrollViewer newScrollViewer)
        {
            // This would be the default scrollviewer in AdvTabularControl
            if (oldScrollViewer != null)
            {
                oldScrollViewer.ScrollChanged -= HandleScrollChanged;
                var scrollContentPresenter = oldScrollViewer.GetFirstDescendent<ScrollContentPresenter>();
                if (scrollContentPresenter != null)
                    scrollContentPresenter.SizeChanged -= HandleSizeChanged;
            }

            if (newScrollViewer == null)
                return;

            // Scroll notifications are used only when the viewer scrolls its content logically.
            if (newScrollViewer.CanContentScroll)
                newScrollViewer.ScrollChanged += HandleScrollChanged;

            // We need to dispatch this to occur at a certain time to get the size change events if the box is auto resized
            // Setup container manager after HostContainer has been initialized

            if (!SetupSizeChangedEventHandler(newScrollViewer, false))
                newScrollViewer.Dispatcher.BeginInvoke(new Func<ScrollViewer, bool, bool>(SetupSizeChangedEventHandler),
                                                       DispatcherPriority.Loaded, newScrollViewer, true);
        }

        private bool SetupSizeChangedEventHandler(ScrollViewer scrollViewer, bool dispatched)
        {
            var scrollContentPresenter = scrollViewer.GetFirstDescendent<ScrollContentPresenter>();
            if (scrollContentPresenter != null)
            {
                scrollContentPresenter.SizeChanged += HandleSizeChanged;
                return true;
            }
            // On the first, non-dispatched try, false asks the caller to retry later.
            if (!dispatched)
                return false;

            // Default to AdvTabularControl size changed event
            ((AdvTabularControl) HostContainer).SizeChanged += HandleSizeChanged;

            return true;
        }
        #endregion
    }
}

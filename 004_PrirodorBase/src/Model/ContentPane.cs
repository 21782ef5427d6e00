/*
 * Implements a WPF content control that lays out a pane's main content and an optional bottom area
 * in a templated grid inside a scroll viewer. The static constructor registers the pane's
 * dependency properties, and their change callbacks recompute the grid row heights, recompute the
 * HasSettings flag, or subscribe to the node's Closing event. OnApplyTemplate captures the two
 * template parts; until it runs, the layout helpers that need those parts return without doing
 * anything. SetBusy and ClearBusy must alternate strictly. Derived panes extend behaviour through
 * virtual hooks for arguments, disconnection and reconnection, first load, bottom-content changes,
 * node closing and table context-menu actions.
 */
namespace Prirodor.Base.Model
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Common.Res;
    using DevComponents.WpfRibbon;
    using DataFilters;
    using UI;
    using Options;
    using Support;
    using Wpf = DevComponents.WPF.Controls;

    /// <summary>
    /// The control template must supply both named parts with these types, because OnApplyTemplate
    /// casts them directly and then uses them.
    /// </summary>
    [TemplatePart(Name = "PART_ScrollViewer", Type = typeof(ScrollViewer))]
    [TemplatePart(Name = "PART_BackgroundGrid", Type = typeof(Grid))]
    public class ContentPane : ContentControl, IBusy
    {
        /// <summary>
        /// Registers every dependency property of the pane and points the default style key at
        /// ContentPane, so the style keyed by this type supplies the template. AppSettingsButton,
        /// SettingsAction and SettingsNodeTag share one change callback, so a change to any of them
        /// recomputes HasSettings.
        /// </summary>
        static ContentPane()
        {
            NodeProperty =
                DependencyProperty.Register("Node", typeof(Node), typeof(ContentPane),
                    new PropertyMetadata(OnNodePropertyChanged));

            RibbonTabsProperty =
                DependencyProperty.Register("RibbonTabs", typeof(ObservableCollection<RibbonTab>), typeof(ContentPane));

            ContentMinWidthProperty =
                DependencyProperty.Register("ContentMinWidth", typeof(double), typeof(ContentPane),
                    new PropertyMetadata(500.0));

            ContentMaxWidthProperty =
                DependencyProperty.Register("ContentMaxWidth", typeof(double), typeof(ContentPane),
                    new PropertyMetadata(1200.0));

            VerticalScrollBarVisibilityProperty =
                DependencyProperty.Register("VerticalScrollBarVisibility", typeof(ScrollBarVisibility),
                    typeof(ContentPane), new PropertyMetadata(ScrollBarVisibility.Disabled));

            BottomContentVerticalScrollBarVisibilityProperty =
                DependencyProperty.Register("BottomContentVerticalScrollBarVisibility", typeof(ScrollBarVisibility),
                    typeof(ContentPane), new PropertyMetadata(ScrollBarVisibility.Auto));

            BottomContentProperty =
                DependencyProperty.Register("BottomContent", typeof(FrameworkElement),
                    typeof(ContentPane), new FrameworkPropertyMetadata(OnBottomContentPropertyChanged));

            AppSettingsButtonProperty =
                DependencyProperty.Register("AppSettingsButton", typeof(AppOptionsPart?), typeof(ContentPane),
                    new PropertyMetadata(OnSettingsPropertyChanged));

            SettingsActionProperty =
                DependencyProperty.Register("SettingsAction", typeof(Action), typeof(ContentPane),
                    new PropertyMetadata(OnSettingsPropertyChanged));

            SettingsNodeTagProperty =
                DependencyProperty.Register("SettingsNodeTag", typeof(object), typeof(ContentPane),
                    new PropertyMetadata(OnSettingsPropertyChanged));

            HasSettingsProperty =
                DependencyProperty.Register("HasSettings", typeof(bool), typeof(ContentPane));

            HelpLinkProperty =
                DependencyProperty.Register("HelpLink", typeof(PermalinkUrl?), typeof(ContentPane));

            IsBusyProperty =
                DependencyProperty.Register("IsBusy", typeof(bool), typeof(ContentPane));

            BusyContentProperty =
                DependencyProperty.Register("BusyContent", typeof(object), typeof(ContentPane),
                    new PropertyMetadata(CommonResources.Notification_PleaseWait));

            BottomContentPaddingProperty =
                DependencyProperty.Register("BottomContentPadding", typeof(Thickness), typeof(ContentPane),
                    new PropertyMetadata(new Thickness(10)));

            // The bottom content ratio (main content height : bottom content height) defaults to 1.4.
            BottomContentRatioProperty =
                DependencyProperty.Register("BottomContentRatio", typeof(double), typeof(ContentPane),
                    new PropertyMetadata(1.4, (d, e) => ((ContentPane) d).UpdateBottomContentRow()));

            // RightBorderVisibility starts Visible. After the template is applied,
            // ContentPane_SizeChanged overwrites it on each size change.
            RightBorderVisibilityProperty =
                DependencyProperty.Register("RightBorderVisibility", typeof(Visibility), typeof(ContentPane),
                    new PropertyMetadata(Visibility.Visible));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(ContentPane),
                new FrameworkPropertyMetadata(typeof(ContentPane)));
        }

        /// <summary>
        /// Starts Arguments as an empty array so derived code can read it before PassArguments is
        /// ever called. It also gives each pane its own RibbonTabs and HeadingItems collections,
        /// sets a default padding of 10, and attaches the first-load and resize handlers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContentPane()
        {
            _arguments = new object[0];
            _headingItems = new ObservableCollection<UIElement>();

            // Need to set IsTabStop to False, or under ElementHost (WindowsFormsHost),
            // you will not be able to use Tab key to move focus (either away from
            // the host, or one element to another element) -- WPF bug
            IsTabStop = false;
            Padding = new Thickness(10);
            Loaded += ContentPane_Loaded;
            // RibbonTabs has no default in its metadata, so without this assignment the property
            // would read null until a caller set it.
            RibbonTabs = new ObservableCollection<RibbonTab>();
            SizeChanged += ContentPane_SizeChanged;
        }

        /// <summary>
        /// Replaces the stored arguments and then calls OnReceiveArguments with the same array, so
        /// the override sees the new values through both the parameter and Arguments. Calling it
        /// again replaces the earlier array rather than appending to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PassArguments(params object[] args)
        {
            _arguments = args;
            OnReceiveArguments(args);
        }

        /// <summary>
        /// Captures the background grid and scroll viewer from the applied template and attaches
        /// the wheel handler. It then sizes the rows immediately, because BottomContent or
        /// BottomContentRatio may have been set before any template existed. A missing
        /// PART_ScrollViewer makes the handler subscription fail, and a part of the wrong type
        /// makes its cast throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _grid = (Grid) GetTemplateChild("PART_BackgroundGrid");

            _scrollViewer = (ScrollViewer) GetTemplateChild("PART_ScrollViewer");
            _scrollViewer.PreviewMouseWheel += ScrollViewer_PreviewMouseWheel;
            UpdateBottomContentRow();
        }

        /// <summary>
        /// Splits the height between the main content (row 1) and the bottom content (row 2) in the
        /// ratio BottomContentRatio; without bottom content its row takes no height.
        /// </summary>
        private void UpdateBottomContentRow()
        {
            // Before the template is applied there is no grid, so property changes made earlier
            // are deferred to OnApplyTemplate. The grid must define at least three rows, and row 0
            // is never touched here. For example, with the default ratio 1.4 and bottom content
            // present, 480 px of remaining height splits into 280 px for the main row and 200 px
            // for the bottom row.
            if (_grid == null) return;
            _grid.RowDefinitions[1].Height = new GridLength(BottomContentRatio, GridUnitType.Star);
            _grid.RowDefinitions[2].Height = BottomContent == null ? new GridLength(0) : new GridLength(1, GridUnitType.Star);
        }

        /// <summary>
        /// Disconnecting and Reconnecting are internal entry points that only forward to the
        /// virtual hooks, which do nothing unless a derived pane overrides them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Disconnecting()
        {
            OnDisconnection();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Reconnecting()
        {
            OnReconnection();
        }


        #region Busy

        /// <summary>
        /// IsBusy can only be changed through SetBusy and ClearBusy, because its setter is private.
        /// </summary>
        public static readonly DependencyProperty IsBusyProperty;

        public bool IsBusy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool) GetValue(IsBusyProperty); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { SetValue(IsBusyProperty, value); }
        }


        /// <summary>
        /// BusyContent defaults to the shared "please wait" resource text. ClearBusy does not reset
        /// it, so a custom text stays in place for later SetBusy calls that pass null.
        /// </summary>
        public static readonly DependencyProperty BusyContentProperty;

        public object BusyContent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue(BusyContentProperty); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(BusyContentProperty, value); }
        }

        /// <summary>
        /// Throws if the pane is already busy, so calls cannot nest; each SetBusy must be matched
        /// by exactly one ClearBusy. A null text leaves BusyContent as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetBusy(object text = null)
        {
            if (IsBusy)
                throw new InvalidOperationException();
            IsBusy = true;
            if (text != null)
                BusyContent = text;
        }

        /// <summary>
        /// Throws when the pane is not busy, so an unmatched or repeated ClearBusy fails instead of
        /// passing silently.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearBusy()
        {
            if (!IsBusy)
                throw new InvalidOperationException();
            IsBusy = false;
        }

        #endregion


        #region Node Management

        public static readonly DependencyProperty NodeProperty;

        /// <summary>
        /// The change callback for this property subscribes to the new node's Closing event.
        /// </summary>
        public Node Node
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue(NodeProperty) as Node; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(NodeProperty, value); }
        }

        #endregion


        #region Ribbon Tabs Managment

        public static readonly DependencyProperty RibbonTabsProperty;

        public ObservableCollection<RibbonTab> RibbonTabs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue(RibbonTabsProperty) as ObservableCollection<RibbonTab>; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(RibbonTabsProperty, value); }
        }

        #endregion


        #region Content Management

        /// <summary>
        /// ContentMinWidth and ContentMaxWidth default to 500 and 1200. ContentMaxWidth is also the
        /// threshold that ContentPane_SizeChanged compares against the grid width.
        /// </summary>
        public static readonly DependencyProperty ContentMinWidthProperty;

        public double ContentMinWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (double) GetValue(ContentMinWidthProperty); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(ContentMinWidthProperty, value); }
        }


        public static readonly DependencyProperty ContentMaxWidthProperty;

        public double ContentMaxWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (double) GetValue(ContentMaxWidthProperty); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(ContentMaxWidthProperty, value); }
        }


        /// <summary>
        /// The main vertical scroll bar defaults to Disabled, and
        /// BottomContentVerticalScrollBarVisibility defaults to Auto.
        /// </summary>
        public static readonly DependencyProperty VerticalScrollBarVisibilityProperty;

        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (ScrollBarVisibility) GetValue(VerticalScrollBarVisibilityProperty); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(VerticalScrollBarVisibilityProperty, value); }
        }

        #endregion


        #region Bottom Content Managment Management

        public static readonly DependencyProperty BottomContentVerticalScrollBarVisibilityProperty;

        public ScrollBarVisibility BottomContentVerticalScrollBarVisibility
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (ScrollBarVisibility) GetValue(BottomContentVerticalScrollBarVisibilityProperty); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { SetValue(BottomContentVerticalScrollBarVisibilityProperty, value); }
        }


        public static readonly DependencyProperty BottomContentProperty;

        /// <summary>
        /// Setting this property resizes the grid rows and then calls OnBottomContentChanged.
        /// Setting it to null collapses the bottom row to zero height.
        /// </summary>
        public FrameworkElement BottomContent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue(BottomContentProperty) as FrameworkElement; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(BottomContentProperty, value); }
        }


        public static readonly DependencyProperty BottomContentPaddingProperty;

        public Thickness BottomContentPadding
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (Thickness) GetValue(BottomContentPaddingProperty); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { SetValue(BottomContentPaddingProperty, value); }
        }


        public static readonly DependencyProperty BottomContentRatioProperty;

        /// <summary>
        /// A larger ratio gives the main content more of the shared height. For example, a ratio of
        /// 3 with bottom content present gives the main row three quarters of the space.
        /// </summary>
        public double BottomContentRatio
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (double) GetValue(BottomContentRatioProperty); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(BottomContentRatioProperty, value); }
        }

        /// <summary>
        /// Scrolls the template's scroll viewer back to its top; before the template is applied it
        /// does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ScrollBottomContentToTop()
        {
            _scrollViewer?.ScrollToHome();
        }

        #endregion


        #region Settings Management

        public static readonly DependencyProperty AppSettingsButtonProperty;

        /// <summary>
        /// AppSettingsButton, SettingsAction and SettingsNodeTag have protected setters, so only
        /// derived panes can declare settings; each change feeds UpdateHasSettings.
        /// </summary>
        public AppOptionsPart? AppSettingsButton
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue(AppSettingsButtonProperty) as AppOptionsPart?; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { SetValue(AppSettingsButtonProperty, value); }
        }


        public static readonly DependencyProperty SettingsActionProperty;

        public Action SettingsAction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue(SettingsActionProperty) as Action; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { SetValue(SettingsActionProperty, value); }
        }


        public static readonly DependencyProperty SettingsNodeTagProperty;

        public object SettingsNodeTag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue(SettingsNodeTagProperty); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { SetValue(SettingsNodeTagProperty, value); }
        }


        public static readonly DependencyProperty HasSettingsProperty;

        /// <summary>
        /// HasSettings is derived state with a private setter; it is recomputed only by
        /// UpdateHasSettings.
        /// </summary>
        public bool HasSettings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool) GetValue(HasSettingsProperty); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { SetValue(HasSettingsProperty, value); }
        }

        #endregion


        #region Help Management

        public static readonly DependencyProperty HelpLinkProperty;

        public PermalinkUrl? HelpLink
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue(HelpLinkProperty) as PermalinkUrl?; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(HelpLinkProperty, value); }
        }

        #endregion


        #region Heading Management

        private readonly ObservableCollection<UIElement> _headingItems;

        /// <summary>
        /// The property returns the same collection created in the constructor; callers change its
        /// contents, not the reference.
        /// </summary>
        public ObservableCollection<UIElement> HeadingItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _headingItems; }
        }

        #endregion


        #region Loaded Management

        /// <summary>
        /// LoadedFirstTime is raised by the default OnLoadedFirstTime on the first Loaded event
        /// only.
        /// </summary>
        public event EventHandler LoadedFirstTime;

        /// <summary>
        /// This event forwards to the routed LoadedEvent, so handlers attached here behave like
        /// ordinary Loaded handlers, and the constructor's own handler is attached this way.
        /// </summary>
        public event RoutedEventHandler Loaded
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { AddHandler(LoadedEvent, value); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { RemoveHandler(LoadedEvent, value); }
        }


        /// <summary>
        /// The flag is set only after OnLoadedFirstTime returns, so if that hook throws, the next
        /// Loaded event runs it again.
        /// </summary>
        private bool _firstTimeLoaded;

        public bool FirstTimeLoaded
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _firstTimeLoaded; }
        }

        #endregion


        #region Misc

        private object[] _arguments;

        protected object[] Arguments
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _arguments; }
        }

        #endregion


        #region Vertical Scroll Bar Management

        /// <summary>
        /// _scrollViewer and _grid stay null until OnApplyTemplate assigns them from the template
        /// parts.
        /// </summary>
        private ScrollViewer _scrollViewer;

        private Grid _grid;

        public static readonly DependencyProperty RightBorderVisibilityProperty;

        public Visibility RightBorderVisibility
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (Visibility) GetValue(RightBorderVisibilityProperty); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { SetValue(RightBorderVisibilityProperty, value); }
        }

        #endregion


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnDisconnection()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnReconnection()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnReceiveArguments(params object[] args)
        {
        }

        /// <summary>
        /// Loaded can fire more than once, for example when the pane is removed from the visual
        /// tree and added again; the flag limits OnLoadedFirstTime to the first time.
        /// </summary>
        private void ContentPane_Loaded(object sender, RoutedEventArgs e)
        {
            if (!_firstTimeLoaded)
            {
                OnLoadedFirstTime();
                _firstTimeLoaded = true;
            }
        }

        private void ContentPane_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The check on the scroll viewer also covers the grid, because OnApplyTemplate assigns
            // the grid first.
            if (_scrollViewer == null) return;

            // The right border is hidden while the grid is narrower than the maximum content
            // width. With the default 1200, a grid 1000 wide collapses the border and a grid 1300
            // wide shows it.
            RightBorderVisibility = _grid.ActualWidth < ContentMaxWidth ? Visibility.Collapsed : Visibility.Visible;
        }

        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Wheel handling is handed to PaneScrolling together with the pane's own scroll viewer
            // and the original sender.
            PaneScrolling.OnScrollViewerMouseWheel(_scrollViewer, sender, e);
        }


        #region Event Handlers

        /// <summary>
        /// Each of these overridable menu handlers passes the sender to UIHelper, which resolves
        /// the tabular control the menu belongs to and performs the export, filter toggle or
        /// grouping action.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void ExportTableMenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            UIHelper.ExportTabularControlTable(sender);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void ExportObjectMenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            UIHelper.ExportTabularControlResult(sender);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void ToggleFilterMenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            DataFiltering.ToggleIsOpen(UIHelper.GetSenderTabularControl(sender));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void CollapseGridGroupsMenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            // The cast throws if the resolved control is not an AdvGrid, and the grouping check
            // rejects a grid that has no groups to collapse.
            var grid = (Wpf.AdvGrid) UIHelper.GetSenderTabularControl(sender);

            if (!grid.IsGrouping)
                throw new InvalidOperationException("The grid is not in grouping state");

            UIHelper.ChangeGroupExpand(grid, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void ExpandGridGroupsMenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            // Same preconditions as the collapse handler: the control must be an AdvGrid that is
            // currently grouping; it then expands all groups.
            var grid = (Wpf.AdvGrid) UIHelper.GetSenderTabularControl(sender);

            if (!grid.IsGrouping)
                throw new InvalidOperationException("The grid is not in grouping state");

            UIHelper.ChangeGroupExpand(grid, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void TabularControl_OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            UIHelper.SetupTabularControlMenu(sender);
        }

        #endregion


        #region BottomContent Property

        /// <summary>
        /// Row heights are updated before the virtual hook runs, so an override already sees the
        /// new layout proportions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnBottomContentPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ContentPane) d).UpdateBottomContentRow();
            ((ContentPane) d).OnBottomContentChanged();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnBottomContentChanged()
        {
        }

        #endregion


        #region Node Property

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnNodePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ContentPane) d).OnNodeChanged();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnNodeChanged()
        {
            // Each new non-null Node value subscribes this pane to that node's Closing event, which is
            // routed to the overridable Panel_Closing.
            if (Node != null)
                Node.Closing += Panel_Closing;
        }

        /// <summary>
        /// Does nothing by default; a derived pane overrides it to react when its node is closing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Panel_Closing(object sender, NodeClosingEventArgs e)
        {
        }

        #endregion


        #region Setting Management

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnSettingsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ContentPane) d).UpdateHasSettings();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateHasSettings()
        {
            // True when any one of the three settings sources is set. For example, setting only
            // SettingsNodeTag is enough; clearing all three turns it false.
            HasSettings = AppSettingsButton.HasValue || SettingsAction != null || SettingsNodeTag != null;
        }

        #endregion


        /// <summary>
        /// Overrides should call the base method if LoadedFirstTime subscribers are still to be
        /// notified, because that call is what raises the event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnLoadedFirstTime() =>
            LoadedFirstTime?.Invoke(this, EventArgs.Empty);
    }
}

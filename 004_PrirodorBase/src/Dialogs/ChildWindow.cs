namespace Prirodor.Base.Dialogs
{
    using Prirodor.Base.App;
    using Prirodor.Base.Controls;
    using Prirodor.Base.Model;
    using Prirodor.Base.UI;
    using Common;
    using Common.WPF;
    using DevComponents.WpfRibbon;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Child window class that can hold the ribbon from a node.
    /// </summary>
    public partial class ChildWindow : RibbonWindow, IToolTipsHandler
    {
        #region StatementBlock

        /// <summary>
        /// Node backs the window's content; it must be set before the window loads.
        /// </summary>
        public static readonly DependencyProperty NodeProperty =
            DependencyProperty.Register(nameof(Node), typeof(Node), typeof(ChildWindow));

        private readonly INavigation _navigation;

        #endregion
        #region PropertyDeclaration

        public Node Node
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetValue(NodeProperty) as Node;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SetValue(NodeProperty, value);
            }
        }

        #endregion
        #region MethodDeclaration

        /// <summary>
        /// Initializes a new instance of the <see cref="ChildWindow"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChildWindow()
        {
            // Navigation is resolved once here and used for pin, selection and close handling.
            _navigation = Locator.Instance.GetInstance<INavigation>();
            this.InitializeComponent();

            // The colour scheme is applied to the ribbon right after the XAML has created it.
            UIHelper.ApplyScheme(this._ribbon);
            this.Loaded += this.ChildWindow_Loaded;
            this.Closing += this.ChildWindow_Closing;
        }

        /// <summary>
        /// Opens the specified node in a child window.
        /// </summary>
        /// <param name="node">The node.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Open(Node node)
        {
            // The window is registered before Node is set, and Node is set before Show, because
            // the Loaded handler reads Node.
            ChildWindow wnd = new ChildWindow();
            Locator.Instance.GetInstance<App.IAppHub>().RegisterWindow(wnd);
            wnd.Node = node;
            wnd.DataContext = node;
            wnd.Show();
        }

        /// <summary>
        /// Handles the specified <see cref="GlobalToolTipEventArgs"/> instance.
        /// </summary>
        /// <param name="e">
        /// The <see cref="GlobalToolTipEventArgs"/> instance containing the event data.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnToolTip(GlobalToolTipEventArgs e)
        {
            // Global tooltips are shown in this window's status bar.
            this._statusBar.Handle(e);
        }

        /// <summary>
        /// Handles the Loaded event of the <see cref="ChildWindow"/> control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChildWindow_Loaded(object sender, RoutedEventArgs e)
        {
            UIHelper.ChangeWindowIcon(this, VectorIcon.WindowIcon);
            UIHelper.WindowTitleLabelToLeft(this);

            Node.Closed += Node_Closed;
            ContentPane pane;
            // A node that can undock hands over its existing pane, so it is marked undocked and
            // unpinned, and selection moves to the next node so the main window stops showing it;
            // otherwise the window gets a fresh pane of its own.
            if (Node.CanUndock)
            {
                pane = Node.Pane;
                Node.IsDocked = false;
                if (_navigation.IsPinned(Node))
                {
                    _navigation.Unpin(Node);
                }

                // When no next node exists, nothing is selected here.
                Node next = _navigation.GetNextNode(Node);
                if (next != null)
                {
                    next.IsSelected = true;
                }
            }
            else
            {
                pane = Node.CreatePane();
            }

            // The pane must be in the grid before its ribbon tabs are moved into this window's
            // ribbon.
            this._grid.Children.Add(pane);
            var tabs = pane.RibbonTabs;
            // With no tabs the ribbon is minimized and the border keeps only a one-unit bottom
            // line, so the empty ribbon takes little space.
            if (tabs != null && tabs.Count > 0)
            {
                foreach (RibbonTab tab in tabs)
                {
                    this._ribbon.Items.Add(tab);
                }
                // The first tab of the pane is selected, so the ribbon opens on it.
                this._ribbon.SelectedItem = tabs[0];
            }
            else
            {
                this._ribbon.IsMinimized = true;
                this._border.BorderThickness = new Thickness(0, 0, 0, 1);
            }
        }

        /// <summary>
        /// Handles the Closed event of the Node control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Node_Closed(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Handles the Closing event of the <see cref="ChildWindow"/> control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="CancelEventArgs"/> instance containing the event data.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChildWindow_Closing(object sender, CancelEventArgs e)
        {
            // Detaching first keeps a close started by the node itself from calling Close again on
            // this window.
            Node.Closed -= Node_Closed;
            // Docking back or an already closed node skips the close check; otherwise the node may
            // veto the close, and only an accepted close removes it from navigation.
            if (!Node.IsDocked && !Node.IsClosed)
            {
                e.Cancel = !Node.OnClosing();
                if (!e.Cancel)
                {
                    _navigation.Close(Node);
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the HelpButton control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HelpButton_Click(object sender, RoutedEventArgs e)
        {
            // HelpUrl is read through Value, so a node without a help URL is not handled here.
            Support.ApplicationLinks.Open(Node.HelpUrl.Value);
        }

        /// <summary>
        /// Handles the Click event of the UnDockButton control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnDockButton_Click(object sender, RoutedEventArgs e)
        {
            // Pane and tabs are released before the node is marked docked, so they can be placed
            // in the main window again; the Closing handler then sees IsDocked and does not close
            // the node.
            this._grid.Children.Clear();
            this._ribbon.Items.Clear();
            Node.IsDocked = true;
            Node.IsSelected = true;
            this.Close();
        }

        /// <summary>
        /// Handles the SizeChanged event of the scrollViewer control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="SizeChangedEventArgs"/> instance containing the event data.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScrollViewer_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Scrolling behaviour is shared with the docked pane through PaneScrolling.
            PaneScrolling.OnScrollViewerSizeChange(Node, this._scrollViewer, this._grid, e);
        }

        /// <summary>
        /// Handles the PreviewMouseWheel event of the scrollViewer control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="MouseWheelEventArgs"/> instance containing the event data.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            PaneScrolling.OnScrollViewerMouseWheel(this._scrollViewer, sender, e);
        }

        #endregion
    }
}

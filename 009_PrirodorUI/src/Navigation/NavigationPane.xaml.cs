/*
 * Code-behind for a WPF navigation pane that shows a tree of navigation nodes and a search box.
 * The constructor resolves an initialization manager and an INavigation service from a locator and
 * routes six pane-level routed commands to that service. The Loaded handler then binds the tree to
 * the navigation's top nodes. The remaining handlers turn clicks, typing and paging keys into
 * navigation calls, node state changes or scrolling, and rebuild the pinned-items menu each time
 * it opens.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Prirodor.Base.App;
using Prirodor.Base.Controls;
using Prirodor.Base.Model;
using Prirodor.UI.SettingsControls;
using Common;
using Common.WPF;

namespace Prirodor.UI.Navigation
{
    /// <summary>
    /// Interaction logic for NavigationPane.xaml
    /// </summary>
    public partial class NavigationPane
    {
        /// <summary>
        /// Each command is owned by the pane type and uses the same string for its text and its
        /// name.
        /// </summary>
        static NavigationPane()
        {
            PinCommand = new RoutedUICommand("Pin", "Pin", typeof(NavigationPane));
            UnpinCommand = new RoutedUICommand("Unpin", "Unpin", typeof(NavigationPane));
            OpenInWindowCommand = new RoutedUICommand("OpenInWindow", "OpenInWindow", typeof(NavigationPane));
            ExpandCommand = new RoutedUICommand("Expand", "Expand", typeof(NavigationPane));
            CollapseCommand = new RoutedUICommand("Collapse", "Collapse", typeof(NavigationPane));
            CloseCommand = new RoutedUICommand("Close", "Close", typeof(NavigationPane));
        }

        public static readonly RoutedUICommand PinCommand;
        public static readonly RoutedUICommand UnpinCommand;
        public static readonly RoutedUICommand OpenInWindowCommand;
        public static readonly RoutedUICommand ExpandCommand;
        public static readonly RoutedUICommand CollapseCommand;
        public static readonly RoutedUICommand CloseCommand;

        private readonly IInitializationManager _initializationManager;
        private readonly INavigation _navigation;
        private ScrollViewer _scrollViewer;

        public INavigation Navigation { get { return _navigation; } }

        public NavigationPane()
        {
            // Both services are resolved before the bindings below, because those bindings read
            // the navigation's own commands.
            _initializationManager = Locator.Instance.GetInstance<IInitializationManager>();
            _navigation = Locator.Instance.GetInstance<INavigation>();

            // command bindings are important to get context menus working
            WpfHelper.Add(CommandBindings, PinCommand, _navigation.PinCommand);
            WpfHelper.Add(CommandBindings, UnpinCommand, _navigation.UnpinCommand);
            WpfHelper.Add(CommandBindings, OpenInWindowCommand, _navigation.OpenInWindowCommand);
            WpfHelper.Add(CommandBindings, ExpandCommand, _navigation.ExpandCommand);
            WpfHelper.Add(CommandBindings, CollapseCommand, _navigation.CollapseCommand);
            WpfHelper.Add(CommandBindings, CloseCommand, _navigation.CloseCommand);
            
            // Named elements such as _treeView and _searchTextBox exist only after this call, and
            // the handlers below rely on them.
            InitializeComponent();

            Loaded += (_, __) =>
            {
                // In the designer this returns before touching navigation data or the visual tree.
                if (WpfHelper.IsInDesignMode(this))
                    return;
                
                // The else branch below indexes TopNodes[0], so it assumes at least one top node
                // exists when there are no new initialization errors.
                _treeView.ItemsSource = _navigation.TopNodes;

                // Remember this for keyboard navigation
                _scrollViewer = _treeView.FindVisualChild<ScrollViewer>();

                // Open errors tab if any occured during initializations, else just select the first node 
                if (_initializationManager.HasNewErrors)
                    _navigation.Open(Setting.InitializationErrors);
                else
                    _navigation.TopNodes[0].IsSelected = true;
            };
        }

        public void FocusSearch()
        {
            _searchTextBox.Focus();
        }

        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            // Whitespace or empty input is ignored, so it does not pull focus away from the tree.
            if (string.IsNullOrWhiteSpace(e.Text))
                return;

            // find search box and do it
            _searchTextBox.Focus();
            // The text is replaced rather than appended, so typing starts a fresh search. The
            // caret goes to the end so that later keystrokes, which now reach the focused box,
            // continue the text.
            _searchTextBox.Text = e.Text;
            _searchTextBox.CaretIndex = e.Text.Length;
        }

        private void CloseNode_OnClick(object sender, MouseButtonEventArgs args)
        {
            // Walks up from the clicked element to its TreeViewItem and casts that item's
            // DataContext to Node.
            var node = (Node) ((FrameworkElement) sender).GetParent<TreeViewItem>().DataContext;
            _navigation.Close(node);
        }

        private void OnClearSearchResults(object sender, RoutedEventArgs routedEventArgs)
        {
            _navigation.SearchText = string.Empty;
        }

        private void OnSelectedItemChanged(object _, RoutedPropertyChangedEventArgs<object> __)
        {
            // If a group node is the selected item while its IsSelected is false and its children
            // are visible, selection moves to the node returned by GetNextNode.
            var node = (Node)_treeView.SelectedItem;
            if (node == null)
                return;

            // special behavior, select first node instead of group node
            if (node.IsGroup && !node.IsSelected && node.IsChildrenVisible())
                _navigation.GetNextNode(node).IsSelected = true;
        }

        // When clicking on an item that is already selected, it doesn't change selection, thus not expanding it either = fix that
        // In addition, close tab this way
        private void OnTreeItemClick(object sender, MouseButtonEventArgs args)
        {
            // OriginalSource is the innermost element hit, so the name check can recognize the
            // "_close" element inside the item's template.
            var source = (FrameworkElement)args.OriginalSource;
            var node = (Node)source.GetParent<TreeViewItem>().DataContext;
            
            // close tab
            if (source.Name == "_close")
            {
                _navigation.Close(node);
                args.Handled = true;
                return;
            }

            if (node.IsGroup)
            {
                // Marking the event handled stops the TreeView's default mouse handling after the
                // group's expansion has been toggled.
                node.IsExpanded = !node.IsExpanded;
                args.Handled = true;
            }
        }

        private void ExpandSearchOptions_OnClick(object sender, RoutedEventArgs e)
        {
            // Toggles the Favorite flag within the current filter and assigns the result back.
            _navigation.NodeFilter = _navigation.NodeFilter.Reverse(NodeFilters.Favorite);
        }

        // on selection always scroll into view
        private void SelectedItemChanged_OnSelected(object sender, RoutedEventArgs e)
        {
            var item = sender as TreeViewItem;
            if (item == null)
                return;
            
            // Handled stops Selected from bubbling to ancestor TreeViewItems, so only the newly
            // selected item is scrolled into view.
            item.BringIntoView();

            e.Handled = true;
        }

        private void PinContextMenu_OnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            var button = (ImageButton) sender;
            var contextMenu = button.ContextMenu;
            // Opens the button's context menu below it on a normal click instead of waiting for a
            // right-click.
            contextMenu.Placement = PlacementMode.Bottom;
            contextMenu.PlacementTarget = button;
            contextMenu.IsOpen = true;
        }

        private void PinContextMenu_OnContextMenuOpened(object sender, RoutedEventArgs routedEventArgs)
        {
            // clear old menu items
            var contextMenu = (ContextMenu)sender;
            // The first two menu items are kept and everything after them is rebuilt on each
            // opening. For example, with 5 items, index 2 is removed three times, leaving 2.
            while (contextMenu.Items.Count > 2)
                contextMenu.Items.RemoveAt(2);

            // A snapshot of the pinned nodes is sorted by Header. Each node becomes an item that
            // activates it, checked when that node is selected.
            foreach (var node in _navigation.Pinned.ToArray().OrderBy(i => i.Header))
                contextMenu.Items.Add(new MenuItem
                {
                    Header = node.Header,
                    Command = _navigation.ActivateCommand,
                    CommandParameter = node,
                    IsChecked = node.IsSelected
                });
        }

        // When collapsing group selected child nodes, will remain selected and have border or even pop up opened, so prevent this
        // Have to check whether clicked tree item itself was collapsed by skipping bubble events
        private void GroupNode_OnCollapsed(object sender, RoutedEventArgs routedEventArgs)
        {
            var treeItem = sender as TreeViewItem;
            if (treeItem == null)
                return;

            var node = (Node)treeItem.DataContext;
            // Comparing against Source ignores Collapsed events bubbling up from nested items. The
            // model is reset only when this item itself collapsed while its node is still flagged
            // expanded.
            if (Equals(treeItem, routedEventArgs.Source) && treeItem.IsExpanded && node.IsExpanded)
                node.IsExpanded = false;

        }

        // Just ignore selected nodes, rather just scroll
        private void TreeView_OnKeyDown(object sender, KeyEventArgs e)
        {
            // _scrollViewer is still null before Loaded has run, or if no ScrollViewer was found
            // in the tree.
            if (_scrollViewer == null)
                return;

            // Key.Next and Key.Prior are Page Down and Page Up. Each of these four keys scrolls
            // the view and is marked handled, so the TreeView does not move the selection.
            if (e.Key == Key.Next)
            {
                _scrollViewer.PageDown();
                e.Handled = true;
            }
            else if (e.Key == Key.Prior)
            {
                _scrollViewer.PageUp();
                e.Handled = true;
            }
            else if (e.Key == Key.Home)
            {
                _scrollViewer.ScrollToHome();
                e.Handled = true;
            }
            else if (e.Key == Key.End)
            {
                _scrollViewer.ScrollToEnd();
                e.Handled = true;
            }
        }
    }
}

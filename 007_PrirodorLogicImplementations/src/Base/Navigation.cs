/*
 * Keeps the application's navigation tree of Node objects together with a pinned list, a list of
 * site pages and the current selection, and exposes them to WPF through bindable properties and
 * lazily created commands. Initialize fills the top-level nodes from builders, and AddNode wires
 * every node's events and bindings; the tree may be initialized only once. Open reuses an open
 * permanent or singleton node, or else copies a template node into the right group and selects it.
 * A selected node flows through NodeIsSelectedChanged into SelectedNode and the NavigationManager
 * history. CloseRecursive removes nodes bottom-up and moves the selection to the nearest docked
 * sibling.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Prirodor.API.Analysis;
using Prirodor.Base;
using Prirodor.Base.Dialogs;
using Prirodor.Base.Model;
using Prirodor.Base.Options;
using Prirodor.Base.Support;
using Prirodor.Base.UI;
using Common;
using Common.Res;
using Common.WPF;
using JetBrains.Annotations;

namespace Prirodor.Logic.Implementations.Base
{
    public sealed class Navigation : INavigation, INotifyPropertyChanged
    {
        /// <summary>
        /// Root level of the tree; every search below starts here and walks Children recursively.
        /// </summary>
        private readonly NodeCollection topNodes;
        /// <summary>
        /// Pinned nodes, most recently pinned first, because Pin inserts at index 0.
        /// </summary>
        private readonly ObservableCollection<Node> pinned;
        /// <summary>
        /// Data contexts of the open detailed-view nodes, kept in step by SetupNode and RemoveNode;
        /// any change is copied into DetailedResults.
        /// </summary>
        private readonly ObservableCollection<ISitePage> sitePages;
        private readonly NavigationManager navigationManager;
        private readonly IOptionsManager optionsManager;
        private readonly IDialogHelper dialogHelper;
        /// <summary>
        /// Set only at the end of Initialize, so a builder that throws leaves it false.
        /// </summary>
        private bool initialized;
        private RelayCommand navigateBackCommand;
        private RelayCommand navigateForwardCommand;
        private RelayCommand openInWindowCommand;
        private RelayCommand openCommand;
        private RelayCommand closeCommand;
        private RelayCommand expandCommand;
        private RelayCommand collapseCommand;
        private RelayCommand pinCommand;
        private RelayCommand unpinCommand;
        private RelayCommand unpinAllCommand;
        private RelayCommand nextPinnedNodeCommand;
        private RelayCommand previousPinnedNodeCommand;
        private RelayCommand activateCommand;
        private RelayCommand settingsCommand;
        private RelayCommand helpCommand;
        private Node selectedNode;
        private bool noNodeVisible;
        private string searchText;
        private NodeFilters nodeFilter;
        private IEnumerable<ISitePage> detailedResults;
        /// <summary>
        /// True while a history navigation selects a node, so that selection is not recorded as a
        /// new history entry.
        /// </summary>
        private bool suspended;

        public event EventHandler<NodeEventArgs> SelectedNodeChanged;
        public event PropertyChangedEventHandler PropertyChanged;

        public Navigation(IOptionsManager optionsManager, IDialogHelper dialogHelper)
        {
            topNodes = new NodeCollection();
            pinned = new ObservableCollection<Node>();
            sitePages = new ObservableCollection<ISitePage>();
            navigationManager = new NavigationManager();
            this.optionsManager = optionsManager ?? throw new ArgumentNullException(nameof(optionsManager));
            this.dialogHelper = dialogHelper ?? throw new ArgumentNullException(nameof(dialogHelper));
            navigationManager.Navigation += NavigationManagerNavigation;
            sitePages.CollectionChanged += SitePagesCollectionChanged;
            // Starts as an empty array rather than null, so bindings have something to enumerate
            // before any site page exists.
            DetailedResults = new ISitePage[0];
        }

        public Node SelectedNode
        {
            get { return selectedNode; }
            set
            {
                // Assigning the same node again raises neither PropertyChanged nor
                // SelectedNodeChanged.
                if (Equals(value, selectedNode))
                    return;
                selectedNode = value;
                OnPropertyChanged();
                OnSelectedNodeChanged();
            }
        }

        public bool NoNodeVisible
        {
            get { return noNodeVisible; }
            // Only NodeIsVisibilityChangedHandler sets this, from the visibility of the top-level
            // nodes.
            private set
            {
                if (value == noNodeVisible)
                    return;
                noNodeVisible = value;
                OnPropertyChanged();
            }
        }

        public string SearchText
        {
            get { return searchText; }
            // Each node added through SetupNode has a one-way binding to this property, so
            // changing it here updates all wired nodes.
            set
            {
                if (value == searchText)
                    return;
                searchText = value;
                OnPropertyChanged();
            }
        }

        public NodeFilters NodeFilter
        {
            get { return nodeFilter; }
            // Pushed into every wired node through the same one-way binding as SearchText.
            set
            {
                if (value == nodeFilter)
                    return;
                nodeFilter = value;
                OnPropertyChanged();
            }
        }

        public NavigationManager NavigationManager => navigationManager;

        public ObservableCollection<Node> TopNodes => topNodes;
        public ObservableCollection<Node> Pinned => pinned;

        public IEnumerable<ISitePage> DetailedResults
        {
            get { return detailedResults; }
            private set
            {
                // Reference equality in practice, so SitePagesCollectionChanged must supply a new
                // array for the change to be announced.
                if (Equals(value, detailedResults))
                    return;
                detailedResults = value;
                OnPropertyChanged();
            }
        }

        public RelayCommand NavigateBackCommand
        {
            get
            {
                // Each command is built on first access and reused; the parameter must be a boxed
                // int, since a null or other value fails the cast.
                return navigateBackCommand ?? (
                    navigateBackCommand = new RelayCommand(
                        o =>
                        {
                            navigationManager.GoBack((int)o);
                        }
                        ));
            }
        }

        public RelayCommand NavigateForwardCommand
        {
            get
            {
                return navigateForwardCommand ?? (
                    navigateForwardCommand = new RelayCommand(
                        o =>
                        {
                            navigationManager.GoForward((int)o);
                        }
                        ));
            }
        }

        public RelayCommand OpenInWindowCommand
        {
            get
            {
                return openInWindowCommand ?? (
                    openInWindowCommand = new RelayCommand(
                        o =>
                        {
                            // Can-execute guards against null and nodes that refuse a separate
                            // window before the cast is used.
                            ChildWindow.Open((Node)o);
                        },
                        o => o != null && ((Node)o).CanOpenInWindow
                        ));
            }
        }

        public RelayCommand OpenCommand
        {
            get
            {
                return openCommand ?? (
                    openCommand = new RelayCommand(
                        o =>
                        {
                            Open(o);
                        }
                        ));
            }
        }

        public RelayCommand CloseCommand
        {
            get
            {
                // Closes the node and its descendants; true asks for confirmation when the node is
                // a group.
                return closeCommand ?? (
                    closeCommand = new RelayCommand(o => CloseRecursive((Node)o, true),
                        o => o != null && ((Node)o).CanClose));
            }
        }

        public RelayCommand ExpandCommand
        {
            get
            {
                // Enabled when the node itself is collapsed or any child group is collapsed,
                // matching the scope of SetExpanded.
                return expandCommand ?? (
                    expandCommand = new RelayCommand(o => SetExpanded((Node)o, true),
                        o => o is Node node && (!node.IsExpanded || node.Children.Any(i => i.IsGroup && !i.IsExpanded))));
            }
        }

        public RelayCommand CollapseCommand
        {
            get
            {
                return collapseCommand ?? (
                    collapseCommand = new RelayCommand(o => SetExpanded((Node)o, false),
                        o => o is Node node && (node.IsExpanded || node.Children.Any(i => i.IsGroup && i.IsExpanded))));
            }
        }

        public RelayCommand PinCommand
        {
            get
            {
                // Can-execute repeats the conditions Pin throws on, so executing the command when
                // enabled does not throw.
                return pinCommand ?? (
                    pinCommand = new RelayCommand(o =>
                    {
                        var node = (Node)o;
                        Pin(node);
                    }, o => o is Node node && !node.IsGroup && !node.PinDisabled && !Pinned.Contains(node)));
            }
        }

        public RelayCommand UnpinCommand
        {
            get
            {
                return unpinCommand ?? (unpinCommand = new RelayCommand(
                    o =>
                    {
                        var node = (Node)o;
                        Unpin(node);
                    },
                    o => o is Node node && !node.IsGroup && Pinned.Contains(node)));
            }
        }

        public RelayCommand UnpinAllCommand
        {
            get
            {
                // Disabled on an empty pinned list; the same holds for the next and previous
                // pinned commands.
                return unpinAllCommand ?? (
                    unpinAllCommand = new RelayCommand(o => UnpinAll(), o => Pinned.Count > 0));
            }
        }

        public RelayCommand NextPinnedNodeCommand
        {
            get
            {
                return nextPinnedNodeCommand ?? (
                    nextPinnedNodeCommand = new RelayCommand(o => NextPinnedNode(), o => Pinned.Count > 0));
            }
        }

        public RelayCommand PreviousPinnedNodeCommand
        {
            get
            {
                return previousPinnedNodeCommand ?? (
                    previousPinnedNodeCommand = new RelayCommand(o => PreviousPinnedNode(), o => Pinned.Count > 0));
            }
        }

        public RelayCommand ActivateCommand
        {
            get
            {
                // Only nodes still found in the tree by identity can be activated; selecting one
                // goes through NodeIsSelectedChanged.
                return activateCommand ?? (
                    activateCommand = new RelayCommand(o => ((Node)o).IsSelected = true,
                        o => o != null && Contains((Node)o)));
            }
        }

        public RelayCommand SettingsCommand
        {
            get
            {
                return settingsCommand ?? (
                    settingsCommand = new RelayCommand(o =>
                    {
                        // Checks three settings sources in a fixed order and uses only the first
                        // one set: an options button, then a custom action, then a node tag to
                        // open.
                        var pane = (ContentPane)o;

                        if (pane.AppSettingsButton != null) {
                            OptionsWindow.Open(pane.AppSettingsButton);
                        }
                        else if (pane.SettingsAction != null) {
                            pane.SettingsAction();
                        }
                        else if (pane.SettingsNodeTag != null) {
                            Open(pane.SettingsNodeTag);
                        }
                    },
                        o => o is ContentPane pane && pane.HasSettings));
            }
        }

        public RelayCommand HelpCommand
        {
            get
            {
                return helpCommand ?? (
                    helpCommand = new RelayCommand(o =>
                    {
                        // Accepts either a PermalinkUrl, converted with its explicit int cast, or
                        // a plain int, as the can-execute test requires.
                        int id;
                        if (o is PermalinkUrl) {
                            id = (int)(PermalinkUrl)o;
                        }
                        else {
                            id = (int)o;
                        }
                        ApplicationLinks.Open(id);
                    }, o => o is PermalinkUrl || o is int));
            }
        }

        public void Initialize(IEnumerable<INodesBuilder> builders)
        {
            // A second call throws instead of appending another set of top nodes.
            if (initialized)
                throw new DuplicateInitializationException();

            var nodes = new List<Node>();
            // Each builder creates its nodes first and is then enumerated as the node sequence it
            // holds.
            foreach (var builder in builders) {
                builder.BuildNodes();
                nodes.AddRange(builder);
            }
            // OrderBy is stable, so nodes with equal Priority keep the order of their builders.
            topNodes.AddRange(nodes.OrderBy(i => i.Priority));
            // Wires each top node and, recursively, all of its children.
            foreach (var node in topNodes) {
                AddNode(node);
            }
            initialized = true;
        }

        public void Open(object tag, object dataContext = null, params object[] args)
        {
            // A null tag throws here, before any search.
            if (tag == null)
                throw new ArgumentNullException(nameof(tag));

            // Only permanent or singleton nodes can be found and reused; anything else is opened
            // as a fresh copy of a template.
            var node = GetNode(tag, dataContext, topNodes);
            if (node == null) {
                // No open node matched, so look for a template by tag; a tag with no template at
                // all is an argument error.
                node = GetTemplateNode(tag, topNodes);
                if (node == null)
                    throw new ArgumentException($"Node with Tag {tag} not found.");

                // Returns null when every node in the template's hierarchy is already open for
                // this data context; then the template itself is copied.
                var itemFound = GetTemplateNodeWithDataContext(node, dataContext);
                var openAgain = false;
                if (itemFound != null) {
                    // use the first node of the hierarchy that is not open yet for this data context
                    openAgain = itemFound != node;
                    node = itemFound;
                }

                // create a copy
                node = node.CreateFromTemplate(dataContext, this);

                // assign to group if defined
                node.Parent = FindGroupWithDataContext(node.Parent, dataContext);

                // Wires the copy's events and bindings before it becomes visible in the tree.
                AddNode(node);

                // add as child
                if (optionsManager.GetEnum<NavigationPaneItemsAddition>(ApplicationOptions.NavigationPaneItemsAdditionSettingKey)
                    == NavigationPaneItemsAddition.Top) {
                    // insert at beginning
                    node.Parent.Children.Insert(0, node);
                }
                else {
                    // add to end
                    node.Parent.Children.Add(node);
                }

                // For example, opening tag B whose ancestor A is not yet open for this data
                // context first creates A, then this call repeats and, with A now in the tree,
                // creates B.
                if (openAgain) {
                    // an ancestor was opened first, now open the requested node itself
                    Open(tag, dataContext, args);
                    return;
                }
            }

            // Selecting raises the node's IsSelectedChanged, which updates SelectedNode and
            // records a history entry.
            node.IsSelected = true;

            // Arguments reach the pane only when at least one was given.
            if (args.Length > 0) {
                node.Pane.PassArguments(args);
            }
        }

        /// <summary>
        /// Gets the top node with the specified tag.
        /// </summary>
        public Node GetTopNode(object tag)
        {
            // SingleOrDefault throws if two top nodes share the tag, and returns null if none
            // does.
            return TopNodes.SingleOrDefault(i => Equals(i.Tag, tag));
        }

        public void Close(Node node)
        {
            // Goes through CloseCommand so closing from code follows the same recursive path and
            // group confirmation as the command.
            CloseCommand.ExecuteIfCan(node);
        }

        public void Pin(Node node)
        {
            // Each check matches a condition of PinCommand's can-execute test.
            if (node == null)
                throw new ArgumentNullException(nameof(node));
            if (node.IsGroup)
                throw new ArgumentException();
            if (node.PinDisabled)
                throw new ArgumentException();
            if (Pinned.Contains(node))
                throw new InvalidOperationException();

            pinned.Insert(0, node);
            // Asks WPF to re-run can-execute tests so the pin, unpin and pinned-navigation
            // commands update.
            CommandManager.InvalidateRequerySuggested();
        }

        public void Unpin(Node node)
        {
            if (node == null)
                throw new ArgumentNullException(nameof(node));
            if (node.IsGroup)
                throw new ArgumentException();
            if (node.PinDisabled)
                throw new ArgumentException();
            // Unpinning a node that is not pinned is an error, not a no-op.
            if (!Pinned.Contains(node))
                throw new InvalidOperationException();

            pinned.Remove(node);
            CommandManager.InvalidateRequerySuggested();
        }

        public void UnpinAll()
        {
            // Iterates a copy because Unpin removes items from the pinned list during the loop.
            foreach (var node in Pinned.ToArray()) {
                Unpin(node);
            }
        }

        public Node GetNextNode(Node node)
        {
            // Siblings are the parent's children, or the top-level list for a top-level node.
            var parentChildren = node.Parent != null ? node.Parent.Children : topNodes;
            var index = parentChildren.IndexOf(node);
            if (parentChildren.Count > 1) {
                // Picks the docked, non-group sibling closest by index; for siblings [A, node, C,
                // D] A and C are both one away and the stable OrderBy keeps A.
                var nodeInParent = parentChildren
                    .Where(i => i != node && !i.IsGroup && i.IsDocked)
                    .OrderBy(i => Math.Abs(index - parentChildren.IndexOf(i)))
                    .FirstOrDefault();
                if (nodeInParent != null)
                    return nodeInParent;
            }

            // A top-level node with no eligible sibling has nowhere to go, which throws.
            if (node.Parent == null)
                throw new InvalidOperationException();

            // A real parent node is the fallback target; a group parent is skipped by searching
            // among the group's own siblings.
            if (!node.Parent.IsGroup) {
                return node.Parent;
            }

            // search in other parent(s)
            return GetNextNode(node.Parent);
        }

        public bool IsPinned(Node node)
        {
            return Pinned.Contains(node);
        }

        public int? GetInstanceNumber(object tag, object dataContext)
        {
            // Collects every node anywhere in the tree with this tag and data context.
            var nodes = GetInstances(tag, dataContext, TopNodes);
            if (nodes.Length == 0)
                return null;

            // Returns one more than the highest instance number; for instances numbered 2 and 3
            // this gives 4, and when no number is set the maximum counts as 1, giving 2.
            return (nodes.MaxOrDefault(i => i.InstanceNumber) ?? 1) + 1;
        }

        private Node GetTemplateNodeWithDataContext(Node templateNode, object dataContext)
        {
            // Returns the first node of the template's hierarchy that is not yet in the tree for
            // this data context, or null when all are.
            foreach (var node in templateNode.GetHierarchy()) {
                if (!Contains(node, dataContext))
                    return node;
            }
            return null;
        }

        private Node FindGroupWithDataContext(Node templateNode, object dataContext)
        {
            // Falls back to the template node itself when no open node matches its tag and data
            // context.
            return FindGroupWithDataContextRecursive(templateNode, dataContext, TopNodes) ?? templateNode;
        }

        private static Node FindGroupWithDataContextRecursive(Node rootNode, object dataContext, IEnumerable<Node> nodes)
        {
            // Depth-first, parent before children, returning the first match.
            foreach (var node in nodes) {
                if (Equals(rootNode.Tag, node.Tag)
                    && Equals(node.DataContext, dataContext))
                    return node;
                var result = FindGroupWithDataContextRecursive(rootNode, dataContext, node.Children);
                if (result != null)
                    return result;
            }
            return null;
        }

        /// <summary>
        /// Gets whether the specified node is in the tree.
        /// </summary>
        private bool Contains(Node node)
        {
            // Searches by reference identity through the whole tree.
            if (node == null)
                throw new ArgumentNullException(nameof(node));

            return Contains(node, TopNodes);
        }

        private static bool Contains(Node node, IEnumerable<Node> nodes)
        {
            foreach (var child in nodes) {
                if (node == child)
                    return true;
                if (Contains(node, child.Children))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True when the node itself is in the tree, or any node has the same tag and data context.
        /// </summary>
        private bool Contains(Node node, object dataContext)
        {
            if (node == null)
                throw new ArgumentNullException(nameof(node));

            return Contains(node, dataContext, TopNodes);
        }

        private static bool Contains(Node node, object dataContext, IEnumerable<Node> nodes)
        {
            foreach (var child in nodes) {
                if (node == child)
                    return true;
                if (Equals(node.Tag, child.Tag)
                    && Equals(child.DataContext, dataContext))
                    return true;
                if (Contains(node, dataContext, child.Children))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Does nothing without pinned nodes, matching the command's can-execute test.
        /// </summary>
        private void NextPinnedNode()
        {
            if (Pinned.Count == 0)
                return;

            var prevNode = SelectedNode;
            int index;
            if (IsPinned(prevNode)) {
                var prevIndex = Pinned.IndexOf(prevNode);
                // Wraps around: with three pinned nodes and the third selected, the first is
                // selected next.
                index = prevIndex < Pinned.Count - 1 ? prevIndex + 1 : 0;
            }
            else {
                // When the selection is not pinned, starts at the first pinned node.
                index = 0;
            }
            Pinned[index].IsSelected = true;
        }

        private void PreviousPinnedNode()
        {
            if (Pinned.Count == 0)
                return;

            var prevNode = SelectedNode;
            int index;
            if (IsPinned(prevNode)) {
                var prevIndex = Pinned.IndexOf(prevNode);
                // Wraps the other way: from the first pinned node it goes to the last.
                index = prevIndex > 0 ? prevIndex - 1 : Pinned.Count - 1;
            }
            else {
                // When the selection is not pinned, starts at the last pinned node.
                index = Pinned.Count - 1;
            }
            Pinned[index].IsSelected = true;
        }

        private static Node[] GetInstances(object tag, object dataContext, IEnumerable<Node> nodes)
        {
            var list = new List<Node>();
            foreach (var node in nodes) {
                // Matches need both an equal tag and an equal data context; the children of a
                // match are searched too, so nested instances are included.
                if (Equals(tag, node.Tag)
                    && Equals(node.DataContext, dataContext)) {
                    list.Add(node);
                }
                list.AddRange(GetInstances(tag, dataContext, node.Children));
            }
            return list.ToArray();
        }

        private static Node GetTemplateNode(object tag, IEnumerable<Node> nodes)
        {
            foreach (var node in nodes) {
                // Only non-permanent nodes, or nodes under a non-permanent ancestor, count as
                // templates; permanent nodes are still descended into.
                if (!node.IsPermanent || node.HasNotPermanentAncestor) {
                    if (Equals(node.Tag, tag))
                        return node;
                }
                // Template children are searched before ordinary children, depth-first.
                var result = GetTemplateNode(tag, node.TemplateChildren);
                if (result != null)
                    return result;
                result = GetTemplateNode(tag, node.Children);
                if (result != null)
                    return result;
            }
            return null;
        }

        private static Node GetNode(object tag, object dataContext, IEnumerable<Node> nodes)
        {
            foreach (var node in nodes) {
                // Non-permanent, non-singleton nodes and their whole subtrees are skipped, so
                // nodes below them are never reused.
                if (node.IsPermanent || node.IsSingleton) {
                    if (Equals(node.Tag, tag) && Equals(node.DataContext, dataContext))
                        return node;
                    var result = GetNode(tag, dataContext, node.Children);
                    if (result != null)
                        return result;
                }
            }
            return null;
        }

        private void AddNode(Node node)
        {
            // Wires the node, then all descendants, so nested nodes receive the same bindings and
            // handlers.
            SetupNode(node);
            foreach (var child in node.Children) {
                AddNode(child);
            }
        }

        private void SetupNode(Node node)
        {
            // One-way bindings make the node follow this object's search text and filter.
            node.SetupBinding(Node.SearchTextProperty, nameof(SearchText), this, BindingMode.OneWay);
            node.SetupBinding(Node.NodeFilterProperty, nameof(NodeFilter), this, BindingMode.OneWay);
            node.IsSelectedChanged += NodeIsSelectedChanged;
            node.VisibilityChanged += NodeIsVisibilityChangedHandler;
            node.IsActiveChanged += NodeIsActiveChanged;
            node.Closed += NodeClosed;
            // Nodes whose Tag equals the default value of DetailedView register their data context
            // as a site page; the cast throws if the data context is not an ISitePage.
            if (Equals(node.Tag, default(Prirodor.Base.AnalysisBase.DetailedView))) {
                sitePages.Add((ISitePage)node.DataContext);
            }
        }

        private void RemoveNode(Node node)
        {
            // Detaches the handlers attached in SetupNode and drops the node's site page from the
            // list.
            BindingOperations.ClearBinding(node, Node.SearchTextProperty);
            node.IsSelectedChanged -= NodeIsSelectedChanged;
            node.VisibilityChanged -= NodeIsVisibilityChangedHandler;
            node.IsActiveChanged -= NodeIsActiveChanged;
            node.Closed -= NodeClosed;
            if (Equals(node.Tag, default(Prirodor.Base.AnalysisBase.DetailedView))) {
                sitePages.Remove((ISitePage)node.DataContext);
            }
        }

        private static void NodeIsActiveChanged(object sender, EventArgs e)
        {
            var node = (Node)sender;
            // Top-level nodes have no siblings to refresh.
            if (node.Parent == null)
                return;

            // Copies the siblings before the loop and refreshes each one's in-path state, the
            // changed node included.
            foreach (var child in node.Parent.Children.ToArray()) {
                child.UpdateIsInPath();
            }
        }

        private void NodeClosed(object sender, EventArgs e)
        {
            var node = (Node)sender;
            // Closing removes the node from the pinned list so it cannot be reached through pinned
            // navigation.
            if (IsPinned(node))
                Unpin(node);
        }

        private void NodeIsSelectedChanged(object sender, EventArgs e)
        {
            var node = (Node)sender;
            // Only a node becoming selected matters; deselection is ignored because another node's
            // selection replaces it.
            if (node.IsSelected) {
                SelectedNode = node;
                // Skipped during history navigation so going back or forward does not add entries.
                if (!suspended) {
                    navigationManager.AddChange(node);
                }
            }
        }

        private void OnSelectedNodeChanged()
        {
            OnSelectedNodeChanged(SelectedNode);
        }

        private void OnSelectedNodeChanged(Node node)
        {
            // Raised after PropertyChanged for SelectedNode, with the new node, possibly null.
            SelectedNodeChanged?.Invoke(this, new NodeEventArgs(node));
        }

        private void NodeIsVisibilityChangedHandler(object sender, EventArgs e)
        {
            // Also true when there are no top nodes, since All on an empty list is true.
            NoNodeVisible = topNodes.All(i => !i.IsVisible);
        }

        private void NavigationManagerNavigation(object sender, NavigationEventArgs<Node> e)
        {
            // The Suspend scope is given a setter for the suspended flag, which
            // NodeIsSelectedChanged checks before adding history.
            using (new Suspend(b => suspended = b)) {
                e.Node.IsSelected = true;
            }
        }

        private void CloseRecursive(Node node, bool askForSubItems)
        {
            if (node.HasChildren) {
                // Only the outermost call may ask, and only for a group; answering no leaves
                // everything open.
                if (askForSubItems && node.IsGroup) {
                    if (!dialogHelper.ShowYesNo(CommonResources.DialogText_ClosePanes, CommonResources.Title_ClosePanes, null, true))
                        return;
                }
                // Closes children first on a copy, since each close removes itself from the
                // collection; false prevents further prompts.
                foreach (var child in node.Children.ToArray()) {
                    CloseRecursive(child, false);
                }
            }
            // Groups are never removed themselves, only emptied.
            if (node.IsGroup) {
                return;
            }
            // A node can veto closing in OnClosing, which stops here before anything is detached.
            if (!node.OnClosing())
                return;
            node.OnClosed();
            RemoveNode(node);

            var coll = node.Parent != null ? node.Parent.Children : topNodes;
            // The next node is found before removal because GetNextNode needs this node's index
            // among its siblings.
            var next = node.IsSelected ? GetNextNode(node) : null;
            coll.Remove(node);
            if (next != null) {
                next.IsSelected = true;
            }
        }

        private static void SetExpanded(Node node, bool value)
        {
            // Applies to the node and one level of visible child groups; deeper groups keep their
            // state.
            node.IsExpanded = value;
            foreach (var child in node.Children) {
                if (child.IsVisible && child.IsGroup) {
                    child.IsExpanded = value;
                }
            }
        }

        private void SitePagesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A fresh array each time, so DetailedResults sees a new value and raises
            // PropertyChanged.
            DetailedResults = sitePages.ToArray();
        }

        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The caller's member name becomes the property name, so property setters call this
            // without arguments.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

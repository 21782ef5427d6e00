/*
 * Implements a tree row that shows one bound item, can host child rows of its own, and can also
 * show column headers for those children. A node goes live through ConnectInternal or
 * TemporaryConnect. These record the parent node and tree, compute HierarchyLevel and TreeIndent,
 * choose an item template, fill Items from ItemsSource or from an item that provides an
 * enumeration, and push the visual states. Disconnect undoes this and clears values that would
 * otherwise keep the node referenced. Child containers come through the IItemsHost members and a
 * lazily created container manager, and each change in expansion is reported to the tree's
 * container manager. Nodes without cells edit their Header through an Editor template part, while
 * nodes with cells hand editing, validation and navigation to the row base class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;

namespace DevComponents.WPF.Controls
{
    // Child elements declared in XAML go into Items. Most template parts that the code looks up by
    // name are null-checked, so a template can leave them out and the node still connects.
    [ContentProperty("Items")]
    [TemplatePart(Name = "CellPanel", Type = typeof(AdvTreeCellPanel))]
    [TemplatePart(Name = "Expander", Type = typeof(ToggleButton))]
    [TemplatePart(Name = "HighlightBorder", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "SelectionBorder", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "Editor", Type = typeof(EditingContentControl))]
    [TemplatePart(Name = "ItemsHost", Type = typeof(ItemsPresenter))]
    [TemplatePart(Name = "Image", Type = typeof(Image))]
    [TemplatePart(Name = "CheckBox", Type = typeof(CheckBox))]
    [TemplateVisualState(GroupName = "HasCellsStates", Name = "HasCells")]
    [TemplateVisualState(GroupName = "HasCellsStates", Name = "NoCells")]
    [TemplateVisualState(GroupName = "HasItemsStates", Name = "HasItems")]
    [TemplateVisualState(GroupName = "HasItemsStates", Name = "NoItems")]
    [TemplateVisualState(GroupName = "FocusStates", Name = "Focused")]
    [TemplateVisualState(GroupName = "FocusStates", Name = "Unfocused")]
    [TemplateVisualState(GroupName = "ColumnStates", Name = "HasColumns")]
    [TemplateVisualState(GroupName = "ColumnStates", Name = "NoColumns")]
    [TemplateVisualState(GroupName = "CheckedStates", Name = "Checked")]
    [TemplateVisualState(GroupName = "CheckedStates", Name = "Unchecked")]
    [TemplateVisualState(GroupName = "CheckedStates", Name = "Indeterminant")]
    [TemplateVisualState(GroupName = "CommonStates", Name = "Normal")]
    [TemplateVisualState(GroupName = "CommonStates", Name = "MouseOver")]
    [TemplateVisualState(GroupName = "CommonStates", Name = "Disabled")]
    [TemplateVisualState(GroupName = "SelectionStates", Name = "Selected")]
    [TemplateVisualState(GroupName = "SelectionStates", Name = "CellSelectedWithin")]
    [TemplateVisualState(GroupName = "SelectionStates", Name = "SelectedInactive")]
    [TemplateVisualState(GroupName = "SelectionStates", Name = "CellSelectedInactive")]
    [TemplateVisualState(GroupName = "SelectionStates", Name = "Unselected")]
    [TemplateVisualState(GroupName = "SelectionBoxStates", Name = "FullSelectionBox")]
    [TemplateVisualState(GroupName = "SelectionBoxStates", Name = "ContainedSelectionBox")]
    [TemplateVisualState(GroupName = "SelectionBoxStates", Name = "NoSelectionBox")]
    [TemplateVisualState(GroupName = "SelectionBoxStates", Name = "CellSelect")]
    [TemplateVisualState(GroupName = "HighlightStates", Name = "NotHighlighted")]
    [TemplateVisualState(GroupName = "HighlightStates", Name = "IsHighlighted")]
    [TemplateVisualState(GroupName = "ExpandedStates", Name = "Expanded")]
    [TemplateVisualState(GroupName = "ExpandedStates", Name = "Collapsed")]
    [DesignTimeVisible(true)]
    public class AdvTreeNode : AdvRowControl, ITableRow, ITreedItemsControl, IItemsControl, IItemsHost, IColumnsOwner
    {
        #region Static Constructor

        // Points the default style key at this type, so the theme style for AdvTreeNode is applied
        // instead of the base row's style.
        static AdvTreeNode()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AdvTreeNode),
                new FrameworkPropertyMetadata(typeof(AdvTreeNode)));
        }

        #endregion

        #region Constructor

        // Both loading and unloading re-run SetupRootLineAdorner, because the adorner also
        // requires IsLoaded. Loading can create the adorner, and unloading makes the check fail so
        // the adorner is detached.
        public AdvTreeNode()
        {
            Loaded += (s, e) => SetupRootLineAdorner();
            Unloaded += (s, e) => SetupRootLineAdorner();
        }

        #endregion

        #region Resource Keys

        // These component resource keys let theme dictionaries supply brushes, styles and
        // templates for nodes. Of these keys, this class itself looks up only
        // DefaultGroupingStyleKey, in GetStyle, for group rows that have no container style.
        public static readonly ComponentResourceKey PaddingKey = new ComponentResourceKey(typeof(AdvTreeNode),
                                                                                          "PaddingKey");

        public static readonly ComponentResourceKey ForegroundKey = new ComponentResourceKey(typeof(AdvTreeNode),
                                                                                             "ForegroundKey");

        public static readonly ComponentResourceKey SelectedForegroundKey = new ComponentResourceKey(
            typeof(AdvTreeNode), "SelectedForegroundKey");

        public static readonly ComponentResourceKey HighlightedForegroundKey = new ComponentResourceKey(
            typeof(AdvTreeNode), "HighlightedForegroundKey");

        public static readonly ComponentResourceKey ErrorTemplateKey = new ComponentResourceKey(typeof(AdvTreeNode),
                                                                                                "ErrorTemplateKey");

        public static readonly ComponentResourceKey RowErrorTemplateKey = new ComponentResourceKey(typeof(AdvTreeNode),
                                                                                                   "RowErrorTemplateKey");

        public static readonly ComponentResourceKey VerticalRootLinePenKey = new ComponentResourceKey(
            typeof(AdvTreeNode), "VerticalRootLinePenKey");

        public static readonly ComponentResourceKey HorizontalRootLinePenKey = new ComponentResourceKey(
            typeof(AdvTreeNode), "HorizontalRootLinePenKey");

        public static readonly ComponentResourceKey ContainedSelectionBoxBorderStyleKey = new ComponentResourceKey(
            typeof(AdvTreeNode), "ContainedSelectionBoxBorderStyleKey");

        public static readonly ComponentResourceKey ContainedHighlightBoxBorderStyleKey = new ComponentResourceKey(
            typeof(AdvTreeNode), "ContainedHighlightBoxBorderStyleKey");

        public static readonly ComponentResourceKey ContainedSelectionBoxBorderBrushKey = new ComponentResourceKey(
            typeof(AdvTreeNode), "ContainedSelectionBoxBorderBrushKey");

        public static readonly ComponentResourceKey ContainedSelectionBoxBackgroundKey = new ComponentResourceKey(
            typeof(AdvTreeNode), "ContainedSelectionBoxBackgroundKey");

        public static readonly ComponentResourceKey ContainedHighlightBoxBorderBrushKey = new ComponentResourceKey(
            typeof(AdvTreeNode), "ContainedHighlightBoxBorderBrushKey");

        public static readonly ComponentResourceKey ContainedHighlightBoxBackgroundKey = new ComponentResourceKey(
            typeof(AdvTreeNode), "ContainedHighlightBoxBackgroundKey");

        public static readonly ComponentResourceKey FullSelectionBoxBorderStyleKey = new ComponentResourceKey(
            typeof(AdvTreeNode), "FullSelectionBoxBorderStyleKey");

        public static readonly ComponentResourceKey FullHighlightBoxBorderStyleKey = new ComponentResourceKey(
            typeof(AdvTreeNode), "FullHighlightBoxBorderStyleKey");

        public static readonly ComponentResourceKey FullSelectionBoxBorderBrushKey = new ComponentResourceKey(
            typeof(AdvTreeNode), "FullSelectionBoxBorderBrushKey");

        public static readonly ComponentResourceKey FullHighlightBoxBorderBrushKey = new ComponentResourceKey(
            typeof(AdvTreeNode), "FullHighlightBoxBorderBrushKey");

        public static readonly ComponentResourceKey FullSelectionBoxBackgroundKey = new ComponentResourceKey(
            typeof(AdvTreeNode), "FullSelectionBackgroundKey");

        public static readonly ComponentResourceKey FullHighlightBoxBackgroundKey = new ComponentResourceKey(
            typeof(AdvTreeNode), "FullHighlightBoxBackgroundKey");

        public static readonly ComponentResourceKey InactiveSelectionBoxBorderBrushKey = new ComponentResourceKey(
            typeof(AdvTreeNode), "InactiveSelectionBoxBorderBrushKey");

        public static readonly ComponentResourceKey InactiveSelectionBoxBackgroundKey = new ComponentResourceKey(
            typeof(AdvTreeNode), "InactiveSelectionBoxBackgroundKey");

        public static readonly ComponentResourceKey PlusMinusExpanderToggleButtonStyleKey = new ComponentResourceKey(
            typeof(AdvTreeNode), "PlusMinusExpanderToggleButtonStyleKey");

        public static readonly ComponentResourceKey TriangleExpanderToggleButtonStyleKey = new ComponentResourceKey(
            typeof(AdvTreeNode), "TriangleExpanderToggleButtonStyleKey");

        public static readonly ComponentResourceKey PlusMinusExpanderToggleButtonBackgroundKey =
            new ComponentResourceKey(typeof(AdvTreeNode), "PlusMinusExpanderToggleButtonBackgroundKey");

        public static readonly ComponentResourceKey DefaultGroupingStyleKey = new ComponentResourceKey(
            typeof(AdvTreeNode), "DefaultGroupingStyleKey");

        public static readonly ComponentResourceKey FocusedUnselectedBorderBrushKey = new ComponentResourceKey(
            typeof(AdvTreeNode), "FocusedUnselectedBorderBrushKey");

        #endregion

        #region Private Variables

        // Template part named Highlights, exposed as SelectionBoxContainer. SetupSelectionBox
        // moves it to cover either the indent space or only the cell columns.
        private FrameworkElement _Highlights;
        private CheckBox _CheckBoxInstance;
        private Image _ImageInstance;
        private ContentPresenter _PreHeaderPresenter;
        private EditingContentControl _Editor;
        // Set the first time SetupEditor hooks the editor's events. Later template applications or
        // IsEditable changes therefore don't subscribe the same lambdas again.
        private bool _EditorHandlersAttached;
        private ColumnsPresenter _ColumnsPresenter;
        // Columns handed to this node by EnsureEffectiveColumnDefinitions. They are reset to null
        // whenever the parent table is grouping.
        private ColumnDefinitionCollection _EffectiveColumnDefinitions;
        // Backing field for ItemContainerManager. It stays null until that property is read while
        // a parent tree exists.
        private ItemContainerManager _ItemContainerManager;
        private ItemsCollection _Items;
        // Built once per node by GetHighlightsMarginBinding and reused each time SetupSelectionBox
        // binds the highlight margin.
        private MultiBinding _HighlightsMarginBinding;
        // A single converter shared by every node. It reads all per-node data from the
        // ConverterParameter, so one instance serves any number of bindings.
        private static HighlightsMarginConverter _HighlightsMarginConverter;

        #endregion

        #region Routed Events

        #region ItemsChanged


        // Adds this type as an owner of the tabular control's routed event, so nodes and tables
        // raise and handle the same event identity.
        public static readonly RoutedEvent ItemsChangedEvent = AdvTabularControl.ItemsChangedEvent.AddOwner(
            typeof(AdvTreeNode));

        #endregion

        #region SortByColumnRequested


        public static readonly RoutedEvent SortByColumnRequestedEvent = AdvTabularControl.SortByColumnRequestedEvent.
            AddOwner(typeof(AdvTreeNode));

        #endregion

        #region Collapased

        /// <summary>
        /// Identifies the Collapsed routed event.
        /// </summary>
        public static readonly RoutedEvent CollapsedEvent = EventManager.RegisterRoutedEvent("Collapsed",
                                                                                             RoutingStrategy.Bubble,
                                                                                             typeof(RoutedEventHandler), typeof(AdvTreeNode));

        #endregion

        #region Expanded

        /// <summary>
        /// Identifies the Expanded routed event.
        /// </summary>
        public static readonly RoutedEvent ExpandedEvent = EventManager.RegisterRoutedEvent("Expanded",
                                                                                            RoutingStrategy.Bubble,
                                                                                            typeof(RoutedEventHandler), typeof(AdvTreeNode));

        #endregion

        #region Checked

        /// <summary>
        /// Identifies the Checked routed event.
        /// </summary>
        public static readonly RoutedEvent CheckedEvent = EventManager.RegisterRoutedEvent("Checked",
                                                                                           RoutingStrategy.Bubble,
                                                                                           typeof(RoutedEventHandler), typeof(AdvTreeNode));

        #endregion

        #region Unchecked

        /// <summary>
        /// Identifies the Unchecked routed event.
        /// </summary>
        public static readonly RoutedEvent UncheckedEvent = EventManager.RegisterRoutedEvent("Unchecked",
                                                                                             RoutingStrategy.Bubble,
                                                                                             typeof(RoutedEventHandler), typeof(AdvTreeNode));

        #endregion

        #region EditBeginning


        public static readonly RoutedEvent EditBeginningEvent = AdvCellControl.EditBeginningEvent.AddOwner(
            typeof(AdvTreeNode));

        #endregion

        #region EditCommitted


        public static readonly RoutedEvent EditCommittedEvent = AdvCellControl.EditCommittedEvent.AddOwner(
            typeof(AdvTreeNode));

        #endregion

        #region DeletingSelectedItems


        public static readonly RoutedEvent DeletingSelectedItemsEvent =
            AdvTabularControl.DeletingSelectedItemsEvent.AddOwner(typeof(AdvTreeNode));

        #endregion

        #endregion//End Routed Events

        #region Events Raised

        public event SortByColumnRequestedEventHandler SortByColumnRequested
        {
            add { this.AddHandler(SortByColumnRequestedEvent, value); }
            remove { this.RemoveHandler(SortByColumnRequestedEvent, value); }
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the Items collection changes. Use the ItemsChanged event
        /// to execute your code after the state or value of Items has changed.
        /// That means you will get the notification after the child collection
        /// has been modified.
        /// It will also bubble up the tree if you set a handler on the parent.
        /// </summary>
        public event ItemsChangedRoutedEventHandler ItemsChanged
        {
            add { this.AddHandler(ItemsChangedEvent, value); }
            remove { this.RemoveHandler(ItemsChangedEvent, value); }
        }

        #region Collapsed

        /// <summary>
        /// Occurs after the node has collapsed.
        /// </summary>
        public event RoutedEventHandler Collapsed
        {
            add { AddHandler(CollapsedEvent, value); }
            remove { RemoveHandler(CollapsedEvent, value); }
        }

        #endregion

        #region Expanded

        /// <summary>
        /// Occurs after the node has expanded.
        /// </summary>
        public event RoutedEventHandler Expanded
        {
            add { AddHandler(ExpandedEvent, value); }
            remove { RemoveHandler(ExpandedEvent, value); }
        }

        #endregion

        #region Checked

        /// <summary>
        /// Occurs when the CheckBox is checked.
        /// </summary>
        public event RoutedEventHandler Checked
        {
            add { AddHandler(CheckedEvent, value); }
            remove { RemoveHandler(CheckedEvent, value); }
        }

        #endregion

        #region Unchecked

        /// <summary>
        /// Occurs when the CheckBox is unchecked.
        /// </summary>
        public event RoutedEventHandler Unchecked
        {
            add { AddHandler(UncheckedEvent, value); }
            remove { RemoveHandler(UncheckedEvent, value); }
        }

        #endregion

        #region EditBeginning


        public event RoutedEventHandler EditBeginning
        {
            add { this.AddHandler(EditBeginningEvent, value); }
            remove { this.RemoveHandler(EditBeginningEvent, value); }
        }

        #endregion

        #region EditCommitted

        public event RoutedEventHandler EditCommitted
        {
            add { this.AddHandler(EditCommittedEvent, value); }
            remove { this.RemoveHandler(EditCommittedEvent, value); }
        }

        #endregion

        #region DeletingSelectedItems

        public event RoutedEventHandler DeletingSelectedItems
        {
            add { this.AddHandler(DeletingSelectedItemsEvent, value); }
            remove { this.RemoveHandler(DeletingSelectedItemsEvent, value); }
        }

        #endregion

        #region ColumnDefinitionsChanged

        
        // A plain CLR event, not routed. It is raised last in HandleColumnDefinitionsChanged,
        // after the handlers have moved to the new collection and the presenter is updated. It is
        // not raised while the node has no ParentTable.
        public event DependencyPropertyChangedEventHandler ColumnDefinitionsChanged;

        #endregion

        #endregion//End Events

        #region Internal Behaviors
        #region WPF Prism

        // Non-null only when the bound item is a group wrapper from grouping. For an ordinary data
        // item, the as-cast yields null.
        public CollectionViewGroupWrapper Group
        {
            get
            {
                return Item as CollectionViewGroupWrapper;
            }
        }

        // False while the node has no parent table. Disconnect uses this value to decide whether
        // realized children must be disconnected one by one.
        public bool IsVirtualizing
        {
            get { return ParentTable != null && ParentTable.IsVirtualizing; }
        }

        #endregion

        // Returns null until the node is connected to an AdvTree. After that, a node-specific
        // manager is created once and kept, including across disconnects, until something assigns
        // a different one through the setter.
        public virtual ItemContainerManager ItemContainerManager
        {
            get
            {
                if (_ItemContainerManager == null)
                {
                    if (ParentTree != null)
                        _ItemContainerManager = new AdvTreeNodeItemContainerManager(this);
                }
                return _ItemContainerManager;
            }
            set { _ItemContainerManager = value; }
        }

        #region IItemsHost members

        // A child item that is already an AdvTreeNode is used directly as its own row. Any other
        // item gets a newly generated node.
        protected virtual bool IsItemItsOwnContainerOverride(object item)
        {
            return (item is AdvTreeNode);
        }

        protected virtual DependencyObject GetContainerForItemOverride()
        {
            return new AdvTreeNode();
        }

        // Connects the generated container as a child of this node, under the same tree, with the
        // item it should present.
        protected virtual void PrepareContainerForItemOverride(DependencyObject container, object item)
        {
            ((AdvTreeNode)container).ConnectInternal(ParentTree, this, item);
        }

        // Passes false for isConnecting, which Disconnect forwards to the base row. The item
        // argument is not needed, since only the container is torn down.
        protected virtual void ClearContainerForItemOverride(DependencyObject container, object item)
        {
            ((AdvTreeNode)container).Disconnect(false);
        }

        // An element that serves as its own container may still be a logical child of this node,
        // because HandleItemsChanged adds XAML-declared elements as logical children. It is
        // removed from the logical tree first so the host can parent it as a row.
        bool IItemsHost.IsItemItsOwnContainer(object item)
        {
            if (!IsItemItsOwnContainerOverride(item))
                return false;

            var element = item as DependencyObject;
            if (element != null && LogicalTreeHelper.GetParent(element) == this)
                RemoveLogicalChild(element);

            return true;
        }

        // Every FrameworkElement item is taken out of this node's logical children first. An
        // AdvTreeNode item is returned as its own container. Other elements and plain data get a
        // fresh node that will present them.
        FrameworkElement IItemsHost.GetContainerForItem(object item)
        {
            if (!(item is FrameworkElement))
                return (FrameworkElement)GetContainerForItemOverride();

            RemoveLogicalChild(item);
            var node = item as AdvTreeNode;
            if (node != null)
                return node;
            else
                return (FrameworkElement)GetContainerForItemOverride();
        }

        void IItemsHost.PrepareContainer(FrameworkElement container, object item)
        {
            PrepareContainerForItemOverride(container, item);
        }

        // ClearContainerForItemOverride does nothing with its item argument and only disconnects
        // the container, so the value passed for the item has no effect.
        void IItemsHost.ClearContainer(FrameworkElement container)
        {
            ClearContainerForItemOverride(container, this.Item);
        }

        #endregion

        #region ITreedItemsControl members

        #region EffectiveColumnDefinitions

        ColumnDefinitionCollection ITreedItemsControl.EffectiveColumnDefinitions
        {
            get { return _EffectiveColumnDefinitions; }
        }

        #endregion

        #region EnsureEffectiveColumnDefinitions

        // While the parent table groups, the node drops its effective columns and reports no
        // change. If both the old and the new collection are null, nothing changes. Otherwise the
        // new collection is stored first and then handed to Items, and whatever Items reports is
        // returned.
        bool ITreedItemsControl.EnsureEffectiveColumnDefinitions(ColumnDefinitionCollection columns)
        {
            if (ParentTable.IsGrouping)
            {
                _EffectiveColumnDefinitions = null;
                return false;
            }

            //If there was nothing before and there is nothing now we have nothing to do here.
            if (columns == null && _EffectiveColumnDefinitions == null)
                return false;

            return Items.UpdateFromColumnDefinitions(_EffectiveColumnDefinitions = columns);
        }

        #endregion

        // Nodes own no scroll viewer. Column width code in this class reads the parent table's
        // ScrollViewer instead.
        public ScrollViewer ScrollViewer
        {
            get { return null; }
        }

        // Reads straight through to the parent table, so it requires the node to be connected.
        public bool IsSelectionFocusAware
        {
            get { return ParentTable.IsSelectionFocusAware; }
        }

        public bool HighlightSelectedCellColumnHeader
        {
            get { return ParentTable.HighlightSelectedCellColumnHeader; }
        }

        // Nodes never show pinned separators and never group on their own.
        // EnsureEffectiveColumnDefinitions asks the parent table whether it is grouping.
        public bool ShowPinnedColumnOrRowSeparator
        {
            get { return false; }
        }

        public bool CanGroup
        {
            get { return false; }
        }

        #endregion

        #region Private/Internal properties

        bool IItemsHost.IsLoaded
        {
            get { return IsLoaded; }
        }

        // Returns only the direct children that the container manager reports as visible. It
        // returns nothing when the template has no items host, and it never includes deeper
        // descendants.
        IEnumerable<ITableRow> ITableRow.Children
        {
            get { return GetChildNodes(false, false); }
        }

        bool ITableRow.IsExpanded
        {
            get { return IsExpanded; }
        }

        #endregion

        /// <summary>
        /// Returns a reference to the Items collection and ensures
        /// this collection exists in a lazy-load environment.
        /// </summary>
        public ItemsCollection Items
        {
            // The collection is created on first read, and creating it also subscribes
            // HandleItemsChanged. Property callbacks such as Filter and CanUserAddRow read Items,
            // so those callbacks alone are enough to start tracking changes.
            get { return _Items ?? (_Items = CreateItemsCollection()); }
        }

        // The nearest ancestor node, or the tree, whose ColumnDefinitions this node's own cells
        // use. GetEffectiveCellDefinitions sets it, and it is cleared again on disconnect or when
        // no columns apply.
        internal IColumnsOwner ColumnsOwner { get; private set; }

        /// <summary>
        /// Gets a reference to the parent Tree control.
        /// </summary>
        public AdvTree ParentTree
        {
            get { return ParentTable as AdvTree; }
        }

        // Resolved lazily from the template when this node defines columns for its children. It
        // stays null while the node is collapsed or has no template, because
        // EnsureColumnsPresenter returns early in both cases.
        public ColumnsPresenter ColumnsPresenter
        {
            get
            {
                if (_ColumnsPresenter == null && ColumnDefinitions != null)
                {
                    EnsureColumnsPresenter();
                }

                return _ColumnsPresenter;
            }
        }

        // Finds the presenter whose headers line up with this node's cells. That is the tree's
        // presenter when the columns come from the tree, otherwise the presenter of the ancestor
        // node that owns them. It is null when the node uses no columns.
        public override ColumnsPresenter CellsColumnsPresenter
        {
            get
            {
                if (ColumnsOwner == null)
                    return null;

                var tree = ColumnsOwner as AdvTree;
                if (tree == null)
                    return ((AdvTreeNode)ColumnsOwner).ColumnsPresenter;

                return tree.ColumnsPresenter;
            }
        }

        // Exposes the Highlights part that SetupSelectionBox positions.
        internal FrameworkElement SelectionBoxContainer
        {
            get { return this._Highlights; }
        }

        // Recomputes the selection box state for this node and then, recursively, for each
        // AdvTreeNode currently in the items host panel. Nodes outside the panel get their state
        // later, because Connect calls GoToState.
        internal void InvalidateSelectionBoxState()
        {
            GoToSelectionBoxState(false);
            if (!HasItems)
                return;

            var itemsHost = ItemsHost;
            if (itemsHost == null)
                return;

            foreach (var child in itemsHost.Children.OfType<AdvTreeNode>())
            {
                child.InvalidateSelectionBoxState();
            }
        }

        #region Node Navigation

        // Null for top-level nodes. Sibling lookups then fall back to the tree's container
        // manager.
        public AdvTreeNode ParentNode { get; private set; }
        // Finds this node's index in its owner's container manager and realizes the container just
        // before it. Example: a first child has index 0, so indx becomes -1 and null is returned.
        public AdvTreeNode PreviousSibling
        {
            get
            {
                var mgr = ParentNode != null
                              ? ParentNode.ItemContainerManager
                              : ParentTree.ItemContainerManager;
                var indx = mgr.IndexFromContainer(this) - 1;
                if (indx < 0)
                    return null;

                return (AdvTreeNode)mgr.ContainerFromIndexInternal(indx, true, null);
            }
        }

        // Mirror of PreviousSibling, bounded by the manager's ItemCount. Example: for the last of
        // three children, 2 + 1 = 3 is not below 3, so the result is null.
        public AdvTreeNode NextSibling
        {
            get
            {
                var mgr = ParentNode != null
                        ? ParentNode.ItemContainerManager
                        : ParentTree.ItemContainerManager;
                var indx = mgr.IndexFromContainer(this) + 1;
                if (indx >= mgr.ItemCount)
                    return null;

                return (AdvTreeNode)mgr.ContainerFromIndexInternal(indx, true, null);
            }
        }

        // Unlike PreviousSibling, this uses the tree's IndexOf and GetNodeAt indexing instead of
        // the parent's container manager. It returns null when this node sits at index 0.
        public AdvTreeNode PreviousNode
        {
            get
            {
                var indx = ParentTree.IndexOf(this);
                indx -= 1;
                if (indx < 0)
                    return null;

                return ParentTree.GetNodeAt(indx, true);
            }
        }

        // Counterpart of PreviousNode. It is bounded by the tree's LogicalExtent instead of a
        // sibling count.
        public AdvTreeNode NextNode
        {
            get
            {
                var indx = ParentTree.IndexOf(this);
                indx += 1;
                if (indx >= ParentTree.LogicalExtent)
                    return null;

                return ParentTree.GetNodeAt(indx, true);
            }
        }

        #endregion

        // Panel taken from the ItemsHost template part. GetChildNodes, InvalidateSelectionBoxState
        // and the column layout helpers return early or yield nothing while it is null.
        [Browsable(false)]
        public Panel ItemsHost { get; private set; }

        // Created and detached by SetupRootLineAdorner. Being null or non-null is what decides
        // whether child selection boxes need refreshing there.
        protected internal IRootLineAdorner RootLineAdorner { get; protected set; }

        protected internal ToggleButton Expander { get; private set; }

        // The host that generated this node: the parent node, or the tree for top-level nodes.
        internal override IItemsHost ItemOwner
        {
            get
            {
                return (IItemsHost)ParentNode ?? ParentTree;
            }
        }
        #endregion

        #region ItemContainerGenerator Support

        // Reads the field instead of the property, so asking for the count never creates a
        // container manager.
        internal int NumberRealizedChildNodes
        {
            get
            {
                return _ItemContainerManager == null ? 0 : _ItemContainerManager.NumContainersInPanel;
            }
        }

        // Recomputed on every Connect and TemporaryConnect from whether the item is a group
        // wrapper. GetStyle uses it to decide whether the grouping style applies.
        public bool IsGroupItem { get; set; }

        #endregion

        #region Dependency Properties

        #region AlternationCount Property


        // Usually left unset on nodes. GetEffectiveAlternationCount walks upward to the first node
        // that sets it, and falls back to the tree.
        public static readonly DependencyProperty AlternationCountProperty =
            AdvTabularControl.AlternationCountProperty.AddOwner(typeof(AdvTreeNode));

        public int AlternationCount
        {
            get { return (int)GetValue(AlternationCountProperty); }
            set { SetValue(AlternationCountProperty, value); }
        }

        #endregion

        #region BeginEditTriggerMode Property


        public static readonly DependencyProperty BeginEditTriggerModeProperty =
            AdvCellControl.BeginEditTriggerModeProperty.AddOwner(typeof(AdvTreeNode));

        public BeginEditTriggerMode BeginEditTriggerMode
        {
            get { return (BeginEditTriggerMode)GetValue(BeginEditTriggerModeProperty); }
            set { SetValue(BeginEditTriggerModeProperty, value); }
        }

        #endregion

        #region CanHaveItems Property


        // The setter uses SetCurrentValue, as most setters in this class do, so assigning through
        // the property leaves an existing binding or style value on it in place.
        public static readonly DependencyProperty CanHaveItemsProperty =
            DependencyProperty.Register("CanHaveItems", typeof(bool), typeof(AdvTreeNode),
                new UIPropertyMetadata(true));

        public bool CanHaveItems
        {
            get { return (bool)GetValue(CanHaveItemsProperty); }
            set { SetCurrentValue(CanHaveItemsProperty, value); }
        }

        #endregion

        #region CanUserAddRow Property


        // Turning this on puts a new-item placeholder at the end of Items, and turning it off
        // removes it. Reading Items here creates the collection if it does not exist yet.
        public static readonly DependencyProperty CanUserAddRowProperty =
            AdvTabularControl.CanUserAddRowProperty.AddOwner(typeof(AdvTreeNode), new UIPropertyMetadata(false, (s, e) =>
                                                                                                                {
                                                                                                                    var table = (AdvTreeNode)s;
                                                                                                                    if ((bool)e.NewValue)
                                                                                                                        table.Items.NewItemPlaceholderPosition = NewItemPlaceholderPosition.AtEnd;
                                                                                                                    else
                                                                                                                        table.Items.NewItemPlaceholderPosition = NewItemPlaceholderPosition.None;
                                                                                                                }));

        public bool CanUserAddRow
        {
            get { return (bool)GetValue(CanUserAddRowProperty); }
            set { SetCurrentValue(CanUserAddRowProperty, value); }
        }

        #endregion

        #region CanUserDeleteItem Property


        // The Delete key is bound to the delete-selected command while deletion is allowed.
        // Removal looks up the existing binding by its command and key.
        public static readonly DependencyProperty CanUserDeleteItemProperty =
            AdvTabularControl.CanUserDeleteItemProperty.AddOwner(typeof(AdvTreeNode),
                new UIPropertyMetadata(false, (s, e) =>
                                              {
                                                  var tbl = (AdvTreeNode)s;
                                                  // WPF runs this callback only when the effective
                                                  // value actually changes. Setting true twice in a
                                                  // row therefore adds the Delete binding only once.
                                                  if ((bool)e.NewValue)
                                                  {
                                                      tbl.InputBindings.Add(new InputBinding(AdvTabularControl.DeleteSelectedCommand, new KeyGesture(Key.Delete)));
                                                  }
                                                  else
                                                  {
                                                      var existing = tbl.InputBindings.OfType<InputBinding>().FirstOrDefault(b =>
                                                          b.Command == AdvTabularControl.DeleteSelectedCommand && b.Gesture is KeyGesture g && g.Key == Key.Delete);
                                                      if (existing != null)
                                                          tbl.InputBindings.Remove(existing);
                                                  }
                                              }));

        public bool CanUserDeleteItem
        {
            get { return (bool)GetValue(CanUserDeleteItemProperty); }
            set { SetCurrentValue(CanUserDeleteItemProperty, value); }
        }

        #endregion

        #region CanUserCollapse Property

        /// <summary>
        /// Indicates whether this node be collapsed by the user.
        /// </summary>
        public static readonly DependencyProperty CanUserCollapseProperty =
            DependencyProperty.Register("CanUserCollapse", typeof(bool), typeof(AdvTreeNode), new UIPropertyMetadata(true));
        /// <summary>
        /// Gets or sets whether this node can be collapsed by the user.
        /// </summary>
        public bool CanUserCollapse
        {
            get { return (bool)GetValue(CanUserCollapseProperty); }
            set { SetValue(CanUserCollapseProperty, value); }
        }

        #endregion

        #region CellSelect Property


        // Inherited from the owner in EnsureInheritedProperties. When it is true on a node with
        // cells, Left and Right move between cells instead of expanding and collapsing, and a
        // double click on a selectable node does not toggle it.
        public static readonly DependencyProperty CellSelectProperty =
            AdvTree.CellSelectProperty.AddOwner(typeof(AdvTreeNode));

        public bool CellSelect
        {
            get { return (bool)GetValue(CellSelectProperty); }
            set { SetValue(CellSelectProperty, value); }
        }

        #endregion

        #region CheckBoxType Property

        /// <summary>
        /// Identifies the CheckBoxType dependency property.
        /// </summary>
        public static readonly DependencyProperty CheckBoxProperty =
            DependencyProperty.Register("CheckBox", typeof(AdvTreeNodeCheckBoxType), typeof(AdvTreeNode),
                                        new UIPropertyMetadata(AdvTreeNodeCheckBoxType.None,
                                            (s, e) => ((AdvTreeNode)s).SetupCheckBox((AdvTreeNodeCheckBoxType)e.NewValue)));
        /// <summary>
        /// Gets or sets whether this node has a default CheckBox presenter.
        /// </summary>
        public AdvTreeNodeCheckBoxType CheckBox
        {
            get { return (AdvTreeNodeCheckBoxType)GetValue(CheckBoxProperty); }
            set { SetValue(CheckBoxProperty, value); }
        }

        #endregion

        #region ColumnDefinitions Property


        // The callback re-reads the property and passes the old value together with that current
        // value to HandleColumnDefinitionsChanged.
        public static readonly DependencyProperty ColumnDefinitionsProperty =
            DependencyProperty.Register("ColumnDefinitions", typeof(ColumnDefinitionCollection), typeof(AdvTreeNode),
                new PropertyMetadata((s, e) =>
                                         {
                                             var newValue = s.GetValue(ColumnDefinitionsProperty);
                                             ((AdvTreeNode)s).HandleColumnDefinitionsChanged((ColumnDefinitionCollection)e.OldValue,
                                                 (ColumnDefinitionCollection)newValue);
                                         }));

        public ColumnDefinitionCollection ColumnDefinitions
        {
            get { return (ColumnDefinitionCollection)GetValue(ColumnDefinitionsProperty); }
            set { SetValue(ColumnDefinitionsProperty, value); }
        }

        #endregion

        #region EditorSettings Property


        // The callback does not run for the default value, so EditorStyle stays null until
        // EditorSettings is changed. After that, each change recomputes EditorStyle, unless a
        // style or binding still supplies EditorStyle once the local value is cleared.
        public static readonly DependencyProperty EditorSettingsProperty =
            DependencyProperty.Register("EditorSettings", typeof(EditorSettings), typeof(AdvTreeNode),
                                        new UIPropertyMetadata(DevComponents.WPF.Controls.EditorSettings.Default,
                                            (s, e) =>
                                            ((AdvTreeNode)s).HandleEditorSettingsChanged((EditorSettings)e.NewValue)));

        public EditorSettings EditorSettings
        {
            get { return (EditorSettings)GetValue(EditorSettingsProperty); }
            set { SetCurrentValue(EditorSettingsProperty, value); }
        }

        #endregion

        #region EditorStyle Property


        public static readonly DependencyProperty EditorStyleProperty =
            DependencyProperty.Register("EditorStyle", typeof(Style), typeof(AdvTreeNode),
                                        new UIPropertyMetadata(null));

        public Style EditorStyle
        {
            get { return (Style)GetValue(EditorStyleProperty); }
            set { SetCurrentValue(EditorStyleProperty, value); }
        }

        #endregion

        #region EditTemplate Property


        public static readonly DependencyProperty EditTemplateProperty =
            AdvCellControl.EditTemplateProperty.AddOwner(typeof(AdvTreeNode));

        public ControlTemplate EditTemplate
        {
            get { return (ControlTemplate)GetValue(EditTemplateProperty); }
            set { SetValue(EditTemplateProperty, value); }
        }

        #endregion

        #region ExpanderButtonStyle Property

        public static readonly DependencyProperty ExpanderButtonStyleProperty =
            DependencyProperty.Register("ExpanderButtonStyle", typeof(Style), typeof(AdvTreeNode),
                                        new UIPropertyMetadata(null));
        /// <summary>
        /// Gets or sets the ToggleButton style used to display the expander button. When set the ExpanderButtonType
        /// property is ignored and style values will determine the visuals.
        /// </summary>
        public Style ExpanderButtonStyle
        {
            get { return (Style)GetValue(ExpanderButtonStyleProperty); }
            set { SetValue(ExpanderButtonStyleProperty, value); }
        }

        #endregion

        #region ExpanderButtonType

        // The default is Triangle. No code in this class reads this value, so it has an effect
        // only through the template or a style.
        public static readonly DependencyProperty ExpanderButtonTypeProperty =
            DependencyProperty.Register("ExpanderButtonType", typeof(AdvTreeNodeExpanderButtonType), typeof(AdvTreeNode),
                new UIPropertyMetadata(AdvTreeNodeExpanderButtonType.Triangle));

        public AdvTreeNodeExpanderButtonType ExpanderButtonType
        {
            get { return (AdvTreeNodeExpanderButtonType)GetValue(ExpanderButtonTypeProperty); }
            set { SetValue(ExpanderButtonTypeProperty, value); }
        }

        #endregion

        #region Filter


        // Forwards each new predicate, null included, straight into Items.Filter. This creates
        // Items if it does not exist yet.
        public static readonly DependencyProperty FilterProperty =
            AdvTabularControl.FilterProperty.AddOwner(typeof(AdvTreeNode), new UIPropertyMetadata(null,
                (s, e) => ((AdvTreeNode)s).Items.Filter = (Predicate<object>)e.NewValue));

        public Predicate<object> Filter
        {
            get { return (Predicate<object>)GetValue(FilterProperty); }
            set { SetCurrentValue(FilterProperty, value); }
        }

        #endregion

        #region HasItems Property

        /// <summary>
        /// Identifies the HasItems attached property.
        /// </summary>
        private static readonly DependencyPropertyKey _HasItemsPropertyKey =
            DependencyProperty.RegisterReadOnly("HasItems", typeof (bool), typeof (AdvTreeNode), new FrameworkPropertyMetadata((s, e) =>
                                                                                                                               ((AdvTreeNode) s).GoToHasItemsState()));

        /// <summary>
        /// Identifies the HasItems dependency property.
        /// </summary>
        public static readonly DependencyProperty HasItemsProperty = _HasItemsPropertyKey.DependencyProperty;
        /// <summary>
        /// Gets whether this node has child nodes.
        /// </summary>
        public bool HasItems
        {
            get { return (bool)GetValue(HasItemsProperty); }
            private set { SetValue(_HasItemsPropertyKey, value); }
        }

        #endregion

        #region Header Property


        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(object), typeof(AdvTreeNode),
                                        new UIPropertyMetadata(null));

        /// <summary>
        /// Get or sets the header content, not including the Pre-Header content.
        /// </summary>
        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetCurrentValue(HeaderProperty, value); }
        }

        #endregion

        #region HeaderTemplate Property


        public static readonly DependencyProperty HeaderTemplateProperty =
            DependencyProperty.Register("HeaderTemplate", typeof(DataTemplate), typeof(AdvTreeNode),
                                        new UIPropertyMetadata(null));

        public DataTemplate HeaderTemplate
        {
            get { return (DataTemplate)GetValue(HeaderTemplateProperty); }
            set { SetCurrentValue(HeaderTemplateProperty, value); }
        }

        #endregion

        #region HeaderStringFormat Property


        public static readonly DependencyProperty HeaderStringFormatProperty =
            DependencyProperty.Register("HeaderStringFormat", typeof(string), typeof(AdvTreeNode),
                                        new UIPropertyMetadata(null));

        public string HeaderStringFormat
        {
            get { return (string)GetValue(HeaderStringFormatProperty); }
            set { SetCurrentValue(HeaderStringFormatProperty, value); }
        }

        #endregion

        #region HierarchyLevel Property

        /// <summary>
        /// Identifies the HierarchyLevel dependency property.
        /// </summary>
        private static readonly DependencyPropertyKey _HierarchyLevelPropertyKey =
            DependencyProperty.RegisterReadOnly("HierarchyLevel", typeof(int), typeof(AdvTreeNode),
                new PropertyMetadata(0));

        /// <summary>
        /// Identifies the HierarchyLevel dependency property.
        /// </summary>
        public static readonly DependencyProperty HierarchyLevelProperty = _HierarchyLevelPropertyKey.DependencyProperty;
        /// <summary>
        /// Gets the depth, in the parent-child relationship, the node is away from the first node.
        /// </summary>
        public int HierarchyLevel
        {
            get { return (int)GetValue(HierarchyLevelProperty); }
            internal set { SetValue(_HierarchyLevelPropertyKey, value); }
        }

        #endregion

        #region ImageSource Property

        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(AdvTreeNode),
                new UIPropertyMetadata(null, (s, e) => ((AdvTreeNode)s).SetupImage((ImageSource)e.NewValue)));
        /// <summary>
        /// Gets or sets the image that will appear to the left of the CheckBox (or contents if it is not defined)
        /// and the expander button provided the node has a parent and it is not grouped at the top level.
        /// </summary>
        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        #endregion

        #region Indent Property

        // When it is left unset, Connect fills it from the expander's measured width through
        // SetAutoIndent. Child nodes add it to their TreeIndent.
        public static readonly DependencyProperty IndentProperty =
            DependencyProperty.Register("Indent", typeof(double), typeof(AdvTreeNode),
                new UIPropertyMetadata(0d));
        /// <summary>
        /// Gets or sets the width, in device independent pixels, of the indent space to the left of the content presenter. The collapse/expand button will
        /// appear to the left of the node.
        /// </summary>
        public double Indent
        {
            get { return (double)GetValue(IndentProperty); }
            set { SetValue(IndentProperty, value); }
        }

        #endregion

        #region InheritsColumns Property

        // The default is IfColumnDataPresent. In that mode a node uses ancestor columns only when
        // its item has data for at least one of them (see VerifyHasCellData), or when it is the
        // new-item placeholder.
        public static readonly DependencyProperty InheritsColumnsProperty =
            DependencyProperty.Register("InheritsColumns", typeof(AdvTreeNodeInheritsColumnsMode), typeof(AdvTreeNode),
                new PropertyMetadata(AdvTreeNodeInheritsColumnsMode.IfColumnDataPresent));

        public AdvTreeNodeInheritsColumnsMode InheritsColumns
        {
            get { return (AdvTreeNodeInheritsColumnsMode)GetValue(InheritsColumnsProperty); }
            set { SetValue(InheritsColumnsProperty, value); }
        }

        #endregion

        #region IsChecked Property

        /// <summary>
        /// Identifies the IsChecked dependency property.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register("IsChecked", typeof(bool?), typeof(AdvTreeNode),
                                        new UIPropertyMetadata(false,
                                                               (s, e) => ((AdvTreeNode)s).HandleIsCheckedChanged((bool?)e.NewValue)));
        /// <summary>
        /// Gets or sets the checked state of the CheckBox.
        /// </summary>
        public bool? IsChecked
        {
            get { return (bool?)GetValue(IsCheckedProperty); }
            set { SetCurrentValue(IsCheckedProperty, value); }
        }

        #endregion

        #region IsEditable Property


        // Each change re-runs SetupEditor, which hooks the editor part the first time the node
        // becomes editable and has no cells.
        public static readonly DependencyProperty IsEditableProperty =
            AdvCellControl.IsEditableProperty.AddOwner(typeof(AdvTreeNode), new UIPropertyMetadata(false,
                (s, e) => ((AdvTreeNode)s).SetupEditor()));

        public bool IsEditable
        {
            get { return (bool)GetValue(IsEditableProperty); }
            set { SetValue(IsEditableProperty, value); }
        }

        #endregion

        #region IsExpanded Property

        /// <summary>
        /// Identifies the IsExpanded attached property.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty =
            DependencyProperty.Register("IsExpanded", typeof(bool), typeof(AdvTreeNode), new UIPropertyMetadata(false, (s, e) =>
                                                                                                                  ((AdvTreeNode)s).HandleIsExpandedChanged((bool)e.NewValue)));
        /// <summary>
        /// Gets/sets whether this node is expanded.
        /// </summary>
        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetCurrentValue(IsExpandedProperty, value); }
        }

        #endregion

        #region ItemsSource Property


        // Can be bound by ApplyHierarchicalDataTemplate. The collection is attached only while
        // connected, but HasItems is updated either way.
        public static readonly DependencyProperty ItemsSourceProperty =
            AdvTabularControl.ItemsSourceProperty.AddOwner(typeof(AdvTreeNode), new UIPropertyMetadata(null,
                (s, e) => ((AdvTreeNode)s).HandleItemsSourceChanged((IEnumerable)e.NewValue)));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetCurrentValue(ItemsSourceProperty, value); }
        }

        #endregion

        #region ItemContainerStyle Property


        public static readonly DependencyProperty ItemContainerStyleProperty =
            AdvTabularControl.ItemContainerStyleProperty.AddOwner(typeof(AdvTreeNode));

        public Style ItemContainerStyle
        {
            get { return (Style)GetValue(ItemContainerStyleProperty); }
            set { SetCurrentValue(ItemContainerStyleProperty, value); }
        }
        #endregion

        #region ItemContainerStyleSelector Property


        public static readonly DependencyProperty ItemContainerStyleSelectorProperty =
            AdvTabularControl.ItemContainerStyleSelectorProperty.AddOwner(typeof(AdvTreeNode));

        public StyleSelector ItemContainerStyleSelector
        {
            get { return (StyleSelector)GetValue(ItemContainerStyleSelectorProperty); }
            set { SetCurrentValue(ItemContainerStyleSelectorProperty, value); }
        }

        #endregion

        #region ItemTemplate Property


        public static readonly DependencyProperty ItemTemplateProperty =
            AdvTree.ItemTemplateProperty.AddOwner(typeof(AdvTreeNode));

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetCurrentValue(ItemTemplateProperty, value); }
        }

        #endregion

        #region ItemTemplateSelector Property


        public static readonly DependencyProperty ItemTemplateSelectorProperty =
            AdvTree.ItemTemplateSelectorProperty.AddOwner(typeof(AdvTreeNode));

        public DataTemplateSelector ItemTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(ItemTemplateSelectorProperty); }
            set { SetCurrentValue(ItemTemplateSelectorProperty, value); }
        }

        #endregion

        #region PreHeader Property

        /// <summary>
        /// Identifies the PreHeader property
        /// </summary>
        public static readonly DependencyProperty PreHeaderProperty =
            DependencyProperty.Register("PreHeader", typeof(object), typeof(AdvTreeNode),
                                        new FrameworkPropertyMetadata(null,
                                            (s, e) => ((AdvTreeNode)s).SetupPreHeader()));
        /// <summary>
        /// Gets or sets the pre-header content. This content will be positioned to the left of the CheckBox and Image.
        /// </summary>
        public object PreHeader
        {
            get { return GetValue(PreHeaderProperty); }
            set { SetValue(PreHeaderProperty, value); }
        }

        #endregion

        #region PreHeaderTemplate Property

        /// <summary>
        /// Identifies the PreHeaderTemplate property
        /// </summary>
        public static readonly DependencyProperty PreHeaderTemplateProperty =
            DependencyProperty.Register("PreHeaderTemplate", typeof(DataTemplate), typeof(AdvTreeNode),
                new FrameworkPropertyMetadata(null, (s, e) => ((AdvTreeNode)s).SetupPreHeader()));
        /// <summary>
        /// Gets or sets a template that will be used to display the pre-header content.
        /// </summary>
        public DataTemplate PreHeaderTemplate
        {
            get { return (DataTemplate)GetValue(PreHeaderTemplateProperty); }
            set { SetValue(PreHeaderTemplateProperty, value); }
        }

        #endregion

        #region SelectionBoxType


        // The default for nodes is Contained. GoToSelectionBoxState and SetupSelectionBox read the
        // tree's SelectionBoxType, while HighlightsMarginConverter reads this node's own value.
        public static readonly DependencyProperty SelectionBoxTypeProperty =
            AdvTree.SelectionBoxTypeProperty.AddOwner(typeof(AdvTreeNode),
                new FrameworkPropertyMetadata(AdvTreeSelectionBoxType.Contained,
                    (s, e) => ((AdvTreeNode)s).GoToSelectionBoxState(false)));

        public AdvTreeSelectionBoxType SelectionBoxType
        {
            get { return (AdvTreeSelectionBoxType)GetValue(SelectionBoxTypeProperty); }
            set { SetCurrentValue(SelectionBoxTypeProperty, value); }
        }

        #endregion

        #region ShowRootLines Property


        // Each change rebuilds, refreshes or drops the root line adorner, depending on whether all
        // of its conditions now hold.
        public static readonly DependencyProperty ShowRootLinesProperty =
            AdvTree.ShowRootLinesProperty.AddOwner(typeof(AdvTreeNode),
                new FrameworkPropertyMetadata(
                    (s, e) => ((AdvTreeNode)s).SetupRootLineAdorner()));

        public bool ShowRootLines
        {
            get { return (bool)GetValue(ShowRootLinesProperty); }
            set { SetValue(ShowRootLinesProperty, value); }
        }

        #endregion

        #region TreeIndent Property

        /// <summary>
        /// Identifies the TreeIndent dependency property.
        /// </summary>
        private static readonly DependencyPropertyKey _TreeIndentPropertyKey =
            DependencyProperty.RegisterReadOnly("TreeIndent", typeof(double), typeof(AdvTreeNode),
                new PropertyMetadata(0.0));
        /// <summary>
        /// Identifies the TreeIndent dependency property.
        /// </summary>
        public static readonly DependencyProperty TreeIndentProperty = _TreeIndentPropertyKey.DependencyProperty;
        /// <summary>
        /// Gets the absolute indent in device-independent pixels from the left side of the items container.
        /// </summary>
        public double TreeIndent
        {
            get { return (double)GetValue(TreeIndentProperty); }
            private set { SetValue(_TreeIndentPropertyKey, value); }
        }

        #endregion

        #endregion//End Dependency Properties

        #region Non-Inherited Public Behaviors

        // Tears down a permanent or a temporary connection. It unhooks group events, disconnects
        // realized children when not virtualizing, drops a source-backed collection and its
        // containers, re-evaluates the root line adorner, and clears the columns owner. A node
        // whose item is itself returns before the final block, so it keeps IsChecked, IsExpanded,
        // Template, ItemsSource and Header for a later reconnect.
        protected internal override void Disconnect(bool isConnecting)
        {
            var disconnectingTemporary = IsConnectedTemporarily;

            // A node that is neither connected nor temporarily connected returns at once, so a
            // second Disconnect call changes nothing.
            if (!disconnectingTemporary && !IsConnected)
                return;

            var group = Item as CollectionViewGroupWrapper;
            if (group != null)
                group.GroupedColumnChanged -= Group_GroupedColumnChanged;

            // Captured before base.Disconnect runs, so the decision uses the item the node had
            // while it was connected.
            var isRoot = Item == this;
            base.Disconnect(isConnecting);
            if (disconnectingTemporary)
            {
                if (ParentNode != null)
                {
                    ParentNode.RemoveLogicalChild(this);
                }
                //This ensures Node is completely isolated and can die.
                this.ClearValue(ItemContainerStyleProperty);
                this.ClearValue(ItemContainerStyleSelectorProperty);
                this.ClearValue(ItemTemplateProperty);
                this.ClearValue(ItemTemplateSelectorProperty);
            }

            // Virtualizing trees leave child rows to the container manager. Otherwise each
            // realized child is disconnected, and each child repeats this for its own children.
            if (_Items != null)
            {
                if (!IsVirtualizing && _Items.Count > 0)
                {
                    foreach (var childNode in GetChildNodes(false, false))
                    {
                        childNode.Disconnect(false);
                    }
                }

                // An internal collection, which holds elements declared directly on the node, is
                // kept. A source-backed collection is detached and its containers are cleared.
                if (!_Items.UsingInternalCollection)
                {
                    _Items.ClearSourceCollection();
                    if (_ItemContainerManager != null)
                        _ItemContainerManager.Clear(true, true);
                }
            }

            // Re-evaluated after the base disconnect, so an adorner whose connection and loading
            // conditions no longer all hold is detached here.
            SetupRootLineAdorner();
            ColumnsOwner = null;
            if (isRoot)
                return;

            //Do this stuff to get rid of the reference to the root so node will be removed from memory.
            this.ClearValue(IsCheckedProperty);
            this.ClearValue(IsExpandedProperty);
            this.ClearValue(_HasItemsPropertyKey);
            this.ClearValue(TemplateProperty);
            this.ClearValue(ItemsSourceProperty);
            this.ClearValue(HeaderProperty);
        }

        // Sets IsConnected only after Connect returns. Code inside Connect therefore passes an
        // explicit connecting flag, as GoToState(true) does for GoToSelectionBoxState, which would
        // otherwise return early.
        internal void ConnectInternal(AdvTree parentTable, AdvTreeNode parentNode, object item)
        {
            IsConnecting = true;
            Connect(parentTable, parentNode, item);
            IsConnecting = false;
            IsConnected = true;
            OnConnected(); //Let's us know the template is complete via event too.
        }

        // Used for nodes that live outside the tree. It sets IsConnectedTemporarily instead of
        // IsConnected, so handlers that need IsConnected, such as HandleIsCheckedChanged and the
        // Expanded/Collapsed raising, stay inactive.
        internal void ConnectInternalTemporary(AdvTabularControl parentTable, AdvTreeNode parentNode, object item)
        {
            TemporaryConnect(parentTable, parentNode, item);
            IsConnectedTemporarily = true;
            OnConnected(); //Let's us know the template is complete via event too.
        }

        // Base-class entry point that connects the node as top-level, with no parent node. The
        // table must be an AdvTree, or the cast throws.
        protected internal override void Connect(AdvTabularControl parentTable, object item)
        {
            Connect((AdvTree)parentTable, null, item);
        }

        // The order of steps matters. ParentNode and HierarchyLevel are set before base.Connect.
        // The template is chosen before EnsureItems, because a HierarchicalDataTemplate may bind
        // ItemsSource. Indent is resolved before TreeIndent, and TreeIndent before the columns
        // presenter and visual states, which both subtract it when computing widths and margins.
        protected internal virtual void Connect(AdvTree parentTree, AdvTreeNode parentNode, object item)
        {
            IsGroupItem = item is CollectionViewGroupWrapper;
            var wasDisconnected = ParentTable == null;

            // When an already connected node moves to a different parent, it drops the values it
            // inherited from the old one, so the new owner's values can be applied.
            if (parentNode != ParentNode && !wasDisconnected)
                ClearInheritedProperties();

            ParentNode = parentNode;
            // Example: a top-level node is level 1, its child level 2, and a grandchild level 3.
            HierarchyLevel = parentNode == null ? 1 : parentNode.HierarchyLevel + 1;
            base.Connect(parentTree, item);

            // The node's own columns are parented and hooked only on the first connection after
            // being disconnected. Unsubscribing before subscribing keeps a single handler even if
            // an earlier one was left attached.
            if (wasDisconnected && ColumnDefinitions != null)
            {
                EnsureColumnDefinitionsParented(ColumnDefinitions);
                ColumnDefinitions.RenderDataInvalidated -= ColumnDefinitions_RenderDataInvalidated;
                ColumnDefinitions.RenderDataInvalidated += ColumnDefinitions_RenderDataInvalidated;
                var sv = ParentTable.ScrollViewer;
                if (sv != null)
                {
                    sv.ScrollChanged -= ParentTable_ScrollChanged;
                    sv.ScrollChanged += ParentTable_ScrollChanged;
                }
            }

            // A node with cells shows its data through the cells, so the header editor is hidden.
            // Without cells, the Editor part is looked up if needed and shown.
            if (!HasCells)
            {
                if (_Editor == null)
                    _Editor = GetTemplateChild("Editor") as EditingContentControl;

                if (_Editor != null)
                    _Editor.Visibility = Visibility.Visible;
            }
            else
            {
                if (_Editor != null)
                    _Editor.Visibility = Visibility.Collapsed;
            }

            EnsureTemplate(item, false);
            EnsureItems(item, wasDisconnected);

            //If root node, header will be empty. This will allow the root node to display the header
            if (item != this && !HasCells && HeaderProperty.IsUnsetValue(this))
                Header = item;

            // On a reconnect, Indent is cleared, whether it was automatic or local. SetAutoIndent
            // then recomputes it, unless a style or binding supplies a value.
            if (!wasDisconnected)
                this.ClearValue(IndentProperty);

            if (IndentProperty.IsUnsetValue(this))
                SetAutoIndent();

            // Top-level nodes start at the tree's left padding. A child adds its parent's
            // TreeIndent and Indent, but a child whose columns come from that parent restarts at
            // 0. Example: padding 2 and indent 16 give 2 for level 1, 18 for level 2 and 34 for
            // level 3.
            TreeIndent = parentNode == null
                             ? parentTree.Padding.Left
                             : ColumnsOwner == parentNode ? 0 : parentNode.TreeIndent + parentNode.Indent;

            EnsureColumnsPresenter();
            SetupRootLineAdorner();
            GoToState(true);

            // Removed again in Disconnect. While connected, a group whose grouped column changes
            // resets expansion and re-applies the descriptor through Group_GroupedColumnChanged.
            if (item is CollectionViewGroupWrapper group)
            {
                group.GroupedColumnChanged += Group_GroupedColumnChanged;
            }
        }

        // This will connect a node for use when outside of the tree, such as when editing an item.
        // It must be disconnected when finished calling "Disconnect(bool)" method.
        internal void TemporaryConnect(AdvTabularControl parentTree, AdvTreeNode parentNode, object item, bool addToLogicalTree = true)
        {
            // A node that is already temporarily connected first undoes that connection, so the
            // values from its previous item don't carry over.
            if (IsConnectedTemporarily)
                TemporaryDisconnect();
            IsGroupItem = item is CollectionViewGroupWrapper;

            HierarchyLevel = parentNode == null ? 1 : parentNode.HierarchyLevel + 1;
            ParentNode = parentNode;
            var wasDisconnected = ParentTable == null;
            // A child node joins its parent's logical tree when asked. A top-level node instead
            // passes that request to the base TemporaryConnect.
            if (parentNode != null)
            {
                if (addToLogicalTree)
                    parentNode.AddLogicalChild(this);
            }

            base.TemporaryConnect(parentTree, item, parentNode == null && addToLogicalTree);
            // The owner is the parent node if there is one, otherwise the table. The item style
            // and template values copied below are all read from it.
            IItemsControl owner = (IItemsControl)parentNode ?? (IItemsControl)parentTree;

            // For temporarily connected nodes we want to inherit these values only
            if (ItemContainerStyleProperty.IsUnsetValue(this))
                ItemContainerStyle = owner.ItemContainerStyle;
            EnsureInheritedProperty(ItemContainerStyleSelectorProperty, owner, "ItemContainerStyleSelector");
            EnsureInheritedProperty(ItemTemplateSelectorProperty, owner, "ItemTemplateSelector");
            EnsureInheritedProperty(ItemTemplateProperty, owner, "ItemTemplate");
            //Most of this stuff doesn't need to be inherited since the item will not be displayed in the tree.

            // The bare-minimum definitions
            CellDefinitions = GetEffectiveCellDefinitions();
            // Minimal pass: it picks the item template and any hierarchical settings needed to
            // find child items, but leaves HeaderTemplate untouched.
            EnsureTemplate(item, true);
            EnsureItems(item, wasDisconnected);
        }

        // Clears the values that TemporaryConnect and EnsureTemplate set, so a reused node starts
        // fresh for its next temporary item.
        internal override void TemporaryDisconnect()
        {
            base.TemporaryDisconnect();
            if (ParentNode != null)
            {
                ParentNode.RemoveLogicalChild(this);
            }
            this.ClearValue(ItemContainerStyleProperty);
            this.ClearValue(ItemContainerStyleSelectorProperty);
            this.ClearValue(ItemTemplateProperty);
            this.ClearValue(ItemTemplateSelectorProperty);
            this.ClearValue(IsExpandedProperty);
            this.ClearValue(_HasItemsPropertyKey);
            this.ClearValue(TemplateProperty);
            this.ClearValue(ItemsSourceProperty);
        }

        /// <summary>
        /// Interprets the ItemsSource, or if it is not set, the bound item to set up the child nodes.
        /// </summary>
        private void EnsureItems(object item, bool firstTime)
        {
            // Priority: an explicit ItemsSource wins, then an item that provides its own
            // enumeration. Only when neither applies is an existing list cleared, and only on a
            // reconnect, so elements declared in XAML survive the first connection.
            var itemsSourceProvider = item as IEnumerableProvider;
            var itemsSource = ItemsSource;
            if (itemsSource != null)
            {
                Items.SetSourceCollection(itemsSource);
            }
            else if (itemsSourceProvider != null)
            {
                Items.SetEnumerationProvider(itemsSourceProvider);
            }
            else if (HasItems && !firstTime)
            {
                Items.Clear();
            }

            // HasItems stays false when Items was never created. A node left without children is
            // forced collapsed so it does not stay in an empty expanded state.
            HasItems = _Items != null && _Items.HasItems;
            if (IsExpanded && !HasItems)
                IsExpanded = false;
        }

        /// <summary>
        /// Has two two functions based upon whether "minimal" parameter is set or no. If not set, we hook up all the
        /// template-related stuff. If set, we only look for the item template and hierarchical node settings
        /// needed to find a child item source if there is one.
        /// </summary>
        private void EnsureTemplate(object item, bool minimal)
        {
            // Template precedence: the owner's selector, then the owner's ItemTemplate, then an
            // implicit DataTemplate resource for the item's type.
            var owner = (IItemsControl)ParentNode ?? ParentTree;

            DataTemplate template;
            var templatesSelector = owner.ItemTemplateSelector;
            if (templatesSelector != null)
            {
                template = templatesSelector.SelectTemplate(item, this) ?? owner.ItemTemplate;
            }
            else
            {
                template = owner.ItemTemplate;
            }

            if (template == null)
            {
                // An implied template is used for this node's header when EnsureTemplate is not
                // minimal, but it is not stored as ItemTemplate. Its children therefore don't
                // inherit it as their explicit template.
                template = ImpliedDataTemplateHelper.GetImpliedTemplate(item, ParentTree);
                if (template != null)
                {
                    this.ClearValue(ItemTemplateProperty);
                }
            }
            else if (ReferenceEquals(template, ItemTemplate) == false)
            {
                // Clearing first means only a local value is replaced. If a style or binding still
                // supplies ItemTemplate after clearing, that value is kept.
                this.ClearValue(ItemTemplateProperty);
                if (ItemTemplateProperty.IsUnsetValue(this))
                    ItemTemplate = template;
            }

            // A hierarchical template also carries the child ItemsSource binding and the child
            // templates. They are applied here, before EnsureItems reads ItemsSource.
            var hier = template as HierarchicalDataTemplate;
            if (hier != null)
            {
                ApplyHierarchicalDataTemplate(hier);
            }

            if (!minimal)
            {
                if (HeaderTemplate != template)
                {
                    this.ClearValue(HeaderTemplateProperty);
                    if (HeaderTemplateProperty.IsUnsetValue(this))
                        HeaderTemplate = template;
                }
            }
        }

        // Style precedence mirrors template precedence: the selector first, then the owner's
        // ItemContainerStyle. Group rows without a selector skip the owner's container style. Any
        // group row still without a style uses the theme's default grouping style, which the
        // grouped column's descriptor may then adjust.
        internal override Style GetStyle(object item)
        {
            var owner = (IItemsControl)ParentNode ?? ParentTree;

            Style style;
            var stylesSelector = owner.ItemContainerStyleSelector;
            if (stylesSelector != null)
            {
                style = stylesSelector.SelectStyle(item, this) ?? owner.ItemContainerStyle;
            }
            else
            {
                style = IsGroupItem ? null : owner.ItemContainerStyle;
            }

            if (!IsGroupItem)
                return style;

            if (style == null)
            {
                // FindResource throws when no resource with that key can be found.
                style = FindResource(DefaultGroupingStyleKey) as Style;
            }

            //the descriptor may decide that certain behavior is not needed on groups of the dataset
            var wrapper = (CollectionViewGroupWrapper)item;
            var descriptor = ParentTable.GetGroupItemDescriptor(wrapper.Level, wrapper.GroupedColumn);
            if (descriptor != null)
                return EnsureGroupItemDescriptorApplied(style, descriptor);

            return style;
        }

        // When a group is moved to a different column, the node's expansion is reset to its
        // default. If the new column has a descriptor, the descriptor is applied to the current
        // Style.
        private void Group_GroupedColumnChanged(object sender, PropertyValueChangedEventArgs<ColumnDefinition> e)
        {
            this.ClearValue(IsExpandedProperty);
            if (e.NewValue != null && e.NewValue.GroupItemDescriptor != null)
                this.Style = EnsureGroupItemDescriptorApplied(this.Style, e.NewValue.GroupItemDescriptor);
        }

        // A style becomes sealed once it is in use and can no longer be changed. A sealed style is
        // therefore merged into a new Style before the descriptor edits it, while an unsealed one
        // is edited in place and returned.
        private Style EnsureGroupItemDescriptorApplied(Style style, GroupItemDescriptor descriptor)
        {
            if (!style.IsSealed)
            {
                descriptor.PrepareNodeStyle(style);
                return style;
            }

            var newStyle = new Style();
            newStyle.Merge(style);
            descriptor.PrepareNodeStyle(newStyle);
            return newStyle;
        }

        // Top-level temporary connection, with no parent node.
        internal sealed override void TemporaryConnect(AdvTabularControl parentTable, object item, bool addToLogicalTree = true)
        {
            TemporaryConnect(parentTable, null, item, addToLogicalTree);
        }

        // Copies each non-null setting from the hierarchical template. ItemsSource is bound
        // instead of copied so it follows the item, and AlternationCount is applied only when it
        // is above 0.
        private void ApplyHierarchicalDataTemplate(HierarchicalDataTemplate hierarchicalDataTemplate)
        {
            if (hierarchicalDataTemplate.ItemsSource != null)
                this.SetBinding(ItemsSourceProperty, hierarchicalDataTemplate.ItemsSource);
            if (hierarchicalDataTemplate.ItemTemplateSelector != null)
                ItemTemplateSelector = hierarchicalDataTemplate.ItemTemplateSelector;
            if (hierarchicalDataTemplate.ItemTemplate != null)
                ItemTemplate = hierarchicalDataTemplate.ItemTemplate;
            if (hierarchicalDataTemplate.ItemContainerStyle != null)
                ItemContainerStyle = hierarchicalDataTemplate.ItemContainerStyle;
            if (hierarchicalDataTemplate.AlternationCount > 0)
                AlternationCount = hierarchicalDataTemplate.AlternationCount;
        }

        // Runs once per connection, guarded by AreInheritedPropertiesApplied. Values come from the
        // parent node or, for a top-level node, from the tree.
        protected override void EnsureInheritedProperties()
        {
            if (AreInheritedPropertiesApplied)
                return;

            base.EnsureInheritedProperties();

            var owner = (IItemsControl)ParentNode ?? ParentTree;
            EnsureInheritedProperty(CellSelectProperty, owner, "CellSelect");
            EnsureInheritedProperty(ShowRootLinesProperty, owner, "ShowRootLines");
            EnsureInheritedProperty(ItemContainerStyleProperty, owner, "ItemContainerStyle");
            EnsureInheritedProperty(ItemContainerStyleSelectorProperty, owner, "ItemContainerStyleSelector");
            EnsureInheritedProperty(ItemTemplateSelectorProperty, owner, "ItemTemplateSelector");
            EnsureInheritedProperty(ItemTemplateProperty, owner, "ItemTemplate");
            EnsureInheritedProperty(SelectionBoxTypeProperty, owner, "SelectionBoxType");
            EnsureInheritedProperty(CanUserDeleteItemProperty, owner, "CanUserDeleteItem");
            // The tree exposes the plural ShowHorizontalGridLines while nodes expose
            // ShowHorizontalGridLine, so the source property name depends on which kind of owner
            // supplies it.
            EnsureInheritedProperty(ShowHorizontalGridLineProperty, owner,
                ParentNode == null ? "ShowHorizontalGridLines" : "ShowHorizontalGridLine");
            EnsureInheritedProperty(HorizontalGridLineHeightProperty, owner, "HorizontalGridLineHeight");
            EnsureInheritedProperty(HorizontalGridLineBrushProperty, owner, "HorizontalGridLineBrush");
        }

        // Clears the values EnsureInheritedProperties set, so a node that moves to a new parent
        // can take its new owner's values.
        protected override void ClearInheritedProperties()
        {
            if (!AreInheritedPropertiesApplied)
                return;

            base.ClearInheritedProperties();
            this.ClearValue(CellSelectProperty);
            this.ClearValue(ShowRootLinesProperty);
            this.ClearValue(ItemContainerStyleProperty);
            this.ClearValue(ItemContainerStyleSelectorProperty);
            this.ClearValue(ItemTemplateSelectorProperty);
            this.ClearValue(SelectionBoxTypeProperty);
            this.ClearValue(CanUserDeleteItemProperty);
            this.ClearValue(ShowHorizontalGridLineProperty);
            this.ClearValue(HorizontalGridLineHeightProperty);
            this.ClearValue(HorizontalGridLineBrushProperty);
        }

        // Text for debugging. The index comes from the owner's container manager, and a root node
        // that is its own item prints a marker instead of itself.
        public override string ToString()
        {
            if (!IsConnected)
                return string.Format("Disconnected Node (Item: {0})", Item);
            var pnlgenerator = ParentNode != null ? ParentNode.ItemContainerManager : ParentTree.ItemContainerManager;
            var indx = pnlgenerator.IndexFromItem(Item);
            var item = Item;
            if (item == this)
                item = "Item is Node";

            return string.Format("AdvTreeNode: Item Index = {0}, Item = {1}", indx, item);
        }

        #endregion

        #region methods

        // Re-runs each Setup method, because properties such as CheckBox, ImageSource or PreHeader
        // may have been set before the template existed, when those methods returned early.
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ItemsHost = GetTemplateChild("ItemsHost") as Panel;
            Expander = GetTemplateChild("Expander") as ToggleButton;
            _Highlights = GetTemplateChild("Highlights") as FrameworkElement;
            SetupEditor();
            SetupCheckBox(CheckBox);
            SetupImage(ImageSource);
            SetupPreHeader();
        }

        // While expanded with its own columns, the starred column pixels are taken out of the
        // desired width, clamped at 0. Example: a measured width of 500 with 120 starred pixels
        // yields 380.
        protected override Size MeasureOverride(Size constraint)
        {
            if (ColumnDefinitions is ColumnDefinitionCollection columns && IsExpanded)
            {
                var size = base.MeasureOverride(constraint);
                size.Width = Math.Max(0, size.Width - columns.TotalStarredPixelWidth);
                return size;
            }
            return base.MeasureOverride(constraint);
        }

        // Gives the height of the node's own row without its children, by subtracting the items
        // host's height minus its vertical margins. Example: 220 measured, a host 200 high with
        // margins 24 and 4 gives 220 - (200 - 24 - 4) = 48, raised to MinHeight if that is larger.
        // A host of height 1 or less is not subtracted.
        internal override double CalculateStackingHeight(Size measuredSize)
        {
            var height = measuredSize.Height;
            if (ItemsHost == null)
                return Math.Max(height, MinHeight);

            var itemsHeight = ItemsHost.DesiredSize.Height;
            if (itemsHeight > 1)
            {
                height -= itemsHeight - ItemsHost.Margin.Top - ItemsHost.Margin.Bottom;
            }

            return Math.Max(height, MinHeight);
        }

        // Cells in tree rows are always AdvTreeCell instances.
        protected internal override AdvCellControl CreateCell(ColumnDefinition column)
        {
            return new AdvTreeCell();
        }

        // Nodes under a collapsed parent do not respond to hit tests, even while they remain in
        // the visual tree.
        protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters)
        {
            if (ParentNode != null && !ParentNode.IsExpanded)
                return null;

            return base.HitTestCore(hitTestParameters);
        }

        protected override GeometryHitTestResult HitTestCore(GeometryHitTestParameters hitTestParameters)
        {
            if (ParentNode != null && !ParentNode.IsExpanded)
                return null;

            return base.HitTestCore(hitTestParameters);
        }

        // Double clicks go to DoMouseDoubleClick. A single click selects through the base first,
        // then starts header editing if the edit mode, the trigger and the click position all
        // allow it. wasSelected is read before base.HandleClick, so triggers that require a prior
        // selection see the state from before this click.
        protected override void HandleClick(MouseButtonEventArgs e)
        {
            // When a child element has already handled the click, the active item does not follow
            // focus, unless SelectOnHandledMouseEvent says to select anyway.
            ParentTable.ActiveItemShouldNotFollowFocus = e.Handled && !SelectOnHandledMouseEvent;

            if (e.ClickCount > 1)
            {
                if (e.ClickCount == 2 && !e.Handled)
                    DoMouseDoubleClick(e);
                return;
            }

            var wasSelected = IsSelected;

            base.HandleClick(e);

            if (!IsEditableInternal || IsEditing)
                return;

            if (!AdvCellControl.CanBeginEdit(e.RoutedEvent, BeginEditTriggerMode, wasSelected))
                return;

            // The click must land inside the editor part, or, when there is none, within the row's
            // own height as tested by HitTestRow.
            if (_Editor != null ? !_Editor.IsPointWithin(e.GetPosition(_Editor)) : !HitTestRow(e.GetPosition(this)))
                return;

            if (IsMouseCaptured)
                ReleaseMouseCapture();
            e.Handled = true;
            BeginEdit();
        }

        // Precedence: ignore the click while editing or when it falls outside the row, leave
        // clicks on the expander button to the button, try to begin editing, and only if nothing
        // handled the event, toggle expansion.
        private void DoMouseDoubleClick(MouseButtonEventArgs e)
        {
            if (IsEditing || IsCellEditingWithin)
                return;


            if (!HitTestRow(e.GetPosition(this)))
                return;

            if (Expander != null)
            {
                if (Expander.IsPointWithin(e.GetPosition(Expander)))
                    return;
            }

            if (IsEditableInternal && AdvCellControl.CanBeginEdit(e.RoutedEvent, BeginEditTriggerMode, IsSelected))
            {
                if (_Editor == null || _Editor.IsPointWithin(e.GetPosition(_Editor)))
                {
                    e.Handled = true;
                    BeginEdit();
                }
            }

            // No toggle when the tree turns off double-click expansion, when the node has no
            // items, or when it is expanded and collapsing is not allowed.
            if (e.Handled || !ParentTree.DoubleClickExpandsNode || !HasItems || IsExpanded && !CanUserCollapse)
                return;


            // With cell selection on a selectable node, the double click belongs to the cells and
            // does not toggle expansion.
            if (CellSelect && IsSelectable)
                return;

            IsExpanded = !IsExpanded;
            e.Handled = true;
        }

        // Focus is taken when nothing inside the node has it, or when the focused element's
        // nearest node is a different one, such as a nested child. If Focus fails, it is retried
        // through the dispatcher.
        protected override void EnsureFocused()
        {
            var needsFocus = !IsKeyboardFocusWithin;
            if (!needsFocus)
            {
                var parentRow = Keyboard.FocusedElement as AdvTreeNode;

                if (parentRow == null && Keyboard.FocusedElement != null)
                {
                    parentRow = ((DependencyObject)Keyboard.FocusedElement).GetVisualParent<AdvTreeNode>();
                }
                needsFocus = parentRow != this;
            }

            if (needsFocus && !Focus())
            {
                Dispatcher.BeginInvoke(new Func<bool>(Focus));
            }
        }

        // Key events bubble up from nested child nodes, so only events whose nearest node is this
        // one are handled. Others return here without reaching the base handler.
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (IsEditing || IsCellEditingWithin)
            {
                base.OnKeyDown(e);
                return;
            }

            var table = e.OriginalSource as AdvTreeNode ?? ((DependencyObject)e.OriginalSource).GetVisualParent<AdvTreeNode>();
            if (table != this)
                return;

            switch (e.Key)
            {
                // Enter toggles expansion, except in Multiple selection mode, where it toggles the
                // node's selection instead.
                case Key.Return:
                    if (CanUserCollapse && HasItems &&
                        ParentTree.SelectionMode != SelectionMode.Multiple)
                    {
                        IsExpanded = !IsExpanded;
                        e.Handled = true;
                    }
                    else if (IsSelectableInternal && ParentTable.SelectionMode == SelectionMode.Multiple)
                    {
                        IsSelected = !IsSelected;
                        e.Handled = true;
                    }
                    break;
                case Key.Space:
                    if (CheckBox != AdvTreeNodeCheckBoxType.None && !AreCellsSelectable)
                    {
                        // Space flips true to false and false to true. An indeterminate (null)
                        // value stays null.
                        IsChecked = IsChecked == null ? default(bool?) : !IsChecked.Value;
                        e.Handled = true;
                    }
                    break;
                case Key.Right:
                    // Right expands and Left collapses. When the node has cells and CellSelect is
                    // on, the keys fall through to cell navigation in the base handler.
                    if (HasItems && !IsExpanded && CanUserCollapse)
                    {
                        if (!HasCells || !CellSelect)
                        {
                            IsExpanded = true;
                            e.Handled = true;
                        }
                    }
                    break;
                case Key.Left:
                    if (HasItems && IsExpanded && CanUserCollapse)
                    {
                        if (!HasCells || !CellSelect)
                        {
                            IsExpanded = false;
                            e.Handled = true;
                        }
                    }
                    break;
                case Key.Up:
                    break;
            }

            if (!e.Handled)
                base.OnKeyDown(e);
        }

        // Typed text can start a header edit on an editable node when the trigger mode allows it.
        // The event is marked handled before the characters are checked. Example: typing "a"
        // begins an edit with "a", while typing "+", a math symbol, marks the event handled but
        // starts no edit.
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            base.OnPreviewTextInput(e);

            if (IsEditing)
                return;

            var table = e.OriginalSource as AdvTreeNode ?? ((DependencyObject)e.OriginalSource).GetVisualParent<AdvTreeNode>();
            if (table != this)
                return;

            e.Handled = IsEditableInternal && !string.IsNullOrWhiteSpace(e.Text) &&
                        AdvCellControl.CanBeginEdit(e.RoutedEvent, BeginEditTriggerMode, IsSelected);
            if (!e.Handled)
                return;

            var editChar = true;
            var newText = e.Text;
            if (string.IsNullOrWhiteSpace(newText))
                newText = null;
            else
            {
                editChar = !newText.Any(c => !Char.IsLetterOrDigit(c) && !Char.IsPunctuation(c));
            }

            if (editChar)
                BeginEdit(newText);
        }

        // During a header edit, focus that arrives on the node itself is forwarded into the
        // editor.
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            if (!HasCells && IsEditing && _Editor != null)
            {
                _Editor.EnsureFocusInternal();
            }

            base.OnGotFocus(e);
        }

        // Cells are selectable only when the node is selectable, CellSelect is on, and at least
        // one cell definition exists.
        protected internal override bool AreCellsSelectable
        {
            get { return IsSelectable && CellSelect && CellDefinitions != null && CellDefinitions.Count > 0; }
        }

        // When cells are selectable, the node's check box works as a stop before the first cell.
        // Moving Right, or arriving with no focused column, focuses the check box and clears the
        // focused column. Moving Left always uses the base navigation.
        protected internal override void NavigateTo(NavigationDirection navigatingDirection, bool updateSelection, bool shouldDoExtendedSelection = false)
        {
            var doBaseNavigation = true;
            if (AreCellsSelectable && CheckBox != AdvTreeNodeCheckBoxType.None && _CheckBoxInstance != null &&
                navigatingDirection != NavigationDirection.Left)
            {
                if (navigatingDirection == NavigationDirection.Right || CellDefinitions.FocusedColumn == null)
                {
                    _CheckBoxInstance.Focus();
                    CellDefinitions.FocusedColumn = null;
                    doBaseNavigation = false;
                }
            }
            if (doBaseNavigation)
            {
                base.NavigateTo(navigatingDirection, updateSelection, shouldDoExtendedSelection);
            }
        }

        // From the check box, Left moves to the row above and navigates into it in the Left
        // direction, returning false when no such row exists. From the first cell, or with no
        // focused column, Left focuses the check box. Anything else uses the base.
        public override bool NavigateLeft(KeyboardNavigationMode navigationMode, bool updateSelection, bool shouldDoExtendedSelection = false)
        {
            if (!AreCellsSelectable || CheckBox == AdvTreeNodeCheckBoxType.None || _CheckBoxInstance == null)
                return base.NavigateLeft(navigationMode, updateSelection, shouldDoExtendedSelection);

            if (_CheckBoxInstance.IsFocused)
            {
                var row = (AdvTreeNode)ParentTable.GetNextRowForKeyboardNavigation(this, NavigationDirection.Up, navigationMode);
                if (row == null)
                    return false;
                row.NavigateTo(NavigationDirection.Left, updateSelection, shouldDoExtendedSelection);
                return true;
            }

            var indx = CellDefinitions.FocusedColumn != null ? CellDefinitions.IndexOf(CellDefinitions.FocusedColumn) : 0;
            if (indx != 0)
                return base.NavigateLeft(navigationMode, updateSelection, shouldDoExtendedSelection);

            _CheckBoxInstance.Focus();
            CellDefinitions.FocusedColumn = null;
            return true;
        }

        // Header nodes, which have no cells, edit through the editor part. Nodes with cells use
        // the base row editing.
        public override bool BeginEdit()
        {
            if (!HasCells)
                return BeginEdit(null);

            return base.BeginEdit();
        }

        // If the editor held keyboard focus, focus goes back to the node, so it is not lost when
        // the editor closes.
        public override void CancelEdit()
        {
            if (HasCells)
            {
                base.CancelEdit();
                return;
            }

            if (_Editor != null)
            {
                var hasFocus = _Editor.IsKeyboardFocusWithin;
                _Editor.EndEdit(EditEndingAction.Cancel);
                if (hasFocus)
                    Focus();
            }
        }

        public override void CancelEdit(DataGridEditingUnit editingUnit)
        {
            if (HasCells)
            {
                base.CancelEdit(editingUnit);
                return;
            }

            CancelEdit();
        }

        // Header commit. A row that was valid and now fails validation is rejected before anything
        // is pushed. A row that already had an error goes on, so a correction can be committed.
        // With no pending or active edit, the current error state decides. Otherwise changes are
        // pushed and revalidated, and editing ends when the result is valid or when errors don't
        // need to keep focus.
        public override bool CommitEdit(bool exitEditingMode)
        {
            if (HasCells)
                return base.CommitEdit(exitEditingMode);

            if (_Editor == null)
                return true;

            var wasValid = !HasError;
            if (!Validate() && wasValid)
                return false;

            if (!_Editor.IsDirty && !_Editor.IsEditing)
                return !HasError;

            _Editor.CommitPendingChanges();
            var valid = Validate();
            if (exitEditingMode)
            {
                if (valid || !KeepKeyboardFocusWhenHasErrorInternal)
                    _Editor.IsEditing = false;
            }
            return valid;
        }

        public override bool CommitEdit(DataGridEditingUnit editingUnit, bool exitEditingMode)
        {
            if (!HasCells)
                return CommitEdit(exitEditingMode);
            return base.CommitEdit(editingUnit, exitEditingMode);
        }

        // For header nodes, content comes from the editor, after its text is parsed, or from
        // Header. ValidationRules run against that content, and each failure marks the editor or
        // Header binding invalid. HasError then reflects rule failures, the binding's own error,
        // and any error on the node.
        protected internal override bool Validate()
        {
            if (HasCells)
                return base.Validate();

            // An existing error on the Header binding is re-evaluated first, which can clear it
            // before the rules run again.
            if (Validation.GetHasError(this))
            {
                var be = GetBindingExpression(HeaderProperty);
                be?.ValidateWithoutUpdate();
            }

            object content;
            BindingExpression binding;
            if (_Editor != null)
            {
                _Editor.UpdateContentFromContentString(true);
                content = _Editor.Content;
                binding = _Editor.GetBindingExpression(ContentControl.ContentProperty);
                if (binding != null && binding.HasError)
                    binding.ValidateWithoutUpdate();
            }
            else
            {
                content = Header;
                binding = GetBindingExpression(HeaderProperty);
            }

            if (binding == null)
                return Validation.GetHasError(this);

            var hasErrors = false;
            var rules = ValidationRules;
            if (rules != null)
            {
                foreach (var rule in rules)
                {
                    var res = rule.Validate(content, CultureInfo.CurrentUICulture);
                    if (!res.IsValid)
                    {
                        Validation.MarkInvalid(binding, new ValidationError(rule, binding, res.ErrorContent, null));
                        hasErrors = true;
                    }
                }
            }

            if (!hasErrors)
                hasErrors = binding.HasError || Validation.GetHasError(this);

            HasError = hasErrors;

            return !hasErrors;
        }

        // A point hits the row only when the parent is expanded and the point lies within
        // StackingHeight from the node's top, which excludes the child rows below.
        protected internal override bool HitTestRow(Point point)
        {
            if (ParentNode != null && !ParentNode.IsExpanded)
                return false;

            return point.Y <= StackingHeight;
        }

        // Override this to supply a different root line drawing. SetupRootLineAdorner calls it
        // once per adorner lifetime.
        protected virtual IRootLineAdorner CreateRootLineAdorner()
        {
            return new RootLineAdorner(this);
        }

        // Updates the has-items visual state, then raises ItemsChanged. HandleItemsChanged calls
        // this only for connected nodes.
        protected virtual void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            GoToHasItemsState();

            this.RaiseEvent(new ItemsChangedRoutedEventArgs(ItemsChangedEvent, e, this));
        }

        #region Expanded/Collapsed

        /// <summary>
        /// Raises the Expanded event.
        /// </summary>
        protected virtual void OnExpanded()
        {
            RoutedEventArgs args = new RoutedEventArgs(ExpandedEvent, this);
            RaiseEvent(args);
        }
        /// <summary>
        /// Raises the Collapsed event.
        /// </summary>
        protected virtual void OnCollapsed()
        {
            RoutedEventArgs args = new RoutedEventArgs(CollapsedEvent, this);
            RaiseEvent(args);
        }
        #endregion
        #region IsChecked Support

        /// <summary>
        /// Raises the Checked event.
        /// </summary>
        protected virtual void OnChecked()
        {
            RoutedEventArgs args = new RoutedEventArgs(CheckedEvent, this);
            RaiseEvent(args);
        }
        /// <summary>
        /// Raises the Unchecked event.
        /// </summary>
        protected virtual void OnUnchecked()
        {
            RoutedEventArgs args = new RoutedEventArgs(UncheckedEvent, this);
            RaiseEvent(args);
        }

        #endregion

        protected virtual void OnEditBeginning(RoutedEventArgs args)
        {
            RaiseEvent(args);
        }

        protected virtual void OnEditCommitted()
        {
            this.RaiseEvent(new RoutedEventArgs(EditCommittedEvent, this));
        }

        protected virtual void OnDeletingSelectedItems(RoutedEventArgs args)
        {
            this.RaiseEvent(args);
        }

        // Does nothing when the item is not a child of this node or when the collection can't
        // remove items.
        public void Remove(object item)
        {
            if (!Items.Contains(item) || !Items.CanRemove)
                return;

            Items.Remove(item);
        }

        // Raises DeletingSelectedItems first, so a handler can cancel by marking it handled. Then
        // only the selected items that are direct children of this node are removed. In multiple
        // selection the selection is copied to an array first, so removing items cannot disturb
        // the enumeration. Returns true when at least one item was removed.
        public bool DeleteSelected()
        {
            if (!Items.CanRemove || ParentTree == null)
                return false;

            var args = new RoutedEventArgs(DeletingSelectedItemsEvent, this);
            OnDeletingSelectedItems(args);
            if (args.Handled)
                return false;

            var res = false;
            if (ParentTree.SelectionMode == SelectionMode.Single)
            {
                var item = ParentTree.SelectedItem;
                if (item != null && Items.Contains(item))
                {
                    Items.Remove(item);
                    res = true;
                }
            }
            else
            {
                foreach (var selectedItem in ParentTree.SelectedItems.ToArray().Where(selectedItem => Items.Contains(selectedItem)))
                {
                    Items.Remove(selectedItem);
                    res = true;
                }
            }
            return res;
        }

        // Throws when the node has no columns of its own. Unsortable columns are ignored without
        // an error.
        public virtual void SortByColumn(ColumnDefinition column, ListSortDirection direction, bool clear = false)
        {
            if (ColumnDefinitions == null)
                throw new InvalidOperationException("Cannot sort by column, there are no column definitions.");

            if (column.ColumnSort == ColumnSort.Unsortable)
                return;

            ColumnDefinitions.UpdateColumnSort(column, direction, clear);
        }

        // A lazy iterator over realized children, optionally depth-first with each child followed
        // by its whole subtree. includeUnRealized switches from the visible containers to all
        // containers the manager knows. Nothing is yielded while the template has no items host.
        public IEnumerable<AdvTreeNode> GetChildNodes(bool includeDescendents, bool includeUnRealized)
        {
            if (ItemsHost != null)
            {
                IEnumerable<FrameworkElement> containerGenerator = includeUnRealized ? ItemContainerManager.AllContainers : ItemContainerManager.VisibleContainers;

                foreach (AdvTreeNode container in containerGenerator)
                {
                    yield return container;
                    if (includeDescendents)
                    {
                        foreach (var node in container.GetChildNodes(true, includeUnRealized))
                        {
                            yield return node;
                        }
                    }
                }
            }
        }

        // Fails when the node is not editable, has no editor, is already editing, or when an
        // EditBeginning handler marks the event handled. Otherwise EditTemplate, if set, replaces
        // the editor's template for this edit, and the editor starts with initialValue.
        public bool BeginEdit(string initialValue)
        {
            if (!IsEditable || _Editor == null || IsEditing)
                return false;

            var args = new RoutedEventArgs(EditBeginningEvent, this);
            OnEditBeginning(args);
            if (args.Handled)
                return false;

            _Editor.ClearValue(EditingContentControl.EditingTemplateProperty);
            if (EditTemplate != null)
                _Editor.EditingTemplate = EditTemplate;

            _Editor.BeginEdit(initialValue);

            return true;
        }

        // Expands this node and recursively each descendant that has items, through the given
        // level. Level 0 expands every level. Example: level 2 on a level-1 node expands it and
        // its child nodes that have items, and those stop because their HierarchyLevel equals 2.
        public void ExpandToLevel(int level = 0)
        {
            if (!HasItems || (HierarchyLevel > level && level > 0))
                return;

            IsExpanded = true;
            if (HierarchyLevel == level)
                return;

            var mgr = ItemContainerManager as AdvTreeNodeItemContainerManager;
            if (mgr == null)
                return;

            foreach (var node in mgr.AllContainersTemporary.Where(node => node.HasItems))
            {
                node.ExpandToLevel(level);
            }
        }

        // With deep set, the descendants that the tree's container manager reports as expanded are
        // collapsed first, each recursively, and then this node.
        public void Collapse(bool deep)
        {
            if (deep)
            {
                var mgr = ParentTree.ItemContainerManager as AdvTreeItemContainerManager;
                if (mgr != null)
                {
                    foreach (var node in mgr.GetExpandedNodes(this, true))
                    {
                        node.Collapse(true);
                    }
                }
            }
            IsExpanded = false;
        }

        #endregion//End Internal Behaviors

        #region Private Members

        #region General Node Construction
        // Caches implicit DataTemplate lookups by item type, including failed lookups stored as
        // null.
        private static class ImpliedDataTemplateHelper
        {
            //HierarchicalDataTemplates can have thousands of lookups because the framework doesn't (currently) cache them.
            //So we cache ourselves and "flush" (almost immediately) during periods of idle.
            //Any drawback of flushing this soon is VERY UNLIKELY. It's possible that "flushing" will not occur during an idle period
            //and our flush will get cancelled by an dispatcher operation, however the drawback to that is not having a hack around a Polished WPF scenario.
            private static readonly Dictionary<Type, DataTemplate> _ImpliedTemplateCache = new Dictionary<Type, DataTemplate>();
            /// <summary>
            /// Runs at ApplicationIdle priority. Each lookup restarts it, so the cache clears about
            /// 5 seconds after lookups stop, and the tick then disables the timer until the next
            /// lookup.
            /// </summary>
            private static readonly DispatcherTimer _LifetimeTimer = new DispatcherTimer(DispatcherPriority.ApplicationIdle)
            {
                Interval = TimeSpan.FromSeconds(5),
            };

            static ImpliedDataTemplateHelper()
            {
                _LifetimeTimer.Tick += (a, b) =>
                                           {
                                               _ImpliedTemplateCache.Clear();
                                               _LifetimeTimer.IsEnabled = false;
                                           };
            }

            /// <summary>
            /// Primitive types and strings get no implied template and are not cached. The first
            /// lookup for a type searches resources from the reference element, and later lookups
            /// for that type within the cache lifetime reuse the stored result.
            /// </summary>
            public static DataTemplate GetImpliedTemplate(object item, FrameworkElement reference)
            {
                _LifetimeTimer.Stop();
                _LifetimeTimer.Start();
                var type = item.GetType();
                if (type.IsPrimitive || type == typeof(string))
                    return null;

                if (_ImpliedTemplateCache.ContainsKey(type))
                    return _ImpliedTemplateCache[type];
                var template = reference.TryFindResource(new DataTemplateKey(type)) as DataTemplate;
                _ImpliedTemplateCache[type] = template;

                return template;
            }
        }

        // Indent equals the expander's desired width, with the expander measured unconstrained
        // when it is not yet measured or narrower than 5. Add 3 when the node has a left border,
        // and use 0 when the expander is missing or collapsed. Example: a 16-wide expander with a
        // left border gives 19.
        private void SetAutoIndent()
        {
            if (Expander == null || Expander.Visibility == Visibility.Collapsed)
            {
                Indent = 0;
            }
            else
            {
                if (Expander.IsMeasureValid == false || Expander.DesiredSize.Width < 5)
                    Expander.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

                Indent = Expander.DesiredSize.Width;
                if (BorderThickness.Left > 0)
                    Indent += 3;
            }
        }

        // Creates the adorner the first time all four conditions hold, refreshes it while they
        // keep holding, and detaches it when any of them fails. Creating or removing it changes
        // how children place their grid lines, so their selection boxes are updated too.
        private void SetupRootLineAdorner()
        {
            if (ShowRootLines && IsExpanded && IsConnected && IsLoaded)
            {
                if (RootLineAdorner == null)
                {
                    RootLineAdorner = CreateRootLineAdorner();
                    EnsureChildSelectionBoxForRootLine();
                }
                else
                    RootLineAdorner.Refresh();
            }
            else if (RootLineAdorner != null)
            {
                RootLineAdorner.Detatch();
                RootLineAdorner = null;
                EnsureChildSelectionBoxForRootLine();
            }
        }

        // Only non-Full boxes read the parent's root-line setting (see the grid line margin in
        // SetupSelectionBox), so Full needs no refresh.
        private void EnsureChildSelectionBoxForRootLine()
        {
            if (ParentTree.SelectionBoxType == AdvTreeSelectionBoxType.Full)
                return;

            foreach (var node in GetChildNodes(false, false))
            {
                node.SetupSelectionBox();
            }
        }

        // Sets every visual state group at once. isConnecting lets the selection box state run
        // while IsConnected is still false.
        private void GoToState(bool isConnecting)
        {
            GoToSelectionBoxState(isConnecting);
            GoToExpandedState();
            GoToHasItemsState();
            GoToIsCheckedState();
            GoToHasCellsState();
        }

        // Searches upward from the parent, not this node, because the node's own ColumnDefinitions
        // are for its children. The first ancestor with columns, or else the tree, becomes
        // ColumnsOwner. In IfColumnDataPresent mode the columns are dropped unless the item has
        // data for one of them or the row is the new-item placeholder. Never mode returns null.
        protected internal override ColumnDefinitionCollection GetEffectiveCellDefinitions()
        {
            if (InheritsColumns == AdvTreeNodeInheritsColumnsMode.Never)
            {
                ColumnsOwner = null;
                return null;
            }

            ColumnDefinitionCollection defintions = null;
            var current = ParentNode;
            while (defintions == null && current != null)
            {
                defintions = current.ColumnDefinitions;
                if (defintions != null)
                    ColumnsOwner = current;
                else
                    current = current.ParentNode;
            }

            if (defintions == null && ParentTree != null)
            {
                defintions = ParentTree.ColumnDefinitions;
                if (defintions != null)
                    ColumnsOwner = ParentTree;
            }

            if (defintions != null && InheritsColumns == AdvTreeNodeInheritsColumnsMode.IfColumnDataPresent &&
                !VerifyHasCellData(defintions) && !IsNewItemPlaceholderRow)
            {
                defintions = null;
            }

            if (defintions == null)
            {
                ColumnsOwner = null;
            }

            return defintions;
        }

        // Items that are not DataRowView are checked once per type: a type that matched before is
        // stored in TargetTypes and passes at once. Data rows are checked every time against their
        // table's columns. A null item never has cell data.
        internal bool VerifyHasCellData(ColumnDefinitionCollection cellDefinitions)
        {
            var dataObject = Item;
            if (dataObject == null)
                return false;

            DataRowView dataRow = dataObject as DataRowView;
            if (dataRow == null && cellDefinitions.TargetTypes.Contains(dataObject.GetType()))
                return true;

            var res = cellDefinitions.Any(c => HasCellData(c, dataObject, dataRow));
            if (res && dataRow == null)
                cellDefinitions.TargetTypes.Add(dataObject.GetType());

            return res;
        }

        // The member path comes from BindingMemberPath or, failing that, from a plain Path binding
        // on the item itself, one with no RelativeSource and no other Source. A column with no
        // resolvable path counts as having data.
        private static bool HasCellData(ColumnDefinition column, object dataObject, DataRowView dataRow)
        {
            string memberPath = column.BindingMemberPath;
            if (string.IsNullOrEmpty(memberPath) && column.Binding != null && column.Binding.Path != null && column.Binding.RelativeSource == null)
            {
                if (column.Binding.Source == null || column.Binding.Source == dataObject)
                    memberPath = column.Binding.Path.Path;
            }

            if (string.IsNullOrEmpty(memberPath))
                return true;

            if (dataRow != null)
                return dataRow.DataView.Table.Columns[memberPath] != null;

            return ReflectionExtensions.HasProperty(dataObject, memberPath);
        }

        // Returns the nearest AlternationCount set on this node or an ancestor node, with that
        // node as alternationRoot. When none sets it, the tree's value is returned and
        // alternationRoot is null.
        protected internal int GetEffectiveAlternationCount(out AdvTreeNode alternationRoot)
        {
            if (!AlternationCountProperty.IsUnsetValue(this))
            {
                alternationRoot = this;
                return AlternationCount;
            }

            if (ParentNode != null)
                return ParentNode.GetEffectiveAlternationCount(out alternationRoot);

            alternationRoot = null;
            return ParentTree.AlternationCount;
        }
        #endregion

        #region Editing

        // Errors raised by the editor are copied onto the Header binding, so the node shows them
        // as well. When the editor's error is removed, the Header binding is revalidated instead
        // of being cleared directly.
        private void HandleValidationErrorEvent(object sender, ValidationErrorEventArgs e)
        {
            if (e.OriginalSource != _Editor)
                return;

            var be = GetBindingExpression(HeaderProperty);
            if (be == null)
                return;

            if (e.Action == ValidationErrorEventAction.Added)
                Validation.MarkInvalid(be, e.Error);
            else
            {
                be.ValidateWithoutUpdate();
            }
        }

        // Header editing needs IsEditable, no cells, and a Header value to edit.
        private bool IsEditableInternal
        {
            get { return IsEditable && !HasCells && !HeaderProperty.IsUnsetValue(this); }
        }

        #endregion

        #region Visuals from Values

        // Uses the template's Image part when there is one. Otherwise it creates an Image bound to
        // ImageSource and inserts it into OptionalElementPanel after a check box that already
        // exists. Later null values collapse the image instead of removing it.
        private void SetupImage(ImageSource imageSource)
        {
            if (!_IsTemplateApplied)
                return;
            if (imageSource != null)
            {
                if (_ImageInstance == null)
                {
                    _ImageInstance = GetTemplateChild("Image") as Image;

                    if (_ImageInstance == null)
                    {
                        var panel = GetTemplateChild("OptionalElementPanel") as Panel;
                        if (panel != null)
                        {
                            _ImageInstance = new Image
                                                 {
                                                     Margin = new Thickness(Padding.Left, Padding.Top, 0, Padding.Bottom),
                                                     Stretch = Stretch.None
                                                 };

                            _ImageInstance.Bind(VerticalAlignmentProperty, this, "VerticalContentAlignment");
                            _ImageInstance.Bind(Image.SourceProperty, this, "ImageSource");
                            var indx = _CheckBoxInstance == null ? 0 : 1;
                            panel.Children.Insert(indx, _ImageInstance);
                        }
                    }
                }

                if (_ImageInstance != null)
                    _ImageInstance.Visibility = Visibility.Visible;
            }
            else if (_ImageInstance != null)
            {
                _ImageInstance.Visibility = Visibility.Collapsed;
            }
        }

        // Uses the CheckBox part, or else creates a check box two-way bound to IsChecked at the
        // start of OptionalElementPanel. ThreeState lets it take null. None only collapses the
        // check box.
        private void SetupCheckBox(AdvTreeNodeCheckBoxType checkBoxType)
        {
            if (!_IsTemplateApplied)
                return;

            if (checkBoxType != AdvTreeNodeCheckBoxType.None)
            {
                if (_CheckBoxInstance == null)
                {
                    _CheckBoxInstance = GetTemplateChild("CheckBox") as CheckBox;

                    if (_CheckBoxInstance == null)
                    {
                        var panel = GetTemplateChild("OptionalElementPanel") as Panel;
                        if (panel != null)
                        {
                            _CheckBoxInstance = new CheckBox();
                            _CheckBoxInstance.Bind(VerticalAlignmentProperty, this, "VerticalContentAlignment");
                            _CheckBoxInstance.Bind(ToggleButton.IsCheckedProperty, this, "IsChecked", BindingMode.TwoWay);
                            _CheckBoxInstance.Margin = new Thickness(Padding.Left, Padding.Top, 0, Padding.Bottom);

                            panel.Children.Insert(0, _CheckBoxInstance);
                        }
                    }
                }

                if (_CheckBoxInstance != null)
                {
                    _CheckBoxInstance.Visibility = Visibility.Visible;
                    _CheckBoxInstance.IsThreeState = checkBoxType == AdvTreeNodeCheckBoxType.ThreeState;
                }
            }
            else if (_CheckBoxInstance != null)
            {
                _CheckBoxInstance.Visibility = Visibility.Collapsed;
            }
        }

        // Created once, the first time PreHeader or PreHeaderTemplate has a value, and added to
        // OptionalElementPanel. Its bindings then track later changes, including changes back to
        // null.
        private void SetupPreHeader()
        {
            if (!_IsTemplateApplied || _PreHeaderPresenter != null)
                return;

            if (PreHeader == null && PreHeaderTemplate == null)
                return;

            var panel = GetTemplateChild("OptionalElementPanel") as Panel;
            if (panel == null)
                return;

            _PreHeaderPresenter = new ContentPresenter();
            _PreHeaderPresenter.Bind(ContentPresenter.ContentProperty, this, "PreHeader");
            _PreHeaderPresenter.Bind(ContentPresenter.ContentTemplateProperty, this, "PreHeaderTemplate");
            _PreHeaderPresenter.Bind(VerticalAlignmentProperty, this, "VerticalContentAlignment");
            panel.Children.Add(_PreHeaderPresenter);
        }

        #endregion

        #region Cells and ColumnsPresenter

        // Moves the render-invalidation and scroll handlers from the old collection to the new
        // one, then updates the presenter. Ignored while the node has no parent table, since
        // Connect hooks the collection itself on first connection.
        private void HandleColumnDefinitionsChanged(ColumnDefinitionCollection oldCollection,
            ColumnDefinitionCollection newCollection)
        {
            if (ParentTable == null)
                return;

            var sv = ParentTable.ScrollViewer;
            if (oldCollection != null)
            {
                oldCollection.RenderDataInvalidated -= ColumnDefinitions_RenderDataInvalidated;
                if (sv != null)
                    sv.ScrollChanged -= ParentTable_ScrollChanged;
            }
            if (newCollection != null)
            {
                EnsureColumnDefinitionsParented(newCollection);
                newCollection.RenderDataInvalidated += ColumnDefinitions_RenderDataInvalidated;
                if (sv != null)
                    sv.ScrollChanged += ParentTable_ScrollChanged;
            }

            EnsureColumnsPresenter();

            var evt = ColumnDefinitionsChanged;
            evt?.Invoke(this, new DependencyPropertyChangedEventArgs(ColumnDefinitionsProperty, oldCollection, newCollection));
        }

        // Only changes in width affect starred columns. Vertical scrolling is ignored.
        private void ParentTable_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (e.ViewportWidthChange != 0 || e.ExtentWidthChange != 0)
                EnsureColumnsStarredWidths();
        }

        // The width for starred columns is the scroll extent, or the larger of viewport and extent
        // for header-only nodes, minus TreeIndent, the presenter's slot offset, margins and
        // borders. Example: extent 600, TreeIndent 20, slot left 0, margins 2 and 2, borders 1 and
        // 1 give 600 - 26 = 574.
        private void EnsureColumnsStarredWidths()
        {
            var columns = ColumnDefinitions;
            if (columns == null || !columns.HasStarredColumns || ColumnsPresenter == null || !ColumnsPresenter.IsLoaded)
                return;

            double viewportWidth;
            if (ParentTable.ScrollViewer != null)
            {
                viewportWidth = HasCells
                    ? ParentTable.ScrollViewer.ExtentWidth
                    : Math.Max(ParentTable.ScrollViewer.ViewportWidth, ParentTable.ScrollViewer.ExtentWidth);
            }
            else
                viewportWidth = ParentTable.ItemsHost.RenderSize.Width;

            var slot = LayoutInformation.GetLayoutSlot(ColumnsPresenter);

            var margin = ColumnsPresenter.Margin;
            var border = ColumnsPresenter.BorderThickness;
            viewportWidth -= TreeIndent + slot.Left + margin.Left + margin.Right + border.Left + border.Right;
            columns.UpdateStarredColumnWidths(viewportWidth, 0, 0, 0, false);
        }

        // The tree adopts the column collection as a logical child and shares its DataContext with
        // it. A collection that already has a logical parent is left alone.
        private void EnsureColumnDefinitionsParented(ColumnDefinitionCollection columnDefinitions)
        {
            if (columnDefinitions.Parent != null || ParentTree == null)
                return;

            ParentTree.AddLogicalChildInternal(columnDefinitions);
            columnDefinitions.Bind(DataContextProperty, ParentTree, DataContextProperty);
        }

        // A change to the set of columns resizes the items host margin. Filter, sort and grouping
        // changes ask the tree to update layout right away at Send priority, but only while this
        // node is expanded.
        private void ColumnDefinitions_RenderDataInvalidated(object sender, ColumnRenderDataInvidatedEventArgs e)
        {
            if (!IsConnected)
                return;

            if (e.Reason == ColumnRenderDataInvlidatedReason.CollectionChanged)
            {
                SetItemsHostMarginFromColumnsPresenter(ColumnsPresenter);
            }
            else if (e.Reason == ColumnRenderDataInvlidatedReason.ColumnFilter || e.Reason == ColumnRenderDataInvlidatedReason.ColumnSort || e.Reason == ColumnRenderDataInvlidatedReason.ColumnSortPriorityLevel || e.Reason == ColumnRenderDataInvlidatedReason.ColumnGroupByLevel)
            {
                if (IsExpanded)
                    ((AdvTreeItemContainerManager)ParentTree.ItemContainerManager).ScheduleUpdateLayout(DispatcherPriority.Send);
            }
        }

        // Does nothing until the template is applied and the node is expanded. Removing columns
        // unhooks the presenter and resets the items host. When columns first exist, the
        // ColumnsPresenter part is wired to this node, its visibility follows the items host, it
        // gets a default margin from Padding, and starred widths are computed later. After that,
        // each call only refreshes the starred widths.
        private void EnsureColumnsPresenter()
        {
            if (!_IsTemplateApplied || !IsExpanded)
                return;

            if (ColumnDefinitions == null)
            {
                if (_ColumnsPresenter != null)
                {
                    _ColumnsPresenter.HeaderHeightChanged -= HandleColumnsPresenterHeaderHeightChanged;
                    _ColumnsPresenter.ClearValue(VisibilityProperty);
                    SetupItemsHostForColumnsPresenter(null);
                    _ColumnsPresenter = null;
                }
                return;
            }

            if (_ColumnsPresenter == null)
            {
                _ColumnsPresenter = GetTemplateChild("ColumnsPresenter") as ColumnsPresenter;

                if (_ColumnsPresenter == null)
                    return;

                _ColumnsPresenter.HeaderHeightChanged += HandleColumnsPresenterHeaderHeightChanged;
                _ColumnsPresenter.ColumnsOwner = this;

                _ColumnsPresenter.Bind(VisibilityProperty, ItemsHost, "Visibility");


                if (MarginProperty.IsUnsetValue(_ColumnsPresenter))
                    _ColumnsPresenter.SetCurrentValue(MarginProperty,
                        new Thickness(Padding.Left, 1, Padding.Right, 4));


                SetupItemsHostForColumnsPresenter(_ColumnsPresenter);
                // Deferred to Loaded priority, so the presenter has been laid out and has a layout
                // slot when the widths are computed.
                Dispatcher.BeginInvoke(DispatcherPriority.Loaded, (Action)EnsureColumnsStarredWidths);
            }
            else
            {
                EnsureColumnsStarredWidths();
            }
        }

        private void HandleColumnsPresenterHeaderHeightChanged(object sender, EventArgs e)
        {
            SetItemsHostMarginFromColumnsPresenter((ColumnsPresenter)sender);
        }

        // Child rows are clipped and sized to the presenter's width so they line up under the
        // column headers. Passing null undoes each of these settings on the items host.
        private void SetupItemsHostForColumnsPresenter(ColumnsPresenter columnsPresenter)
        {
            var itemsHost = ItemsHost;
            if (itemsHost == null)
                return;

            if (columnsPresenter != null)
            {
                itemsHost.ClipToBounds = true;

                itemsHost.Bind(HorizontalAlignmentProperty,
                    columnsPresenter, "HorizontalAlignment");
                itemsHost.Bind(WidthProperty,
                    (object)columnsPresenter.ItemsHost ?? columnsPresenter, "ActualWidth");

                if (columnsPresenter.HeaderHeight > 0)
                    SetItemsHostMarginFromColumnsPresenter(columnsPresenter);
            }
            else
            {
                itemsHost.ClearValue(MarginProperty);
                itemsHost.ClearValue(WidthProperty);
                itemsHost.ClearValue(HorizontalAlignmentProperty);
                itemsHost.ClearValue(ClipToBoundsProperty);
            }
        }

        // Pushes the child rows below the headers. Top margin is the presenter's top margin plus
        // header height, label height and top border, and the other sides add their borders.
        // Example: margin top 1, header 22, label 0 and border 1 give 24.
        private void SetItemsHostMarginFromColumnsPresenter(ColumnsPresenter columnsPresenter)
        {
            if (ItemsHost == null)
                return;

            var margin = columnsPresenter.Margin;
            margin.Top += (columnsPresenter.HeaderHeight + columnsPresenter.LabelHeight + columnsPresenter.BorderThickness.Top);
            margin.Left += columnsPresenter.BorderThickness.Left;
            margin.Bottom += columnsPresenter.BorderThickness.Bottom;
            margin.Right += columnsPresenter.BorderThickness.Right;

            ItemsHost.Margin = margin;
        }

        #endregion

        #region Display and Collections

        // Hooks are attached once, the first time the editor part is set up while editable. A
        // node with cells hides its header editor.
        private void SetupEditor()
        {
            if (!IsEditable || HasCells)
            {
                if (_Editor != null && HasCells)
                {
                    _Editor.Visibility = Visibility.Collapsed;
                }
                return;
            }

            if (_EditorHandlersAttached)
                return;

            if (_Editor == null)
                _Editor = GetTemplateChild("Editor") as EditingContentControl;
            if (_Editor == null)
                return;
            _EditorHandlersAttached = true;

            // When focus leaves the editor during an edit, the change is committed. If that
            // succeeds, or if errors don't need to keep focus, the editor is closed with EndEdit
            // Cancel.
            _Editor.IsKeyboardFocusWithinChanged += (s, e) =>
                                                    {
                                                        if (_Editor.IsKeyboardFocusWithin || !IsEditing)
                                                            return;
                                                        var committed = CommitEdit(false);
                                                        if (committed || !KeepKeyboardFocusWhenHasError)
                                                            _Editor.EndEdit(EditEndingAction.Cancel);
                                                    };
            // The editor's state is mirrored onto the row, so the row's IsEditing and IsDirty
            // reflect header edits.
            _Editor.IsEditingChanged += (a, b) =>
                                        {
                                            IsEditing = _Editor.IsEditing;
                                        };
            _Editor.IsDirtyChanged += (a, b) =>
                                        {
                                            IsDirty = _Editor.IsDirty;
                                        };
            _Editor.EditCommitted += (a, b) =>
                                    {
                                        OnEditCommitted();
                                    };
            AddHandler(Validation.ErrorEvent, new EventHandler<ValidationErrorEventArgs>(HandleValidationErrorEvent));
        }

        // While the node is disconnected, the new source is not attached. EnsureItems picks it up
        // on the next Connect.
        private void HandleItemsSourceChanged(System.Collections.IEnumerable newList)
        {
            if (IsConnected)
            {
                Items.SetSourceCollection(newList);
            }
            HasItems = Items.HasItems;
        }

        // Elements added to an internal collection become logical children of this node. Every
        // change refreshes HasItems, and connected nodes also raise ItemsChanged. When an adorner
        // exists, this node's root lines and those of all its realized descendants are redrawn at
        // idle priority.
        private void HandleItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // since the new visual "elements" are attached to the View's logical tree otherwise they will not be attached, 
            // since we won't add an element that is already in the API attached logical tree.
            if (Items.UsingInternalCollection)
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        foreach (var item in e.NewItems.OfType<FrameworkElement>())
                        {
                            AddLogicalChild(item);
                        }
                        break;
                }
            }

            HasItems = Items.HasItems;

            if (IsConnected)
            {
                OnItemsChanged(e);
            }

            if (RootLineAdorner != null)
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Checked again because the adorner may have been detached before the deferred
                    // call runs.
                    if (RootLineAdorner != null)
                        RootLineAdorner.Refresh();

                    //NOTE: This will ensure the correct behavior for the selection line of children.
                    foreach (var child in GetChildNodes(true, false))
                    {
                        if (child.RootLineAdorner != null)
                            child.RootLineAdorner.Refresh();
                    }
                }), DispatcherPriority.ApplicationIdle, null);
            }
        }

        /// <summary>
        /// Constructs an Items collection for the designated node.
        /// </summary>
        private ItemsCollection CreateItemsCollection()
        {
            //Generally this is overwritten, but if the user sets a child element in XAML
            //it will create/need the internal collection first.
            var items = new ItemsCollection(this);
            ((INotifyCollectionChanged)items).CollectionChanged += HandleItemsChanged;
            return items;
        }

        private void HandleEditorSettingsChanged(EditorSettings newSettings)
        {
            this.ClearValue(EditorStyleProperty);
            if (EditorStyleProperty.IsUnsetValue(this))
                EditorStyle = newSettings.GetEditorStyle(this);
        }

        // Connected nodes update the presenter, root lines, visual state and measure, then tell
        // the tree's container manager and raise Expanded or Collapsed. Temporarily connected
        // nodes only notify the manager, and raise no events.
        private void HandleIsExpandedChanged(bool newIsExpanded)
        {
            if (IsConnected)
            {
                EnsureColumnsPresenter();
                SetupRootLineAdorner();
                GoToExpandedState();
                InvalidateMeasure();
                if (newIsExpanded)
                {
                    ((AdvTreeItemContainerManager)ParentTable.ItemContainerManager).
                            NotifyTreeNodeExpanded(this);
                    OnExpanded();
                }
                else
                {
                    ((AdvTreeItemContainerManager)ParentTable.ItemContainerManager).
                            NotifyTreeNodeCollapsed(this);
                    OnCollapsed();
                }
            }
            else if (IsConnectedTemporarily)
            {
                if (newIsExpanded)
                {
                    ((AdvTreeItemContainerManager)ParentTable.ItemContainerManager).
                            NotifyTreeNodeExpanded(this);
                }
                else
                {
                    ((AdvTreeItemContainerManager)ParentTable.ItemContainerManager).
                            NotifyTreeNodeCollapsed(this);
                }
            }
        }

        // Checked and Unchecked fire only for connected nodes and only for true or false. A change
        // to indeterminate only changes the visual state.
        private void HandleIsCheckedChanged(bool? newIsChecked)
        {
            if (!IsConnected)
                return;

            GoToIsCheckedState();

            if (newIsChecked == null)
                return;

            if (newIsChecked.Value)
                OnChecked();
            else
                OnUnchecked();
        }

        #endregion//End Other

        #endregion//End Private Methods Members

        #region State Transitions

        private void GoToExpandedState()
        {
            VisualStateManager.GoToState(this, IsExpanded ? "Expanded" : "Collapsed", true);
        }

        // Maps the tree's SelectionBoxType to a state name, treating any value other than None or
        // Contained as Full, then repositions the box elements.
        private void GoToSelectionBoxState(bool connecting)
        {
            if ((!connecting && !IsConnected) || ParentTree == null)
                return;

            var boxType = ParentTree.SelectionBoxType;
            string state;
            if (boxType == AdvTreeSelectionBoxType.None)
                state = "NoSelectionBox";
            else if (boxType == AdvTreeSelectionBoxType.Contained)
                state = "ContainedSelectionBox";
            else
                state = "FullSelectionBox";

            VisualStateManager.GoToState(this, state, false);
            SetupSelectionBox();
        }

        private void GoToHasItemsState()
        {
            if (!_IsTemplateApplied)
                return;
            VisualStateManager.GoToState(this, HasItems ? "HasItems" : "NoItems", false);
        }

        private void GoToHasCellsState()
        {
            VisualStateManager.GoToState(this, HasCells ? "HasCells" : "NoCells", false);
        }

        private void GoToIsCheckedState()
        {
            if (IsChecked != null)
                VisualStateManager.GoToState(this, IsChecked.Value ? "Checked" : "Unchecked", true);
            else
                VisualStateManager.GoToState(this, "Indeterminant", true);
        }

        // Positions the background, highlight and grid line elements. Full boxes extend left by
        // TreeIndent to cover the indent space. Other boxes either bind the highlight margin and
        // span the cell columns, or sit at the node's left edge. With cells, a right margin of the
        // grid line width is kept in Contained mode or when the parent shows its own columns. A
        // NaN TreeIndent skips all positioning.
        private void SetupSelectionBox()
        {
            if (double.IsNaN(TreeIndent))
                return;

            var boxType = ParentTree.SelectionBoxType;
            double rightMargin = 0;

            if (CellDefinitions != null)
            {
                // If the parent node also uses the columns presenter, then we need to shift ourselves to the right of the parent.
                // If this is a ContainedSelectionBox, then the selection box will only be relative to the columns
                if (boxType == AdvTreeSelectionBoxType.Contained || ParentNode != null && ParentNode._ColumnsPresenter != null)
                    rightMargin = CellDefinitions.GridLineWidth; // we only "stretch" to drawing the grid line if enabled
            }

            // We stay indented with children and the highlight box fills in the space that we offset
            var background = GetTemplateChild("Background") as FrameworkElement;
            if (background != null)
            {
                background.Margin = new Thickness(-TreeIndent, 0, rightMargin, 0);
            }

            var gridline = GetTemplateChild("GridLine") as FrameworkElement;
            if (boxType == AdvTreeSelectionBoxType.Full)
            {
                // We offset outside our logical bounds to fill the indent space
                var indentSpaceMargin = -TreeIndent;
                var margin = new Thickness(indentSpaceMargin, 0, rightMargin, 0);
                if (_Highlights != null)
                {
                    _Highlights.SetValue(MarginProperty, margin);
                    _Highlights.ClearValue(Grid.ColumnSpanProperty);
                    _Highlights.ClearValue(Grid.ColumnProperty);
                }

                if (gridline != null)
                {
                    gridline.Margin = margin;
                    gridline.ClearValue(Grid.ColumnSpanProperty);
                }
            }
            else
            {
                // colSpan counts every grid column up to and including the cell panel, so the
                // highlight spans from column 0 across the cells. Example: a cell panel at column
                // 2 spanning 1 gives 3.
                var colSpan = HasCells && CellPanel != null ? Grid.GetColumnSpan(CellPanel) + Grid.GetColumn(CellPanel) : 0;
                if (_Highlights != null)
                {
                    if (colSpan > 0)
                    {
                        _Highlights.SetBinding(MarginProperty, GetHighlightsMarginBinding());
                        Grid.SetColumnSpan(_Highlights, colSpan);
                        Grid.SetColumn(_Highlights, 0);
                    }
                    else
                    {
                        //we may have gotten the wrong definitions the first time, try to revert to zero
                        _Highlights.Margin = new Thickness(0, 0, rightMargin, 0);
                        _Highlights.ClearValue(Grid.ColumnProperty);
                        _Highlights.ClearValue(Grid.ColumnSpanProperty);
                    }
                }

                if (gridline != null)
                {
                    // The grid line depends on the parent's root-line setting, which is why
                    // EnsureChildSelectionBoxForRootLine refreshes the children.
                    var showrootLines = ParentNode != null ? ParentNode.ShowRootLines : ParentTree.ShowRootLines;
                    // Make sure if we don't have root lines on, we draw the grid line to the far left for the indentation space
                    if (!showrootLines)
                        gridline.Margin = new Thickness(-TreeIndent, 0, 0, 0);
                    else
                        gridline.ClearValue(MarginProperty);
                    if (colSpan > 0)
                    {
                        Grid.SetColumnSpan(gridline, colSpan);
                    }
                    else
                    {
                        gridline.ClearValue(Grid.ColumnSpanProperty);
                    }
                }
            }
        }

        // The left margin follows both this node's Indent and the Expander's Clip. The Expander is
        // found by element name in the scope where the binding is applied.
        private MultiBinding GetHighlightsMarginBinding()
        {
            if (_HighlightsMarginBinding != null)
                return _HighlightsMarginBinding;

            var indentBinding = new Binding
            {
                Source = this,
                Path = new PropertyPath("Indent")
            };

            var clipBinding = new Binding
            {
                ElementName = "Expander",
                Path = new PropertyPath("Clip"),
            };

            _HighlightsMarginBinding = new MultiBinding();
            _HighlightsMarginBinding.Bindings.Add(indentBinding);
            _HighlightsMarginBinding.Bindings.Add(clipBinding);
            if (_HighlightsMarginConverter == null)
                _HighlightsMarginConverter = new HighlightsMarginConverter();
            _HighlightsMarginBinding.Converter = _HighlightsMarginConverter;
            _HighlightsMarginBinding.ConverterParameter = this;
            return _HighlightsMarginBinding;
        }

        // Left margin is the expander's clipped width when a clip is set, otherwise Indent, plus
        // 1. The right margin follows the same rule as SetupSelectionBox. Example: Indent 19 and a
        // clip 12 wide give 19 - (19 - 12) = 12, so the left margin is 13.
        private class HighlightsMarginConverter : IMultiValueConverter
        {
            public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                var indent = (double)values[0];
                var clip = (Geometry)values[1];
                if (clip != null)
                {
                    indent -= (indent - clip.Bounds.Width);
                }

                double rightSideMargin = 0;
                var node = (AdvTreeNode)parameter;
                if (node.CellDefinitions != null)
                {
                    if (node.SelectionBoxType == AdvTreeSelectionBoxType.Contained || node.ParentNode != null && node.ParentNode._ColumnsPresenter != null)
                        rightSideMargin = node.CellDefinitions.GridLineWidth;
                }

                return new Thickness(indent + 1, 0, rightSideMargin, 0);
            }

            /// <summary>
            /// The binding is one-way, so converting back returns an empty array.
            /// </summary>
            public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
            {
                return new object[0];
            }
        }
        #endregion//End State Transitions        
    }
}

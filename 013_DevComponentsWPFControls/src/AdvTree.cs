/*
 * Provides a hierarchical, column-capable tree control built on the tabular row infrastructure.
 * Rows and group headers are AdvTreeNode containers owned by an AdvTreeItemContainerManager, which
 * this class creates lazily and casts back to for flattened-index lookups, extent sizes and
 * expansion work. Selection is restricted by MultiSelectRule flags, checked against the hierarchy
 * level and parent item recorded when the current row or cell selection changes. Keyboard paging,
 * node lookup, expansion and removal go through flattened indexes, where each visible row in
 * expanded order has one index. Looking up a node's index expands its collapsed ancestors as a
 * side effect.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Threading;
using DevComponents.WPF;
using System.Collections.Specialized;
using System.Windows.Controls.Primitives;
using System.ComponentModel;

namespace DevComponents.WPF.Controls
{
	#region AdvTree
	[ContentProperty("Items")]
	[DesignTimeVisible(true)]
	public class AdvTree:AdvTabularControl, ITreedItemsControl, IItemsControl, IItemsHost
	{
		#region Static Constructor
		/// <summary>
		/// Points the default style key at AdvTree so the theme style for this type is used, and
		/// turns off highlighting of the selected cell's column header by default for this control
		/// only.
		/// </summary>
		static AdvTree()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(AdvTree), new FrameworkPropertyMetadata(typeof(AdvTree)));
			HighlightSelectedCellColumnHeaderProperty.OverrideMetadata(typeof(AdvTree), new FrameworkPropertyMetadata(false));
		}
		#endregion
		#region Constructor
		public AdvTree()
		{
			// Selected items are not kept in selection order for this control.
			this.MaintainOrderOfSelectedItems = false;
			// Child nodes raise ItemsChangedEvent as a routed event, so one handler here sees
			// removals at any depth and can drop removed items from the selection.
			this.AddHandler(AdvTreeNode.ItemsChangedEvent, new ItemsChangedRoutedEventHandler(HandleChildNodeItemsChanged));
		}
		#endregion

		#region Static Resources
		/// <summary>
		/// Keys the theme resources use for the tree's brushes, padding, scroll viewer style and
		/// column header templates.
		/// </summary>
		public static readonly ComponentResourceKey BorderThicknessKey = new ComponentResourceKey(typeof(AdvTree), "BorderThicknessKey");
		public static readonly ComponentResourceKey BorderBrushKey = new ComponentResourceKey(typeof(AdvTree), "BorderBrushKey");
		public static readonly ComponentResourceKey BackgroundKey = new ComponentResourceKey(typeof(AdvTree), "BackgroundKey");
		public static readonly ComponentResourceKey PaddingKey = new ComponentResourceKey(typeof(AdvTree), "PaddingKey");
		public static readonly ComponentResourceKey ScrollViewerStyleKey = new ComponentResourceKey(typeof(AdvTree), "ScrollViewerStyleKey");
		public static readonly ComponentResourceKey ColumnHeaderDropAdornerTemplateKey = new ComponentResourceKey(typeof(AdvTree), "ColumnHeaderDropAdornerTemplateKey");
		public static readonly ComponentResourceKey ColumnHeaderDragAdornerTemplateKey = new ComponentResourceKey(typeof(AdvTree), "ColumnHeaderDragAdornerTemplateKey");
		public static readonly ComponentResourceKey ColumnHeaderBackgroundKey = new ComponentResourceKey(typeof(AdvTree), "ColumnHeaderBackgroundKey");
		public static readonly ComponentResourceKey ColumnPaddingKey = new ComponentResourceKey(typeof(AdvTree), "ColumnPaddingKey");
		public static readonly ComponentResourceKey ColumnForegroundKey = new ComponentResourceKey(typeof(AdvTree), "ColumnForegroundKey");
		public static readonly ComponentResourceKey GridLineBrushKey = new ComponentResourceKey(typeof(AdvTree), "GridLineBrushKey");
		#endregion

		#region ContainerManager
		private AdvTreeItemContainerManager _ItemContainerManager;

		public override ItemContainerManager ItemContainerManager
		{
			// Created on first access and reused afterwards; other members cast this property to
			// AdvTreeItemContainerManager, which works because this getter only ever returns that
			// type.
			get { return _ItemContainerManager ?? (_ItemContainerManager = new AdvTreeItemContainerManager(this)); }
		}
		#endregion


		protected override AdvRowControl GetContainerForItemOverride()
		{
			// Every row container is an AdvTreeNode; the casts to AdvTreeNode in selection and
			// removal code depend on this.
			return new AdvTreeNode();
		}

		#region GroupProvider

		public override bool CanGroup
		{
			get { return true; }
		}

		protected override FrameworkElement GetContainerForGroup()
		{
			// Group headers are also AdvTreeNode instances, so grouped and ungrouped rows share
			// one container type.
			return new AdvTreeNode();
		}

		#endregion

		#region ITreedItemsControl Implementation

		private ColumnDefinitionCollection _EffectiveColumnDefinitions;

		ColumnDefinitionCollection ITreedItemsControl.EffectiveColumnDefinitions
		{
			get { return _EffectiveColumnDefinitions; }
		}

		protected internal override bool CellSelectInternal
		{
			get { return CellSelect; }
		}

		/// <summary>
		/// While grouping, the tree's own ColumnDefinitions are always applied, whatever was passed
		/// in, and the same-collection shortcut is skipped. Otherwise it returns false without work
		/// when the collection is already the effective one. It then records the collection and
		/// returns the result of applying it to Items.
		/// </summary>
		bool ITreedItemsControl.EnsureEffectiveColumnDefinitions(ColumnDefinitionCollection columns)
		{
			if (IsGrouping)
				columns = ColumnDefinitions;
			else if (columns == _EffectiveColumnDefinitions)
				return false;

			return Items.SetActiveColumnDefinitions(_EffectiveColumnDefinitions = columns);
		}

		int ITreedItemsControl.HierarchyLevel
		{
			// Root items sit at level 0; nested nodes report deeper levels.
			get { return 0; }
		}
		#endregion

		#region Virtualization
		internal VirtualizingTreePanel TreePanel
		{
			get
			{
				// Null when the items host is some other panel type.
				return ItemsHost as VirtualizingTreePanel;
			}
		}

		public int VirtualizingCacheSize
		{
			get { return ((AdvTreeItemContainerManager)this.ItemContainerManager).VirtualizedNodeCacheSize; }
			set { ((AdvTreeItemContainerManager)this.ItemContainerManager).VirtualizedNodeCacheSize = value; }
		}

		public IEnumerable<AdvTreeNode> ExistingNodes
		{
			get
			{
				// Returns an empty sequence when there are no items, without asking the container
				// manager.
				if (!HasItems)
					return Enumerable.Empty<AdvTreeNode>();

				return ((AdvTreeItemContainerManager)this.ItemContainerManager).ExistingTreeNodes;
			}
		}

		public override IEnumerable<AdvRowControl> ExistingRows
		{
			get
			{
				return ExistingNodes;
			}
		}

		protected override bool HandlesScrolling
		{
			get { return true; }
		}

		[Browsable(false)]
		public int FirstVisibleNodeIndex
		{
			get 
			{
				// Returns -1 when the tree has no items, so callers can tell an empty tree from a
				// valid index.
				if (!HasItems)
					return -1;

				return ((AdvTreeItemContainerManager)this.ItemContainerManager).FirstVisibleTreeIndex; 
			}
		}

		[Browsable(false)]
		public int LastVisibleNodeIndex
		{
			get
			{
				// Same -1 rule as FirstVisibleNodeIndex.
				if (!HasItems)
					return -1;

				return ((AdvTreeItemContainerManager)this.ItemContainerManager).LastVisibleTreeIndex;
			}
		}

		/// <summary>
		/// Gets the logical extent.
		/// </summary>
		/// <remarks>
		/// Indicates expanded nodes only.
		/// </remarks>
		/// <value>The extent.</value>
		public override int LogicalExtent
		{
			get
			{
				// An empty tree has an extent of 0 instead of going to the container manager.
				if (!HasItems)
					return 0;

				return ((AdvTreeItemContainerManager)this.ItemContainerManager).GetLogicalExtent();
			}
		}
		#endregion

		#region Style Properties
		/// <summary>Identifies the CalculateFullExtentOnLoad dependency property.</summary>
		public static readonly DependencyProperty CalculateFullExtentOnLoadProperty =
			DependencyProperty.Register("CalculateFullExtentOnLoad", typeof(bool), typeof(AdvTree), new UIPropertyMetadata(true));
		/// <summary>
		/// Gets or sets whether the full vertical extent should be calculated when the tree loads data.
		/// </summary>
		[Description("Get or set whether the full vertical extent should be calculated when the tree loads data."), Browsable(true), Category("Behavior")]
		public bool CalculateFullExtentOnLoad
		{
			get { return (bool)GetValue(CalculateFullExtentOnLoadProperty); }
			// SetCurrentValue changes the value without replacing a binding or style setter on the
			// property, unlike the SetValue used by MultiSelectRule and the other properties
			// below.
			set { this.SetCurrentValue(CalculateFullExtentOnLoadProperty, value); }
		}

		#region ItemTemplate
		/// <summary>Identifies the ItemTemplate dependency property.</summary>
		public static readonly DependencyProperty ItemTemplateProperty =
			DependencyProperty.Register("ItemTemplate", typeof(DataTemplate), typeof(AdvTree),
			new UIPropertyMetadata((PropertyChangedCallback)null));
		/// <summary>
		/// Gets or sets the DataTemplate used to display each item. (This is a dependency property.)
		/// </summary>
		[Description("DataTemplate for"), Category("View"), Browsable(true)]
		public DataTemplate ItemTemplate
		{
			get { return (DataTemplate)GetValue(ItemTemplateProperty); }
			set { SetCurrentValue(ItemTemplateProperty, value); }
		}
		#endregion
		#region ItemTemplateSelector
		/// <summary>Identifies the ItemTemplateSelector dependency property.</summary>
		public static readonly DependencyProperty ItemTemplateSelectorProperty =
			DependencyProperty.Register("ItemTemplateSelector", typeof(DataTemplateSelector), typeof(AdvTree),
			new UIPropertyMetadata((PropertyChangedCallback)null));
		/// <summary>
		/// Gets or sets custom logic for choosing a template used to display each item. (This is a dependency property.)
		/// </summary>
		[Browsable(false)]
		public DataTemplateSelector ItemTemplateSelector
		{
			get { return (DataTemplateSelector)GetValue(ItemTemplateSelectorProperty); }
			set { SetCurrentValue(ItemTemplateSelectorProperty, value); }
		}
		#endregion

		#region MultiSelectRule
		/// <summary>Identifies the MultiSelectRule dependency property.</summary>
		public static readonly DependencyProperty MultiSelectRuleProperty =
			DependencyProperty.Register("MultiSelectRule", typeof(AdvTreeMultiSelectRule), typeof(AdvTree),
			new UIPropertyMetadata(AdvTreeMultiSelectRule.AnyNode,
			delegate(DependencyObject s, DependencyPropertyChangedEventArgs e)
			{
				((AdvTree)s).HandleMultiSelectRuleChanged();
			}));

		/// <summary>
		/// Gets or sets which nodes can be selected together. (This is a dependency property.)
		/// </summary>
		[Category("AdvTree"), Browsable(true), Description("Determines what nodes can be selected together when SelectionMode is either Multiple or Extended")]
		public AdvTreeMultiSelectRule MultiSelectRule
		{
			get { return (AdvTreeMultiSelectRule)GetValue(MultiSelectRuleProperty); }
			// Changing the rule runs HandleMultiSelectRuleChanged, which clears the current
			// selection, so no existing selection has to satisfy the new rule.
			set { SetValue(MultiSelectRuleProperty, value); }
		}
		#endregion

		/// <summary>Identifies the SelectionBoxType dependency property.</summary>
		public static readonly DependencyProperty SelectionBoxTypeProperty =
			DependencyProperty.RegisterAttached("SelectionBoxType", typeof(AdvTreeSelectionBoxType), typeof(AdvTree),
			new FrameworkPropertyMetadata(AdvTreeSelectionBoxType.Contained));
		/// <summary>
		/// Gets or sets the how the selection rectangle is drawn for selected nodes. (This is a dependency property.)
		/// </summary>
		[Category("AdvTree"), Browsable(true), Description("Determines how selected items are highlighted.")]
		public AdvTreeSelectionBoxType SelectionBoxType
		{
			// The property is registered as attached, but this wrapper reads and writes it on the
			// tree itself; nodes read it through InvalidateSelectionBoxState in UpdateVisualStyle.
			get { return (AdvTreeSelectionBoxType)GetValue(SelectionBoxTypeProperty); }
			set { SetValue(SelectionBoxTypeProperty, value); }
		}

		#region ShowRootLines
		/// <summary>Identifies the ShowRootLines dependency property.</summary>
		public static readonly DependencyProperty ShowRootLinesProperty =
			DependencyProperty.Register("ShowRootLines", typeof(bool), typeof(AdvTree),
			new FrameworkPropertyMetadata(false));

		/// <summary>
		/// Gets or sets whether root node lines are drawn. (This is a dependency property.)
		/// </summary>
		[Browsable(true), Category("AdvTree"), Description("Determines whether connecting lines between parent and child nodes are drawn.")]
		public bool ShowRootLines
		{
			get { return (bool)GetValue(ShowRootLinesProperty); }
			set { SetValue(ShowRootLinesProperty, value); }
		}
		#endregion

		#region CellSelect
		/// <summary>Identifies the CellSelect dependency property.</summary>
		public static readonly DependencyProperty CellSelectProperty =
			DependencyProperty.Register("CellSelect", typeof(bool), typeof(AdvTree),
			new UIPropertyMetadata(false,
			delegate(DependencyObject s, DependencyPropertyChangedEventArgs e)
			{
				((AdvTree)s).HandleCellSelectChanged();
			}));
		/// <summary>
		/// Gets or sets a value indicating whether cell selection is allowed. (This is a dependency property.)
		/// </summary>
		[Browsable(true), Category("Behavior"), Description("Get or Set whether cell selection is enabled. Ignored if no CellDefinitions are defined.")]
		public bool CellSelect
		{
			get { return (bool)GetValue(CellSelectProperty); }
			// A change clears the current selection, because row and cell selections are tracked
			// separately.
			set { SetValue(CellSelectProperty, value); }
		}
		#endregion
		#region DoubleClickExpandsNode
		/// <summary>Identifies the DoubleClickExpandsNode dependency property.</summary>
		public static readonly DependencyProperty DoubleClickExpandsNodeProperty =
			DependencyProperty.Register("DoubleClickExpandsNode", typeof(bool), typeof(AdvTree),
			new UIPropertyMetadata(true));
		/// <summary>
		/// Gets or sets a value that indicates whether double clicking a node toggles its expanded state. (This is a dependency property.)
		/// </summary>
		[Description("Determines whether double clicking on a node toggles its IsExpanded state."), Category("Behavior"), Browsable(true)]
		public bool DoubleClickExpandsNode
		{
			get { return (bool)GetValue(DoubleClickExpandsNodeProperty); }
			set { SetValue(DoubleClickExpandsNodeProperty, value); }
		}
		#endregion
		#endregion

		protected override void OnInitialized(EventArgs e)
		{
			base.OnInitialized(e);
			// The Foreground follows the cell foreground resource only when that resource can be
			// found, so a theme without it leaves the inherited Foreground in place.
			if (TryFindResource(AdvTreeCell.ForegroundKey) != null)
				SetResourceReference(ForegroundProperty, AdvTreeCell.ForegroundKey);
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// The column header row is shown only when a template part for it exists and column
			// definitions are set.
			if (ColumnsPresenter != null && ColumnDefinitions != null)
				ColumnsPresenter.Visibility = Visibility.Visible;
		}


		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Paging and Ctrl+Home/End need the scroll viewer; without one, every key is left
			// unhandled and is not passed to the base either.
			if (ScrollViewer == null) return;
			if (e.Key == Key.Next)
			{
				// Move view down the height of the viewable area.
				e.Handled = true;
				// PageDown moves one viewport down, then steps back one unit so the last visible
				// row stays in view. With offset 10 and viewport 25 in logical mode, the result is
				// 34.
				double vertOffset = ScrollViewer.VerticalOffset + ScrollViewer.ViewportHeight;
				if (ScrollViewer.CanContentScroll)
				{
					// With content scrolling the offsets count rows, so one unit is one row.
					vertOffset--;
				}
				else
				{
					// In pixel scrolling, the step back is ExtentHeight divided by the manager's
					// full extent. For example, an extent height of 2000 over a full extent of 100
					// subtracts 20.
					double onePixelOfPhysical = ScrollViewer.ExtentHeight / ((AdvTreeItemContainerManager)ItemContainerManager).GetFullExtent(null);
					vertOffset -= onePixelOfPhysical;
				}
				// Clamps to the largest valid offset. With extent 100 and viewport 25, an offset
				// of 90 becomes 75.
				if (vertOffset > ScrollViewer.ExtentHeight - ScrollViewer.ViewportHeight)
				{
					vertOffset = ScrollViewer.ExtentHeight - ScrollViewer.ViewportHeight;
				}
				ScrollViewer.ScrollToVerticalOffset(vertOffset);
			}
			else if (e.Key == Key.Prior)
			{
				// Move view up the height of the viewable area.
				e.Handled = true;
				// PageUp mirrors PageDown: it moves one viewport up, adds back one unit so the top
				// row stays visible, and is clamped at 0.
				double vertOffset = ScrollViewer.VerticalOffset - ScrollViewer.ViewportHeight;
				if (ScrollViewer.CanContentScroll)
				{
					vertOffset++;
				}
				else
				{
					double onePixelOfPhysical = ScrollViewer.ExtentHeight / ((AdvTreeItemContainerManager)ItemContainerManager).GetFullExtent(null);
					vertOffset += onePixelOfPhysical;
				}
				if (vertOffset < 0.0)
				{
					vertOffset = 0.0;
				}
				ScrollViewer.ScrollToVerticalOffset(vertOffset);
			}
			else if ((e.Key == Key.Home) && (Keyboard.Modifiers == ModifierKeys.Control))
			{
				// Navigate to first item.
				e.Handled = true;
				ScrollViewer.ScrollToHome();
				// Selection is deferred to ContextIdle so the panel can realize the containers at
				// the new scroll position; the lambda exits quietly if no node exists at index 0.
				Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action(() =>
				{
					var node = this.GetNodeAt(0);
					if (node == null)
						return;
					node.IsSelected = true;
					node.Focus();
				}));
			}
			else if ((e.Key == Key.End) && (Keyboard.Modifiers == ModifierKeys.Control))
			{
				// Navigate to last item.
				e.Handled = true;
				// The end of the list is scrolled to first, and the last node is selected once
				// layout has settled, as for Ctrl+Home.
				ScrollViewer.ScrollToEnd();
				Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action(() =>
				{
					// The last index comes from the logical extent, which counts rows under both
					// logical and physical scrolling.
					var node = this.GetNodeAt(this.LogicalExtent - 1);
					if (node == null)
						return;
					node.IsSelected = true;
					node.Focus();
				}));
			}
			// Only keys this override did not consume reach the base implementation.
			if (!e.Handled)
				base.OnKeyDown(e);
		}
		#region IndexOf/ContainerFromIndex
		public override int IndexFromItem(object item)
		{
			var manager = this.ItemContainerManager as AdvTreeItemContainerManager;
			// Returns -1 when the item has no container or the manager is of another type. The
			// index lookup that follows can expand collapsed ancestors.
			var node = manager == null ? null : manager.ContainerFromItemInternal(item, true, false);
			if (node == null)
				return -1;
			return IndexFromContainer(node);
		}

		public override int IndexFromContainer(AdvRowControl node)
		{
			// Goes through GetFlattenedIndexOfNode, so asking for an index expands every collapsed
			// ancestor of the node.
			return IndexOf((AdvTreeNode)node);
		}

		public override AdvRowControl ContainerFromIndex(int index, bool create = false)
		{
			// The index is a flattened position among expanded rows; when create is true the
			// manager may realize a container that is not currently present.
			return ((AdvTreeItemContainerManager)this.ItemContainerManager).GetNodeAtFlattenedIndex(index, create);
		}
		#endregion
		#region Selection Rule Implementation and Tracking

		protected override bool CanAddtoCurrentSelection(AdvRowControl selectedRow)
		{
			// The base checks run first, then each MultiSelectRule flag that is set. When nothing
			// is selected yet, every flag passes, so the first selection is always allowed.
			if (!base.CanAddtoCurrentSelection(selectedRow))
				return false;

			var node = (AdvTreeNode)selectedRow;
			var item = selectedRow.Item;
			var selectedItem = SelectedItem;
			var res = true;

			if ((this.MultiSelectRule & AdvTreeMultiSelectRule.SameParent) == AdvTreeMultiSelectRule.SameParent)
			{
				// Root nodes have no parent node, so the tree object itself stands in as their
				// parent item, matching what OnSelectedItemChanged records.
				res = selectedItem == null || ((node.ParentNode != null && node.ParentNode.Item == _CurrentSelectionParentItem) || (node.ParentNode == null && _CurrentSelectionParentItem == (object)this));
			}
			if (res && (this.MultiSelectRule & AdvTreeMultiSelectRule.SameLevel) == AdvTreeMultiSelectRule.SameLevel)
			{
				res = (selectedItem == null ? true : node.HierarchyLevel == _CurrentSelectionHierarchyLevel);
			}
			if (res && (this.MultiSelectRule & AdvTreeMultiSelectRule.SameType) == AdvTreeMultiSelectRule.SameType)
			{
				// IsInstanceOfType accepts subclasses of the selected item's type. With a Dog
				// already selected, a Puppy deriving from Dog passes, but a plain Animal does not.
				res = (selectedItem == null ? true : selectedItem.GetType().IsInstanceOfType(item));
			}
			return res;
		}

		/// <summary>
		/// Cell counterpart of the row rule check. It compares against the selected cell's data,
		/// and SameColumn additionally requires the same cell definition.
		/// </summary>
		protected override bool CanAddtoCurrentSelection(AdvCellControl selectedCell)
		{
			if (!base.CanAddtoCurrentSelection(selectedCell))
				return false;

			var data = SelectedCell;
			var node = (AdvTreeNode)selectedCell.ParentRow;
			var res = true;

			if ((this.MultiSelectRule & AdvTreeMultiSelectRule.SameParent) == AdvTreeMultiSelectRule.SameParent)
			{
				res = data == null || ((node.ParentNode != null && node.ParentNode.Item == _CurrentSelectionParentItem) || (node.ParentNode == null && _CurrentSelectionParentItem == (object)this));
			}
			if (res && (this.MultiSelectRule & AdvTreeMultiSelectRule.SameLevel) == AdvTreeMultiSelectRule.SameLevel)
			{
				res = (data == null ? true : node.HierarchyLevel == _CurrentSelectionHierarchyLevel);
			}
			if (res && (this.MultiSelectRule & AdvTreeMultiSelectRule.SameType) == AdvTreeMultiSelectRule.SameType)
			{
				// The comparison uses the type of the selected cell's row item against this cell's
				// row item, with the same subclass rule as for rows.
				res = (data == null) || data.RowItem.GetType().IsInstanceOfType(node.Item);
			}
			if (res && (this.MultiSelectRule & AdvTreeMultiSelectRule.SameColumn) == AdvTreeMultiSelectRule.SameColumn)
			{
				res = (data == null ? true : data.Definition == selectedCell.CellDefinition);
			}
			return res;
		}

		/// <summary>
		/// Level and parent item of the current selection, used by the SameLevel and SameParent
		/// rules; -1 and null mean nothing is selected.
		/// </summary>
		int _CurrentSelectionHierarchyLevel;
		object _CurrentSelectionParentItem;
		protected override void OnSelectedItemChanged(object oldSelectedItem, object newSelectedItem, AdvRowControl selectedRow)
		{
			base.OnSelectedItemChanged(oldSelectedItem, newSelectedItem, selectedRow);
			var node = (AdvTreeNode)selectedRow;
			if (node != null)
			{
				_CurrentSelectionHierarchyLevel = node.HierarchyLevel;
				// The tree itself is stored as the parent of root nodes, so SameParent can compare
				// root nodes too.
				_CurrentSelectionParentItem = node.ParentNode == null ? (object)this : node.ParentNode.Item;
			}
			else
			{
				_CurrentSelectionHierarchyLevel = -1;
				_CurrentSelectionParentItem = null;
			}
		}

		protected override void OnSelectedCellChanged(AdvCellSelectionData oldSelectedCellData, AdvCellSelectionData newSelectedCellData, AdvCellControl selectedCell)
		{
			base.OnSelectedCellChanged(oldSelectedCellData, newSelectedCellData, selectedCell);
			var cell = (AdvTreeCell)selectedCell;
			if (cell != null)
			{
				_CurrentSelectionHierarchyLevel = cell.ParentNode.HierarchyLevel;
				// The level and parent are taken from the cell's owning node, so the row and cell
				// rules share the same tracking fields.
				_CurrentSelectionParentItem = cell.ParentNode.ParentNode == null ? (object)this : cell.ParentNode.ParentNode.Item;
			}
			else
			{
				_CurrentSelectionHierarchyLevel = -1;
				_CurrentSelectionParentItem = null;
			}
		}
		#endregion

		#region Column Definition Handlers
		protected override void PrepareColumnDefinitions(ColumnDefinitionCollection oldCollection, ColumnDefinitionCollection newCollection)
		{
			base.PrepareColumnDefinitions(oldCollection, newCollection);
			// Detaches from the old collection and drops the grid line brush binding only when
			// that binding points at the old collection, so a brush binding set up elsewhere
			// stays.
			if (oldCollection != null)
			{
				oldCollection.ColumnSortChanged -= ColumnDefinitions_ColumnSortChanged;
				oldCollection.ColumnFilterChanged -= ColumnDefinitions_ColumnFilterChanged;

				var expression = GetBindingExpression(HorizontalGridLineBrushProperty);
				if (expression != null && expression.ParentBinding != null && expression.ParentBinding.Source == oldCollection)
				{
					ClearValue(HorizontalGridLineBrushProperty);
				}
			}

			if (newCollection == null)
				return;

			newCollection.ColumnSortChanged += ColumnDefinitions_ColumnSortChanged;
			newCollection.ColumnFilterChanged += ColumnDefinitions_ColumnFilterChanged;
			// The brush binding goes one way or the other. If the collection has no brush, it
			// binds to the tree's brush. If the collection has one but the tree has none, the tree
			// binds to the collection. When both are set, no binding is made and each keeps its
			// own value.
			if (ColumnDefinitionCollection.GridLineBrushProperty.IsUnsetValue(newCollection, true))
			{
				newCollection.Bind(ColumnDefinitionCollection.GridLineBrushProperty, this, HorizontalGridLineBrushProperty, BindingMode.TwoWay);
			}
			else if (HorizontalGridLineBrushProperty.IsUnsetValue(this, true))
			{
				this.Bind(HorizontalGridLineBrushProperty, newCollection, ColumnDefinitionCollection.GridLineBrushProperty, BindingMode.TwoWay);
			}
		}

		private void ColumnDefinitions_ColumnFilterChanged(object sender, EventArgs e)
		{
			// A relayout is scheduled at Send priority only when no effective column definitions
			// have been recorded.
			if (_EffectiveColumnDefinitions == null)
			{
				((TabularControlItemContainerManager)ItemContainerManager).ScheduleUpdateLayout(DispatcherPriority.Send);
			}
		}

		private void ColumnDefinitions_ColumnSortChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Same rule for sort changes as for filter changes.
			if (_EffectiveColumnDefinitions == null)
			{
				((TabularControlItemContainerManager)ItemContainerManager).ScheduleUpdateLayout(DispatcherPriority.Send);
			}
		}
		#endregion
		#region Remove

		public override void Remove(object item)
		{
			// Does nothing when the item has no container.
			var node = (AdvTreeNode)ContainerFromItem(item);
			if (node == null)
				return;

			// If the current item gets removed move the current selection/active item up.
			if (item == this.ActiveItem)
			{
				// Before removal, focus moves to the node above. If there is none, it moves down
				// to the next sibling, and failing that to the tree itself. The flag passed is
				// true in single selection mode.
				if (!node.NavigateUp(KeyboardNavigationMode.Once,this.SelectionMode == System.Windows.Controls.SelectionMode.Single))
				{
					if (node.NextSibling != null)
					{
						node.NextSibling.NavigateTo(NavigationDirection.Down, this.SelectionMode == System.Windows.Controls.SelectionMode.Single);
					}
					else
					{
						this.Focus();
					}
				}
			}

			// Child nodes are removed through their parent node; root items only through Items,
			// and only when Items can remove. Otherwise the call has no effect.
			if (node.ParentNode != null)
			{
				node.ParentNode.Remove(node.Item);
			}
			else if (Items.CanRemove)
			{
				Items.Remove(item);
			}
		}
		#endregion

		public double BringIntoView(AdvTreeNode node, bool includeExpandedChildNodes)
		{
			double returnValue = 0;
			var index = IndexFromContainer(node);
			// When asked and the node is expanded, the row at the node's index plus its ItemCount
			// is scrolled into view first, then the node itself. For example, index 5 with 3 items
			// scrolls to 8, then to 5. The two returned values are summed.
			if (includeExpandedChildNodes && node.IsExpanded)
				returnValue = BringIntoView(index + node.ItemContainerManager.ItemCount);

			returnValue += BringIntoView(index);
			return returnValue;
		}

		/// <summary>
		/// Removes the specified node.
		/// </summary>
		/// <param name="node">Node to remove.</param>
		/// <exception cref="System.ArgumentNullException">node</exception>
		public void Remove(AdvTreeNode node)
		{
			// Unlike Remove(object), this removes by the node's position in its parent's container
			// manager or in the root Items, without moving focus first.
			if (node == null)
				throw new ArgumentNullException("node");
			if (node.ParentNode != null)
			{
				node.ParentNode.Items.RemoveAt(node.ParentNode.ItemContainerManager.IndexFromContainer(node));
			}
			else
			{
				Items.RemoveAt(this.ItemContainerManager.IndexFromContainer(node));
			}
		}

		public void CollapseAll(bool deep)
		{
			var ctnMgr = this.ItemContainerManager as AdvTreeItemContainerManager;
			if (ctnMgr == null)
				return;
			// Layout is suspended so each collapse does not trigger its own layout pass; it is
			// resumed after all expanded nodes are collapsed.
			ctnMgr.SuspendLayout();
			var nodes = ctnMgr.GetExpandedNodes(null, true);
			foreach (var node in nodes)
			{
				node.Collapse(deep);
			}
			ctnMgr.ResumeLayout();
		}

		public void ExpandToLevel(int level = 0)
		{
			var ctnMgr = this.ItemContainerManager as AdvTreeItemContainerManager;
			if (ctnMgr == null)
				return;
			// A wait cursor is shown on the hosting window while every container returned by
			// AllContainersTemporary expands to the level, then cleared.
			var window = Window.GetWindow(this);
			if (window != null)
				window.Cursor = Cursors.Wait;
			foreach (var node in ctnMgr.AllContainersTemporary.OfType<AdvTreeNode>())
			{
				node.ExpandToLevel(level);
			}
			if (window != null)
				window.ClearValue(Window.CursorProperty);
		}

		public AdvTreeNode ExpandToItem(object item, AdvTreeNodeSearchMethod method, bool select)
		{
			// Returns null when no node matches; otherwise the node is expanded to, scrolled into
			// view and optionally selected.
			var node = this.FindNode(item, method);
			if (node == null)
				return null;

			return ExpandToNode(node, select);
		}

		public AdvTreeNode ExpandToItem<T>(Predicate<T> itemMatch, AdvTreeNodeSearchMethod method, bool select)
		{
			var node = this.FindNode<T>(itemMatch, method);
			if (node == null)
				return null;

			return ExpandToNode(node, select);
		}

		public AdvTreeNode FindNode(object item, AdvTreeNodeSearchMethod method, bool createIfUnrealized = true, bool? searchCollapsedNodes = null)
		{
			// DataTraversal searches the data through TreeTraversalHelper; other methods ask the
			// container manager and return null if it is not an AdvTreeItemContainerManager.
			if (method == AdvTreeNodeSearchMethod.DataTraversal)
				return TreeTraversalHelper.FindNodeForItem(this, item, createIfUnrealized);

			var manager = this.ItemContainerManager as AdvTreeItemContainerManager;
			if (manager == null)
				return null;

			return manager.ContainerFromItemInternal(item, createIfUnrealized, true, searchCollapsedNodes);
		}

		public AdvTreeNode FindNode<T>(Predicate<T> itemMatch, AdvTreeNodeSearchMethod method, bool createIfUnrealized = true)
		{
			if(method==AdvTreeNodeSearchMethod.DataTraversal)
				return TreeTraversalHelper.FindNodeForItem(this, itemMatch, createIfUnrealized);

			var manager = this.ItemContainerManager as AdvTreeItemContainerManager;
			if (manager == null)
				return null;

			return manager.FindContainerForItem<T>(itemMatch, createIfUnrealized, true);
		}

		public bool IsItemSelected(object item)
		{
			// In single selection mode only SelectedItem counts; otherwise SelectedItems is
			// checked.
			if (this.SelectionMode == SelectionMode.Single)
				return this.SelectedItem == item; 
			return this.SelectedItems != null && this.SelectedItems.Contains(item);
		}

		public AdvTreeNode GetNodeAt(Point position)
		{
			// Hit-tests at the point and returns the AdvTreeNode found there.
			return new HitTestHelper<AdvTreeNode>().FindOne(this, position);
		}

		public AdvTreeNode GetNodeAtVerticalPosition(double y)
		{
			// Hit-tests a horizontal line across the full width of the control at y, so any x
			// position on that row finds the node.
			var geometry = new LineGeometry(new Point(0, y), new Point(this.ActualWidth, y));
			return new HitTestHelper<AdvTreeNode>().FindOne(this, geometry);
		}

		public AdvTreeNode GetNodeAt(int index, bool create = false)
		{
			return ((AdvTreeItemContainerManager)this.ItemContainerManager).GetNodeAtFlattenedIndex(index, create);
		}

		public int IndexOf(AdvTreeNode node)
		{
			return GetFlattenedIndexOfNode(node);
		}

		public void EnsureAccurateExtent(AdvTreeNodeSearchMethod method, string itemsSourceBindingPath = null, string isExpandedBindingPath = null)
		{
			if (method == AdvTreeNodeSearchMethod.DataTraversal)
			{
				// Data traversal needs the binding paths for a node's ItemsSource and IsExpanded.
				// Missing paths are read from the first realized container's bindings. The method
				// returns silently when no container is realized, and throws when grouping or when
				// a binding or its path is missing.
				if (IsGrouping)
					throw new InvalidOperationException("Operation using Data traversal is not supported when grouping.");
				if (itemsSourceBindingPath == null || isExpandedBindingPath == null)
				{
					var container = ItemContainerManager.RealizedContainers.FirstOrDefault();
					if (container == null)
						return;
					if (itemsSourceBindingPath == null)
					{
						var expression = container.GetBindingExpression(ItemsSourceProperty);
						if (expression != null && expression.ParentBinding.Path != null)
							itemsSourceBindingPath = expression.ParentBinding.Path.Path;
					}
					if (itemsSourceBindingPath == null)
						throw new InvalidOperationException("Either there is no binding for a node's ItemsSource or the binding does not have a path defined.");
					if (isExpandedBindingPath == null)
					{
						var expression = container.GetBindingExpression(AdvTreeNode.IsExpandedProperty);
						if (expression != null && expression.ParentBinding.Path != null)
							isExpandedBindingPath = expression.ParentBinding.Path.Path;
					}
					if (isExpandedBindingPath == null)
						throw new InvalidOperationException("Either there is no binding for a node's IsExpanded property or the binding does not have a path defined.");
				}

				((AdvTreeItemContainerManager)ItemContainerManager).EnsureAccurateExtent(itemsSourceBindingPath, isExpandedBindingPath);
			}
			else
			{
				((AdvTreeItemContainerManager)ItemContainerManager).EnsureAccurateExtent();
			}
		}
		#region Private Implementation

		private int GetFlattenedIndexOfNode(AdvTreeNode node)
		{
			var ctnMgr = this.ItemContainerManager as AdvTreeItemContainerManager;
			if (ctnMgr == null)
				return -1;

			// Set when any ancestor had to be expanded here, so the extent is recomputed only in
			// that case before the index is read.
			bool expanded = false;
			var parent = node.ParentNode;
			while (parent != null)
			{
				if (!parent.IsExpanded)
				{
					expanded = true;
					// Expands each collapsed ancestor, so the node becomes part of the flattened
					// list; this is a lasting change visible to the user.
					parent.IsExpanded = true;
				}
				parent = parent.ParentNode;
			}

			if (expanded)
				ctnMgr.EnsureAccurateExtent();
			return ctnMgr.GetFlattenedIndexOf(node);
		}

		private AdvTreeNode ExpandToNode(AdvTreeNode node, bool select)
		{
			var item = node.Item;
			// The item is remembered first because scrolling into view can let virtualization
			// reuse the node for another item.
			var index = GetFlattenedIndexOfNode(node);
			BringIntoView(index);

			if (node.Item != item) // Check to see if virtualization collected the node again.
				node = this.ContainerFromIndex(index, true) as AdvTreeNode;

			if(select)
				node.IsSelected = true;

			return node;
		}

		private void HandleChildNodeItemsChanged(object sender, ItemsChangedRoutedEventArgs e)
		{
			// Only removals matter; every other change action is ignored.
			if (e.OriginalArgs.Action != System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
				return;
			foreach (var item in e.OriginalArgs.OldItems)
			{
				// Removed items are taken out of SelectedItems in multiple modes and out of
				// SelectedItem in any mode, so no removed item stays selected.
				if (this.SelectionMode != System.Windows.Controls.SelectionMode.Single && this.SelectedItems.Contains(item))
					this.SelectedItems.Remove(item);
				if (this.SelectedItem == item)
					this.SelectedItem = null;
			}
		}

		private void HandleMultiSelectRuleChanged()
		{
			ClearSelection();
		}

		private void HandleCellSelectChanged()
		{
			ClearSelection();
		}
		#endregion

		protected override void UpdateVisualStyle()
		{
			// Only rows that currently exist are refreshed; nodes created later set their
			// selection box state themselves.
			foreach (var node in ExistingRows.OfType<AdvTreeNode>())
			{
				node.InvalidateSelectionBoxState();
			}
		}

		#region IItemsHost Implementation

		bool IItemsHost.IsLoaded
		{
			// Exposes the framework IsLoaded value through the interface.
			get { return IsLoaded; }
		}
		#endregion
	}
	#endregion
}

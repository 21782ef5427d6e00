/*
 * Manages row containers for a tree whose nested levels are shown as one flattened, vertically
 * scrolled list. An extent map records which items are expanded and how many child rows each has,
 * so flattened row indices and the scroll extent can be computed without realizing every node.
 * Each layout pass walks the levels from the scroll offset, reusing, recycling or creating
 * containers, and fills a map from flattened index to visible node. Rows that leave view are
 * virtualized into a small recycle cache. Collection changes and expand or collapse events update
 * the extent map and schedule another pass, and lookups by item, predicate or flattened index may
 * bind temporary containers to unrealized items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevComponents.WPF.Controls;

using System.Windows.Threading;
namespace DevComponents.WPF.Controls
{
   /// <summary>
   /// Item container manager for tree
   /// </summary>
   [Browsable(false)]
   public class AdvTreeItemContainerManager : TabularControlItemContainerManager
   {
      #region Private variables

      /// <summary>
      /// Allows counting of items after which layout is suspended to allow for async loading of containers before
      /// layout is resumed.
      /// </summary>
      public static int AsynchronousLoadingBatchSize = 25;

      /// <summary>
      /// The tree that owns this manager. It is the root host when flattened indices are computed,
      /// and it supplies ActiveItem, AlternationCount, ScrollMode and the items used by the data
      /// traversal.
      /// </summary>
      private readonly AdvTree _Tree;

      /// <summary>
      /// Per-item records of expanded nodes and their child counts. Every flattened-index and
      /// extent calculation in this class reads from it, so expand, collapse and collection changes
      /// must be registered here or row positions drift from the display.
      /// </summary>
      private readonly HierarchicalExtentMap _ExtentMap;
      /// <summary>
      /// While set, the public UpdateLayout returns at once. GetNodeAtFlattenedIndex and
      /// EnsureAccurateExtent set it while they create containers, so that those creations do not
      /// start a nested layout pass.
      /// </summary>
      private bool _SuspendLayout;
      /// <summary>
      /// True once a full traversal has filled the extent map. Collection changes other than moves
      /// and sort updates clear it, and the virtualizing layout then runs EnsureAccurateExtent
      /// again when the tree has CalculateFullExtentOnLoad set.
      /// </summary>
      private bool _IsFullExtentKnown;

      /// <summary>
      /// Property values saved from nodes as they are virtualized, keyed by data item, and written
      /// back onto whichever container next connects to that item.
      /// </summary>
      private readonly StoredContainerValues _StoredValues = new StoredContainerValues();
      /// <summary>
      /// Nodes virtualized out of view and kept for reuse. GetRecycledContainer takes nodes from
      /// it, NotifyConnected removes nodes that come back into use, and CleanUpPostLayout trims it
      /// to VirtualizedNodeCacheSize after each virtualizing pass.
      /// </summary>
      private readonly List<AdvTreeNode> _VirtualizedNodeCache = new List<AdvTreeNode>();
      /// <summary>
      /// Flattened row index to the node shown at that row. Each layout pass clears and refills it,
      /// and it answers index and node lookups for visible rows without walking the tree.
      /// </summary>
      private readonly Dictionary<int, AdvTreeNode> _VisibleContainerToIndexMap = new Dictionary<int, AdvTreeNode>();

      /// <summary>
      /// Remembers, for each hierarchy level, the cell definitions last applied there, so that
      /// effective column definitions are recomputed only when a child brings different ones.
      /// </summary>
      private readonly EffectiveColumnDefinitionsCache _EffectiveColumnDefinitionsCache =
         new EffectiveColumnDefinitionsCache();

      #endregion

      #region Constructor

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="tree"></param>
      public AdvTreeItemContainerManager(AdvTree tree)
         : base(tree)
      {
         _Tree = tree;

         // Eight virtualized nodes are kept for recycling unless a caller changes the size.
         VirtualizedNodeCacheSize = 8;
         // With FirstVisibleTreeIndex at 0, a last index of -1 makes VisibleTreeNodes empty before
         // the first layout pass.
         LastVisibleTreeIndex = -1;
         // Created after the base constructor has run, because the map reads this manager's item
         // count to seed its root record.
         _ExtentMap = new HierarchicalExtentMap(this);
      }

      #endregion

      #region Public members

      /// <summary>
      /// Gets the first visible container across all levels in flattened list item which is pixel-based index.
      /// </summary>
      public int FirstVisibleTreeIndex
      {
         get;
         private set;
      }
      /// <summary>
      /// Gets the last visible container across all levels in flattened list item which is pixel-based index.
      /// Gets -1 if first visible container cannot be determined yet.
      /// </summary>
      public int LastVisibleTreeIndex
      {
         get;
         private set;
      }
      /// <summary>
      /// Returns all of the visible nodes.
      /// </summary>
      public IEnumerable<AdvTreeNode> VisibleTreeNodes
      {
         get
         {
            // Reads the visible map for each index from first to last. Both bounds are set from
            // the map at the end of every layout pass.
            for (int i = FirstVisibleTreeIndex; i <= LastVisibleTreeIndex; i++)
            {
               yield return _VisibleContainerToIndexMap[i];
            }
         }
      }
      /// <summary>
      /// Enumerates all the existing tree nodes all levels.
      /// </summary>
      public IEnumerable<AdvTreeNode> ExistingTreeNodes
      {
         get
         {
            return EnumerateExistingTreeNodes();
         }
      }

      /// <summary>
      /// Gets or sets the maximum size of the virtualized node cache.
      /// </summary>
      public int VirtualizedNodeCacheSize
      {
         get;
         set;
      }

      /// <summary>
      /// Yields realized containers depth-first: each node, then recursively the realized nodes of
      /// its child manager when it has items, whether or not it is expanded. No container is
      /// created.
      /// </summary>
      private IEnumerable<AdvTreeNode> EnumerateExistingTreeNodes(AdvTreeNode parentNode = null)
      {
         ItemContainerManager manager = parentNode != null ? parentNode.ItemContainerManager : this;
         foreach (AdvTreeNode node in manager.RealizedContainers.OfType<AdvTreeNode>())
         {
            yield return node;

            if (node.HasItems)
            {
               foreach (AdvTreeNode childNode in EnumerateExistingTreeNodes(node))
               {
                  yield return childNode;
               }
            }
         }
      }
      /// <summary>
      /// Update item container child element layout.
      /// </summary>
      /// <param name="availableHeightChange">Height from available size change. Differentiates layout from Measure and Arrange passes.</param>
      public override void UpdateLayout(double availableHeightChange = 0.0d)
      {
         ScrollViewer scrollViewer = ScrollViewer;
         // Without a scroll viewer that scrolls by content there is no virtual viewport, so every
         // container under expanded nodes is generated instead.
         if (scrollViewer == null || !scrollViewer.CanContentScroll)
         {
            EnsureAllNodes();
            return;
         }

         // Re-entrant calls are dropped. The flag is reset in finally, so an exception during
         // layout cannot block later passes.
         if (_SuspendLayout || UpdatingLayout)
         {
            return;
         }

         UpdatingLayout = true;

         try
         {
            int loopCount = 0;
            double? updatedVerticalOffset = null;

            double verticalOffset = scrollViewer.VerticalOffset;
            // The inner pass returns false when it moved the offset upward to fill empty space
            // below the last row. The loop then retries from the updated offset, with at most 10
            // passes in total.
            while (!UpdateLayout(verticalOffset, GetAvailableHeight(), availableHeightChange, ref updatedVerticalOffset)
               && ++loopCount < 10)
            {
               if (updatedVerticalOffset.HasValue)
               {
                  verticalOffset = updatedVerticalOffset.Value;
               }
            }
         }
         finally
         {
            UpdatingLayout = false;
         }
      }
      /// <summary>
      /// Gets the container instance from item.
      /// </summary>
      /// <param name="item"></param>
      /// <param name="create"></param>
      /// <returns></returns>
      public override FrameworkElement ContainerFromItem(object item, bool create)
      {
         // searchCollapsed is null, so a miss under expanded nodes is retried through collapsed
         // branches, and a created node has its ancestor chain connected.
         return ContainerFromItemInternal(item, create, true, null);
      }

      /// <summary>
      /// Container virtualizing method.
      /// </summary>
      /// <param name="e"></param>
      protected override void OnContainerVirtualizing(ItemContainerEventArgs e)
      {
         base.OnContainerVirtualizing(e);

         // Only containers that the base class has not already kept go through the tree checks,
         // which may still veto virtualization.
         if (!e.Handled)
         {
            NotifyContainerVirtualizing(e);
         }
      }
      /// <summary>
      /// Returns the sequence of visible containers.
      /// </summary>
      /// <param name="startIndex">Start index in flattened view.</param>
      /// <param name="lastIndex">End index in flattened view.</param>
      /// <returns></returns>
      protected internal override IEnumerable<AdvRowControl> GetContainerSequence(int startIndex, int lastIndex)
      {
         // An empty range yields nothing. Otherwise the first node is fetched or created by
         // flattened index, and each later node is found by walking the tree in display order from
         // it, not by repeated index lookups.
         if (lastIndex < startIndex)
         {
            yield break;
         }

         AdvTreeNode node = GetNodeAtFlattenedIndex(startIndex, true);
         yield return node;

         if (startIndex == lastIndex)
         {
            yield break;
         }

         // The walk tracks the manager of the current level and the index of the next child within
         // that level.
         ItemContainerManager manager = node.ParentNode != null ? node.ParentNode.ItemContainerManager : this;
         int currentContainerIndex = manager.IndexFromContainer(node) + 1;

         using (AdvRowControl.BeginTemporaryConnectionSequence())
         {
            for (int index = startIndex + 1; index <= lastIndex; index++)
            {
               // An expanded node with items is followed by its first child, so the walk descends
               // one level.
               if (node.HasItems && node.IsExpanded)
               {
                  manager = node.ItemContainerManager;
                  currentContainerIndex = 0;
               }
               else
               {
                  // Past the last item of a level, the walk climbs to the host node's parent level
                  // and resumes after the host. Climbing stops at the root, whose host is not a
                  // node.
                  while (currentContainerIndex >= manager.ItemCount)
                  {
                     AdvTreeNode hostNode = manager.HostContainer as AdvTreeNode;
                     if (hostNode == null)
                     {
                        break;
                     }

                     manager = hostNode.ParentNode != null ? hostNode.ParentNode.ItemContainerManager : this;
                     currentContainerIndex = manager.IndexFromContainer(hostNode) + 1;
                  }
               }


               // A row with no realized container gets one from the host, bound temporarily to the
               // item. The temporary connection sequence stays open until the enumeration ends or
               // is disposed.
               node = (AdvTreeNode)manager.ContainerFromIndexInternal(currentContainerIndex, false);
               if (node == null)
               {
                  object item = manager.ItemFromIndex(currentContainerIndex);
                  node = (AdvTreeNode)manager.HostContainer.GetContainerForItem(item);
                  node.ConnectInternalTemporary(_Tree, manager.HostContainer as AdvTreeNode, item);
               }

               yield return node;

               currentContainerIndex++;
            }
         }
      }
      /// <summary>
      /// Handles notifying containers and host item collection changed listeners.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      protected override void HandleItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
      {
         base.HandleItemsChanged(sender, e);
         // null marks the root level for the extent map and for layout scheduling.
         NotifyItemsChanged(null, e);
      }

      internal override void NotifyConnected(FrameworkElement element)
      {
         base.NotifyConnected(element);

         // Stored values and remembered expansion only matter when containers are virtualized and
         // later rebound to other items.
         if (!IsVirtualizing)
         {
            return;
         }

         AdvTreeNode node = element as AdvTreeNode;
         // Temporarily connected nodes serve lookups only, so they neither leave the recycle cache
         // nor receive restored values.
         if (node == null || node.IsConnectedTemporarily)
         {
            return;
         }

         // A node that comes back into use must leave the recycle cache, otherwise it could be
         // handed to another item while shown.
         if (_VirtualizedNodeCache.Contains(node))
         {
            _VirtualizedNodeCache.Remove(node);
         }

         // Restore stored values
         _StoredValues.RestoreValues(node.Item, node);

         // With no value set on the node, expansion comes from the extent map, so a recycled
         // container shows its item's remembered state. A value already set is recorded in the map
         // instead, and a collapse is registered shallow, which keeps the records of expanded
         // descendants.
         if (DependencyExtensions.IsUnsetValue(AdvTreeNode.IsExpandedProperty, node, true))
         {
            if (_ExtentMap.IsExpanded(node.Item))
            {
               node.IsExpanded = true;
            }
         }
         else
         {
            if (node.IsExpanded)
            {
               // Node has expanded child nodes
               _ExtentMap.RegisterExpanded(node);
            }
            else
            {
               _ExtentMap.RegisterCollapsed(node, false);
            }
         }
      }

      internal void NotifyContainerVirtualizing(ItemContainerEventArgs e)
      {
         if (e.Handled)
         {
            return;
         }

         // Setting Handled keeps the container realized.
         AdvTreeNode node = (AdvTreeNode)e.Container;

         // Do not virtualize the active item or expanded items whose children cannot be cleared
         e.Handled = _Tree.ActiveItem == node.Item
            || (node.IsExpanded && !node.ItemContainerManager.Clear(true));

         if (e.Handled)
         {
            return;
         }

         // From here on the node is virtualized, and it becomes a candidate for recycling.
         CacheVirtualizedContainer(node);

         // When the item is no longer valid, its saved values are discarded instead of stored.
         if (e.IsItemInvalid)
         {
            _StoredValues.RemoveRecord(e.Item);
            return;
         }

         // HACK: To fix the IsExpanded toggle being cleared when node is collapsed but has child controls and then
         // virtualized when those child controls drop off. We remove the local expanded value and then check to see
         // if node is expanded after dropping local value, if it is the default style trigger is responsible and we
         // store it so we can reset it when the node is reconnected.
         if (!node.IsExpanded && node.HasItems)
         {
            ValueSource source = DependencyPropertyHelper.GetValueSource(node, AdvTreeNode.IsExpandedProperty);
            if (!source.IsExpression && (source.BaseValueSource == BaseValueSource.Local || source.IsCurrent))
            {
               node.ClearValue(AdvTreeNode.IsExpandedProperty);
               if (node.IsExpanded)
               {
                  source = DependencyPropertyHelper.GetValueSource(node, AdvTreeNode.IsExpandedProperty);
                  if (!source.IsExpression && (source.BaseValueSource == BaseValueSource.Style ||
                     source.BaseValueSource == BaseValueSource.StyleTrigger))
                  {
                     // The saved false is written back onto the node through RestoreValues when it
                     // reconnects in NotifyConnected.
                     _StoredValues.StoreValue(e.Item, AdvTreeNode.IsExpandedProperty, false);
                  }
               }
            }
         }

         // Cache properties and watch properties that need to be kept on node when virtualized
         _StoredValues.StoreValues(e.Item, node, AdvTreeNode.IsCheckedProperty);
      }

      /// <summary>
      /// The cheapest lookups come first: the item's index at this manager's level, then the
      /// visible-row map, then a search of realized nodes only. A second search that builds
      /// temporary containers runs only when create is true. A null item returns null.
      /// </summary>
      internal AdvTreeNode ContainerFromItemInternal(object item, bool create, bool ensureConnected,
         bool? searchCollapsed = null)
      {
         if (item == null)
         {
            return null;
         }

         // First try to find container with a shallow search at currently visible level
         int flattenedIndex = IndexFromItemInternal(item);
         if (flattenedIndex >= 0)
         {
            return ContainerFromIndexInternal(flattenedIndex, create, item) as AdvTreeNode;
         }

         // Look for item in visible pane as they are the most like targets for processing
         AdvTreeNode found = _VisibleContainerToIndexMap.Values.FirstOrDefault(n => n.Item == item);
         if (found != null)
         {
            return found;
         }

         AdvTreeNode node = FindContainerForItemInternal(item, false, ensureConnected, searchCollapsed);
         // Try lighter deep search that does not create temporary nodes first
         if (node != null || !create)
         {
            return node;
         }

         // We only create unknown containers once we know the container isn't already realized at current level
         using (AdvRowControl.BeginTemporaryConnectionSequence())
         {
            return FindContainerForItemInternal(item, true, ensureConnected, searchCollapsed);
         }
      }

      internal void SuspendLayout()
      {
         _SuspendLayout = true;
      }

      /// <summary>
      /// Clears the flag and, when updateLayoutNow is true and no pass is already scheduled, lays
      /// out at once. GetNodeAtFlattenedIndex passes false so that a lookup never starts layout
      /// itself.
      /// </summary>
      internal void ResumeLayout(bool updateLayoutNow = true)
      {
         _SuspendLayout = false;

         if (updateLayoutNow && !UpdateLayoutPending)
         {
            UpdateLayout();
         }
      }

      /// <summary>
      /// Total flattened rows under the root, as the extent map reports them.
      /// </summary>
      internal int GetLogicalExtent()
      {
         return GetFullExtent();
      }

      internal ICollection<AdvTreeNode> GetExpandedNodes(AdvTreeNode parent = null, bool create = true)
      {
         // The lazy enumeration, which may create containers, is run once into an array before
         // callers see the result.
         return _ExtentMap.GetExpandedNodes(parent, create).ToArray();
      }
      /// <summary>
      /// Depth-first search by predicate. With create, unrealized levels are searched through
      /// temporary containers inside one connection sequence, and with ensureConnected the match is
      /// then replaced by a container whose whole ancestor chain is connected.
      /// </summary>
      internal AdvTreeNode FindContainerForItem<T>(Predicate<T> match, bool create, bool ensureConnected)
      {
         AdvTreeNode found;
         if (create)
         {
            using (AdvRowControl.BeginTemporaryConnectionSequence())
            {
               found = FindContainerForItem_DepthFirst(match, null, true);
            }
         }
         else
         {
            found = FindContainerForItem_DepthFirst(match, null, false);
         }

         if (found != null && create && ensureConnected)
         {
            found = EnsureNodeHierarchyIsConnected(found);
         }

         return found;
      }

      internal int GetFlattenedIndexOf(AdvTreeNode node)
      {
         if (node == null)
         {
            throw new ArgumentNullException("node");
         }

         // Visible rows are answered by a reverse lookup in the visible map.
         if (IsVirtualizing && _VisibleContainerToIndexMap.ContainsValue(node))
         {
            return _VisibleContainerToIndexMap.KeyFromValue(node);
         }

         // Navigate indexed tree to calculate index of the node in flattened logical list (or null object)
         // This ensures that consistent, full information is available to calculate index.
         // Since node does not exist in quick access map we can assume manager.ContainerFromItem/etc will work correctly.
         int index = -1;

         // Ancestors are stacked so they pop root-first. Any collapsed ancestor means the node has
         // no row, and -1 is returned.
         Stack<AdvTreeNode> parents = new Stack<AdvTreeNode>();
         parents.Push(node);
         AdvTreeNode parent;
         for (parent = node.ParentNode; parent != null; parent = parent.ParentNode)
         {
            if (!parent.IsExpanded)
            {
               return -1; // Not currently visible, no flattened index
            }
            parents.Push(parent);
         }

         IItemsControl host = _Tree; // add root
         while (parents.Count > 0)
         {
            AdvTreeNode current = parents.Pop();
            // Each level adds one row for the node itself, plus the rows before it in its parent:
            // its child index plus the full extents of earlier expanded siblings. Example: root
            // item 2 whose sibling 0 has 4 descendant rows gives -1 + 1 + 6 = 6. Its second child,
            // with no expanded elder sibling, then adds 1 + 1 for 8.
            int extentToChild = _ExtentMap.GetFullExtentToChild(host as AdvTreeNode, host.ItemContainerManager.IndexFromContainerInternal(current));
            index += (1 + extentToChild); // Add for current
            host = current;
         }

         return index;
      }

      internal AdvTreeNode GetNodeAtFlattenedIndex(int index, bool create)
      {
         if (ItemCountInternal == 0)
         {
            return null;
         }

         // Visible rows are served from the map without walking the tree.
         if (_VisibleContainerToIndexMap.ContainsKey(index))
         {
            return _VisibleContainerToIndexMap[index];
         }

         // int.MaxValue asks for the last row.
         if (index == int.MaxValue)
         {
            index = GetFullExtent() - 1;
         }

         // Navigate indexed tree to calculate index of the node in flattened logical list (or null object)
         // This ensures that consistent, full information is available to calculate index.
         // Since node does not exist in quick access map we can assume manager.ContainerFromItem/etc will work correctly.
         int count = -1;
         // Layout is held off while containers are created during the walk.
         SuspendLayout();

         AdvTreeNode found = null;
         ItemContainerManager manager = this;

         // count holds the flattened index of the last row passed. Each item is either the target,
         // has its whole subtree skipped, or contains the target, and then the walk descends into
         // its child manager. Example for index 6 where root item 0 has 4 descendants: item 0 is
         // row 0 and moves count to 4, item 1 is row 5, and item 2 is row 6 and is returned.
         while (count < index && found == null && manager != null && manager.ItemCountInternal > 0)
         {
            for (int i = 0; i < manager.ItemCountInternal; i++)
            {
               count++;
               if (count == index)
               {
                  // We found the item
                  found = (AdvTreeNode)manager.ContainerFromIndexInternal(i, create);
                  break;
               }

               object item = manager.ItemFromIndexInternal(i);
               int childFlattenedIndex = count + _ExtentMap.GetFullExtent(item);
               if (childFlattenedIndex < index)
               {
                  // The node is not among this child's descendants
                  count = childFlattenedIndex;
                  continue;
               }

               // Container is in this child's descendants
               AdvTreeNode next = (AdvTreeNode)manager.ContainerFromIndexInternal(i, create);
               // If the container is absent, because create is false and it is not realized, the
               // walk ends and null is returned.
               manager = next != null ? next.ItemContainerManager : null;
               break;
            }

            // Finishing the root level without descending means the index lies beyond the root's
            // rows.
            if (manager == this)
            {
               break;
            }
         }

         // Layout resumes without running, so a lookup made during layout does not start another
         // pass.
         ResumeLayout(false);
         return found;
      }

      internal List<object> GetItemsInFlattenedRange(int startIndex, int endIndex)
      {
         List<object> itemsList = new List<object>();

         // The range is inclusive. After the start row, endIndex - startIndex more items are
         // gathered; for example, 3 to 5 collects the start item and two more.
         AdvTreeNode startNode = GetNodeAtFlattenedIndex(startIndex, true);
         itemsList.Add(startNode.Item);

         // The start node's expanded descendants are collected first, followed by the rows after
         // the start node's subtree.
         int remainingCount = endIndex - startIndex;
         if (remainingCount == 0)
         {
            return itemsList; // Only had start node in range
         }

         if (startNode.IsExpanded)
         {
            GetFlattenedRangeOfContainedItems(startNode.ItemContainerManager, 0, ref remainingCount, itemsList);
            if (remainingCount == 0)
            {
               return itemsList; // We got everything = return
            }
         }

         // The siblings after the start node are read next, then those after each ancestor,
         // climbing until the count is met or the root level has been read.
         AdvTreeNode current = startNode;
         while (current != null)
         {
            ItemContainerManager manager = current.ParentNode != null ? current.ParentNode.ItemContainerManager : this;
            GetFlattenedRangeOfContainedItems(manager, manager.IndexFromContainer(current) + 1, ref remainingCount, itemsList);
            if (remainingCount == 0)
            {
               return itemsList;
            }

            current = current.ParentNode;
         }

         return itemsList;
      }

      private void GetFlattenedRangeOfContainedItems(ItemContainerManager manager, int startIndex, ref int remainingCount,
         List<object> itemsList)
      {
         // Adds items in display order from startIndex and recurses into any item whose record
         // shows descendants. It stops as soon as remainingCount reaches zero, and it creates
         // containers for expanded items to reach their child level.
         for (int i = startIndex; i < manager.ItemCount; i++)
         {
            object item = manager.ItemFromIndex(i);
            itemsList.Add(item);
            remainingCount--;

            if (remainingCount == 0)
            {
               // We fetched all item we needed
               return;
            }

            int descendants = _ExtentMap.GetFullExtent(item);
            if (descendants <= 0)
            {
               continue;
            }

            // Get manager at the level and recure into it this way less lookup on each invocation
            AdvTreeNode container = (AdvTreeNode)manager.ContainerFromItem(item, true);
            GetFlattenedRangeOfContainedItems(container.ItemContainerManager, 0, ref remainingCount, itemsList);
            if (remainingCount == 0)
            {
               // fetched all items we needed
               return;
            }
         }
      }

      /// <summary>
      /// Full extent of a node, or of the root when null: the child rows plus, recursively, the
      /// rows of expanded children. A node without a record gives 0.
      /// </summary>
      internal int GetFullExtent(AdvTreeNode node = null)
      {
         return _ExtentMap.GetFullExtent(node);
      }

      internal void NotifyItemsChanged(AdvTreeNode node, NotifyCollectionChangedEventArgs e)
      {
         // Changes under a node that is not connected to the tree are ignored.
         if (node != null && !node.IsConnected)
         {
            return;
         }

         IItemsHost host = node != null ? (IItemsHost)node : this.HostContainer; // Root allows us to update the extent
         switch (e.Action)
         {
            case NotifyCollectionChangedAction.Reset:
               // A reset raised while sort descriptions are being updated does not rebuild the
               // records.
               if (!host.Items.UpdatingSortDescriptions)
               {
                  _ExtentMap.RegisterItemsReset(node); // Reset all data and update accordingly
               }
               break;
            case NotifyCollectionChangedAction.Add:
               _ExtentMap.RegisterItemAdded(node);
               break;
            case NotifyCollectionChangedAction.Remove:
               _ExtentMap.RegisterItemRemoved(node);

               // Remove any stored values for items that are removed
               foreach (object item in e.OldItems)
               {
                  _StoredValues.RemoveRecord(item);
               }
               break;
            case NotifyCollectionChangedAction.Move:
               _ExtentMap.RegisterItemMoved(node);
               break;
         }

         // Moves and sort updates keep the row count, so only other changes mark the full extent
         // for recalculation.
         if (!host.Items.UpdatingSortDescriptions && e.Action != NotifyCollectionChangedAction.Move)
         {
            _IsFullExtentKnown = false; // Full extent will need calculating again
         }

         // During a layout pass, a change inside a node whose sort is updating schedules no new
         // pass. In every other case a pass is scheduled at Send priority.
         if (UpdatingLayout)
         {
            if (node == null || !node.Items.UpdatingSortDescriptions)
            {
               ScheduleUpdateLayout(DispatcherPriority.Send);
            }
         }
         else
         {
            ScheduleUpdateLayout(DispatcherPriority.Send);
         }
      }

      internal void NotifyTreeNodeExpanded(AdvTreeNode node)
      {
         // Ignored while a layout pass runs. The extent map is updated here only when
         // virtualizing, because the non-virtualizing walk registers each expanded node it meets.
         if (UpdatingLayout)
         {
            return;
         }

         if (IsVirtualizing)
         {
            _ExtentMap.RegisterExpanded(node);
         }

         ScheduleUpdateLayout(DispatcherPriority.Send);
      }

      internal void NotifyTreeNodeCollapsed(AdvTreeNode node)
      {
         if (UpdatingLayout)
         {
            return;
         }

         // Collapse is always recorded. With virtualization the node's child containers are also
         // cleared, since they leave view.
         _ExtentMap.RegisterCollapsed(node);
         if (IsVirtualizing)
         {
            ClearContainerChildren(node);
         }

         ScheduleUpdateLayout(DispatcherPriority.Send);
      }

      /// <summary>
      /// Ensures the full extent is known by traversing the data items using the specified property paths.
      /// </summary>
      /// <param name="itemsSourcePropertyPath"></param>
      /// <param name="isExpandedPropertyPath"></param>
      internal void EnsureAccurateExtent(string itemsSourcePropertyPath, string isExpandedPropertyPath)
      {
         if (_Tree.IsGrouping)
         {
            // Grouping is rejected.
            throw new InvalidOperationException("Operation using data traversal is not supported when grouping.");
         }

         // Expansion and children are read directly from the data items through the property
         // paths, so no containers are created. Afterwards the full extent is marked known.
         EnsureAccurateExtent_Recurse(null, (ICollection)_Tree.Items, itemsSourcePropertyPath, isExpandedPropertyPath);
         _IsFullExtentKnown = true;

         AdvTabularControlPanel tabularPanel = Panel as AdvTabularControlPanel;
         if (tabularPanel != null)
         {
            // The panel's extent height is set to the total row count.
            tabularPanel.UpdateExtentHeight(GetFullExtent());
         }
      }

      internal void EnsureAccurateExtent(bool updateLayout = true, int maxCount = 999999, int maxHierarchyLevel = 10)
      {
         // Layout is suspended while the traversal creates temporary containers. A false result
         // means column definitions changed partway through; the walk then starts over with the
         // count reset.
         _SuspendLayout = true;

         int count = 0;
         while (!EnsureAccurateExtent_Recurse((ITreedItemsControl)_Tree, maxHierarchyLevel, maxCount, ref count)) // Start over when column definitions changed during traversal
         {
            count = 0;
         }

         _SuspendLayout = false;
         _IsFullExtentKnown = true;

         if (!updateLayout)
         {
            return;
         }

         AdvTabularControlPanel tabularPanel = Panel as AdvTabularControlPanel;
         if (tabularPanel != null)
         {
            tabularPanel.UpdateExtentHeight(GetFullExtent());
         }
      }

      #endregion

      #region Private members

      #region Finding container for item

      private AdvTreeNode FindContainerForItemInternal(object item, bool create, bool ensureConnected, bool? searchCollapsed)
      {
         // A false or null searchCollapsed first searches only under expanded nodes, while true
         // includes collapsed branches.
         AdvTreeNode found = FindContainerForItem_BreadthFirst(item, create, searchCollapsed ?? false);
         // At first try we only search only through expanded nodes, there is a chance that item may not have been expanded yet, we respect
         // the use of intent in searchCollapsed option but we do have second change to find it if they don't.
         if (found == null && !searchCollapsed.HasValue)
         {
            found = FindContainerForItem_BreadthFirst(item, create, true);
         }

         if (found != null && create && ensureConnected)
         {
            // Ensure that container is fully connected with parent and container traversal is bi-directional
            found = EnsureNodeHierarchyIsConnected(found);
         }

         return found;
      }
      private AdvTreeNode EnsureNodeHierarchyIsConnected(AdvTreeNode node)
      {
         bool isConnected = node.IsConnected;
         Stack<AdvTreeNode> parents = new Stack<AdvTreeNode>();
         parents.Push(node);
         AdvTreeNode parent;
         for (parent = node.ParentNode; parent != null; parent = parent.ParentNode)
         {
            if (!parent.IsConnected)
            {
               isConnected = false;
            }
            parents.Push(parent);
         }

         // A node whose ancestors are all connected, and which is connected itself, is returned
         // unchanged.
         if (isConnected)
         {
            return node;
         }

         AdvTreeNode found = null;
         bool generateItem = false;
         // Walking root-first, connected ancestors are reused up to the first disconnected one.
         // From there, each level's real container is created through the previous container's
         // manager, and this continues to the bottom, so the returned node sits under real
         // ancestors.
         while (parents.Count > 0)
         {
            AdvTreeNode current = parents.Pop();
            if (!current.IsConnected || generateItem)
            {
               generateItem = true;
               var manager = found == null ? this : found.ItemContainerManager;
               found = (AdvTreeNode)manager.ContainerFromItem(current.Item, true);
            }
            else
            {
               found = current;
            }
         }

         return found;
      }
      /// <summary>
      /// Levels are scanned one at a time, with a queue of nodes that have children; matches use
      /// object.Equals. With createTempNodes, each unrealized item gets its own new temporary
      /// container bound to the parent being scanned. Without it, unrealized branches are not
      /// entered, and a match on an unrealized item returns null.
      /// </summary>
      private AdvTreeNode FindContainerForItem_BreadthFirst(object itemToFind, bool createTempNodes, bool searchCollapsed)
      {
         ItemContainerManager manager = this;
         Queue<AdvTreeNode> queue = new Queue<AdvTreeNode>();
         AdvTreeNode parent = null;

         while (manager != null)
         {
            int itemCount = manager.ItemCountInternal;
            for (int i = 0; i < itemCount; i++)
            {
               var item = manager.ItemFromIndexInternal(i);
               AdvTreeNode node = (AdvTreeNode)manager.ContainerFromIndexInternal(i, false);
               if (node == null && createTempNodes)
               {
                  node = (AdvTreeNode)manager.HostContainer.GetContainerForItem(item);
                  node.ConnectInternalTemporary(_Tree, parent, item);
               }

               if (object.Equals(itemToFind, item))
               {
                  return node;
               }

               // Children are queued only for expanded nodes, unless searchCollapsed is set.
               if (node != null && node.HasItems && (searchCollapsed || node.IsExpanded))
               {
                  queue.Enqueue(node);
               }
            }

            if (queue.Count > 0)
            {
               parent = queue.Dequeue();
               manager = parent.ItemContainerManager;
            }
            else
            {
               manager = null;
            }
         }

         return null;
      }
      /// <summary>
      /// Items that are not T are never passed to the predicate. Each call shares one temporary
      /// container per level through tempNode. It is rebound to a sibling only after the subtree
      /// search under the previous sibling has returned, so reuse never disturbs a search still in
      /// progress.
      /// </summary>
      private AdvTreeNode FindContainerForItem_DepthFirst<T>(Predicate<T> match, AdvTreeNode parentNode, bool createTempNodes)
      {
         ItemContainerManager manager = parentNode != null ? parentNode.ItemContainerManager : this;

         AdvTreeNode tempNode = null;
         // Check items at this level first so that we limit the number of temporary containers generated and conversion of items
         for (int i = 0; i < manager.ItemCount; i++)
         {
            object item = manager.ItemFromIndexInternal(i);
            if ((item is T) && match((T)item))
            {
               return GetExistingOrTempNode(i, item, parentNode, manager, createTempNodes, ref tempNode);
            }
         }

         // Recurse into children
         for (int i = 0; i < manager.ItemCount; i++)
         {
            object item = manager.ItemFromIndexInternal(i);
            AdvTreeNode node = GetExistingOrTempNode(i, item, parentNode, manager, createTempNodes, ref tempNode);
            if (node != null && node.HasItems)
            {
               AdvTreeNode found = FindContainerForItem_DepthFirst(match, node, createTempNodes);
               if (found != null)
               {
                  return found;
               }
            }
         }

         return null;
      }

      /// <summary>
      /// Prefers the realized container. Otherwise it creates the shared temporary container once
      /// and rebinds it to this item, so different items can return the same node object.
      /// </summary>
      private AdvTreeNode GetExistingOrTempNode(int index, object item, AdvTreeNode parentNode, ItemContainerManager manager, bool createTemp,
         ref AdvTreeNode temp)
      {
         AdvTreeNode node = (AdvTreeNode)manager.ContainerFromIndexInternal(index, false);
         if (node != null || !createTemp)
         {
            return node;
         }

         if (temp == null)
         {
            temp = (AdvTreeNode)manager.HostContainer.GetContainerForItem(item);
         }

         temp.ConnectInternalTemporary(_Tree, parentNode, item);
         return temp;
      }

      #endregion

      /// <summary>
      /// Ensures that all containers are generated.
      /// </summary>
      private int EnsureAllNodes(AdvTreeNode parentNode = null)
      {
         // Counts every realized row under expanded nodes and marks each level's full item range
         // visible. At the root it sets the panel extent to that count; for example, 3 root nodes
         // with one expanded over 2 children gives 5.
         int count = 0;

         ItemContainerManager manager = parentNode == null ? this : parentNode.ItemContainerManager;
         foreach (AdvTreeNode node in manager.AllContainers.OfType<AdvTreeNode>())
         {
            count++;
            if (node.IsExpanded)
            {
               count += EnsureAllNodes(node);
            }
         }

         // An empty level passes an end index of -1.
         manager.SetVisibleRange(0, manager.ItemCount - 1);

         if (parentNode == null)
         {
            AdvTabularControlPanel tabularPanel = Panel as AdvTabularControlPanel;
            if (tabularPanel != null)
            {
               tabularPanel.UpdateExtentHeight(count);
            }
         }

         return count;
      }

      private void EnsureAccurateExtent_Recurse(object parentItem, ICollection items, string itemsSourcePropertyPath,
         string isExpandedPropertyPath)
      {
         // Only items whose isExpanded path yields true and whose children path yields a non-empty
         // collection get a record with that child count, linked to the parent's record or to the
         // root. Existing records are left unchanged, and the recursion then descends into the
         // children.
         if (items == null || items.Count == 0)
         {
            return;
         }

         foreach (object item in items)
         {
            var isExpanded = item.GetPropertyValue(isExpandedPropertyPath);
            if (isExpanded == null || (bool)isExpanded == false)
            {
               continue;
            }

            ICollection children = item.GetPropertyValue(itemsSourcePropertyPath) as ICollection;
            if (children == null || children.Count == 0)
            {
               continue;
            }

            _ExtentMap.RegisterExpanded(item, parentItem, children.Count);
            EnsureAccurateExtent_Recurse(item, children, itemsSourcePropertyPath, isExpandedPropertyPath);
         }
      }

      private bool EnsureAccurateExtent_Recurse(ITreedItemsControl parent, int maxHierarchyLevel, int maxCount,
         ref int count, ColumnDefinitionCollection columns = null)
      {
         using (IDisposable sequence = AdvRowControl.BeginTemporaryConnectionSequence())
         {
            // A null sequence with the count still at zero ends the walk and reports success.
            if (count == 0 && sequence == null)
            {
               return true; // No temporary connection sequence on first trip
            }

            // The walk stops quietly beyond maxHierarchyLevel or after maxCount rows, leaving
            // deeper extents unregistered.
            if (parent.HierarchyLevel > maxHierarchyLevel || count > maxCount)
            {
               return true; // Bail
            }

            // Definitions set on this level override those inherited from above.
            columns = parent.ColumnDefinitions ?? columns;
            _EffectiveColumnDefinitionsCache.EnsureColumns(parent, columns);

            int itemCount = parent.ItemContainerManager.ItemCountInternal;
            if (itemCount == 0)
            {
               return true;
            }

            AdvTreeNode node = null;
            // The first child's cell definitions may change the effective columns. If they do, the
            // item count is read again and the first child fetched again before counting starts.
            AdvTreeNode tempNode = GetTemporaryChildNode(parent as AdvTreeNode, parent.ItemContainerManager, 0, ref node);
            if (_EffectiveColumnDefinitionsCache.EnsureColumns(parent, tempNode))
            {
               // We had to call this method to ensure layout is defined ahead of time and on right container
               // reassign total child count
               itemCount = parent.ItemContainerManager.ItemCountInternal;
               if (itemCount <= 0)
               {
                  return true;
               }

               tempNode = GetTemporaryChildNode(parent as AdvTreeNode, parent.ItemContainerManager, 0, ref node);
            }

            // Each child counts one row. Expanded children with items are registered and walked
            // recursively, and a false from below is passed up unchanged.
            for (int i = 0; ; )
            {
               count++; // Count self
               if (tempNode.IsExpanded && tempNode.Items.HasItems)
               {
                  _ExtentMap.RegisterExpanded(tempNode);
                  if (!EnsureAccurateExtent_Recurse(tempNode, maxHierarchyLevel, maxCount, ref count, columns))
                  {
                     return false;
                  }
               }

               if (++i >= itemCount)
               {
                  break;
               }

               tempNode = GetTemporaryChildNode(parent as AdvTreeNode, parent.ItemContainerManager, i, ref node);
               if (_EffectiveColumnDefinitionsCache.EnsureColumns(parent, tempNode))
               {
                  return false; // But breaks recursion because updated columns invalidate extent calculations
               }
            }
         }

         return true;
      }

      /// <summary>
      /// Same scheme as GetExistingOrTempNode, used by the extent traversal to visit unrealized
      /// children through one shared temporary node.
      /// </summary>
      private AdvTreeNode GetTemporaryChildNode(AdvTreeNode parentNode, ItemContainerManager manager, int index, ref AdvTreeNode tempNode)
      {
         AdvTreeNode node = (AdvTreeNode)manager.ContainerFromIndexInternal(index, false);
         if (node != null)
         {
            return node;
         }

         object item = manager.ItemFromIndexInternal(index);
         if (tempNode == null)
         {
            tempNode = (AdvTreeNode)manager.HostContainer.GetContainerForItem(item);
         }

         tempNode.ConnectInternalTemporary(_Tree, parentNode, item);
         return tempNode;
      }

      #endregion
      #region Arrange

      private bool UpdateLayout(double logicalVerticalOffset, double availableHeight, double availableHeightChange,
         ref double? updatedVerticalOffset)
      {
         int alternationCount = _Tree.AlternationCount;
         int alternationIndex = 0;

         double displayOffsetToHost = 0;

         double logicalExtent;
         int height = 0;
         double initHeight = availableHeight;

         if (IsVirtualizing)
         {
            // Flattened index of the top row, which is the whole-number part of the logical
            // offset.
            int currentVisibleFlattennedIndex = (int)Math.Floor(logicalVerticalOffset);
            // When scrolling up with an unchanged viewport height, rows that will fall below the
            // new bottom are virtualized before the map is rebuilt.
            if (currentVisibleFlattennedIndex < FirstVisibleTreeIndex && availableHeightChange == 0)
            {
               VirtualizeTrailingContainers(currentVisibleFlattennedIndex);
            }
            _VisibleContainerToIndexMap.Clear();

            logicalExtent =
               UpdateLayoutRecurse_Virtualizing(_Tree, logicalVerticalOffset, ref initHeight,
                  availableHeightChange, ref displayOffsetToHost, ref currentVisibleFlattennedIndex, alternationCount, ref alternationIndex);
            // Ensure that full extent has been calculated and that we know the extent
            if (!_IsFullExtentKnown && _Tree.CalculateFullExtentOnLoad)
            {
               // The extent walk runs without updating the panel, because OnLayoutUpdated below
               // reports the height.
               EnsureAccurateExtent(false);
            }
            // In virtualizing mode, the total row count comes from the extent map.
            height = _ExtentMap.GetFullExtent(null);

            // The recycle cache is trimmed only after this pass has taken what it needs from it.
            CleanUpPostLayout();
         }
         else
         {
            _VisibleContainerToIndexMap.Clear();
            // In this branch, height counts rows as they are walked and sumContainerHeights adds
            // up their pixel heights.
            double sumContainerHeights = 0;

            int newItemCount = 0;
            double parentLogicalVerticalOffset = logicalVerticalOffset;
            logicalExtent =
               UpdateLayoutRecurse_NonVirtualizing(_Tree, ref initHeight, ref parentLogicalVerticalOffset,
                  ref displayOffsetToHost, ref height, ref sumContainerHeights, alternationCount, ref alternationIndex,
                  ref newItemCount);
            if (!ScrollByItem)
            {
               // When scrolling by pixel, the logical extent becomes the number of average-height
               // rows that fit the available height. Example: 10 rows totalling 200 pixels give an
               // average of 20, so 300 pixels is 15 rows, and an offset of 2 shifts the display by
               // -40.
               double averageHeight = sumContainerHeights / height;
               logicalExtent = availableHeight / averageHeight;
               if (logicalVerticalOffset > 0)
               {
                  // Deal with panel display offset
                  displayOffsetToHost = -logicalVerticalOffset * averageHeight;
               }
            }
         }

         // Visible bounds are taken from the map. An empty map gives 0 and -1, which is an empty
         // range.
         if (_VisibleContainerToIndexMap.Count > 0)
         {
            FirstVisibleTreeIndex = _VisibleContainerToIndexMap.First().Key;
            LastVisibleTreeIndex = _VisibleContainerToIndexMap.Last().Key;
         }
         else
         {
            FirstVisibleTreeIndex = 0;
            LastVisibleTreeIndex = -1;
         }


         // When the view is scrolled down and more than 0.1 of the available height is left unused
         // below the last row, the view is pulled up to fill it.
         if (logicalVerticalOffset > 0 && initHeight > 0.1)
         {
            // Fill remaining area to prevent unwanted white space in extent
            double offsetToViewPortFill;
            // If all rows fit within the viewport, the whole offset is removed.
            if (height <= logicalExtent)
            {
               offsetToViewPortFill = logicalVerticalOffset;
            }
            else
            {
               offsetToViewPortFill = DetermineOffsetToFillRemainingHeight(initHeight, logicalVerticalOffset);
            }

            // During a resize the extra rows are added to the extent, and the panel does the
            // scrolling.
            if (availableHeightChange > 0)
            {
               // We are resizing, allow panel scrolling to handle fill
               logicalExtent += offsetToViewPortFill;
            }
            else if (offsetToViewPortFill > 0)
            {
               updatedVerticalOffset = logicalVerticalOffset - offsetToViewPortFill;
               // Returning false makes the caller's loop run again from the updated offset.
               // Otherwise the new offset is passed on to OnLayoutUpdated.
               if (logicalVerticalOffset + 1 > height - logicalExtent)
               {
                  return false;
               }
            }
         }

         OnLayoutUpdated(logicalExtent, height, displayOffsetToHost, updatedVerticalOffset, LayoutUnit.Logical);
         return true;
      }
      private double UpdateLayoutRecurse_Virtualizing(ITreedItemsControl parent, double logicalVerticalOffset, ref double availableHeight,
         double availableHeightChange, ref double layoutVerticalOffset, ref int currentVisibleFlattennedIndex,
         int alternationCount, ref int alternationIndex, ColumnDefinitionCollection columns = null, double stackingHeight = -1)
      {
         ItemContainerManager manager = parent.ItemContainerManager;

         int itemCount = manager.ItemCountInternal;
         if (itemCount <= 0)
         {
            // An empty level clears its manager and adds no rows.
            manager.Clear(manager != this, true);
            return 0;
         }

         columns = parent.ColumnDefinitions ?? columns;
         _EffectiveColumnDefinitionsCache.EnsureColumns(parent, columns);

         // Find the first item that we should display.
         int remainingVerticalOffset;
         double hidden;
         // Finds the item of this level that holds the top of the viewport, the whole rows still
         // to skip inside it, and the fraction of its row hidden above the viewport.
         int itemIndex = DetermineFirstVisibleIndex(parent, logicalVerticalOffset, out remainingVerticalOffset,
            out hidden, ref currentVisibleFlattennedIndex);

         // Make sure we supply the upcoming recursive invocation with any column
         // definition changes imposed by our children
         AdvTreeNode container = GetContainer_Virtualizing(manager, itemIndex);
         if (_EffectiveColumnDefinitionsCache.EnsureColumns(parent, container))
         {
            // We had to call this method to ensure layout is defined ahead of time and on right container
            // reassign total child count
            itemCount = manager.ItemCountInternal;
            if (itemCount <= 0)
            {
               return 0;
            }

            itemIndex = DetermineFirstVisibleIndex(parent, logicalVerticalOffset,
               out remainingVerticalOffset, out hidden, ref currentVisibleFlattennedIndex);
            container = GetContainer_Virtualizing(manager, itemIndex);
         }

         // Configure alternation index for our item container
         if (alternationCount > 1 && manager == this)
         {
            // At the root, the alternation index is derived from the top row's flattened index, so
            // row alternation stays the same while scrolling. For example, row 7 with a count of 2
            // starts at 1.
            alternationIndex = currentVisibleFlattennedIndex % alternationCount;
         }

         // Loop through containers while we have containers and space
         double height = 0;
         int index = itemIndex;

         if (index >= itemCount)
         {
            return 0;
         }

         // Deal with situation where we are subtracting items from the bottom only
         // i.e. by reducing height/not having object sizes change so we must virtualize
         // non-visible containers
         if (availableHeightChange == 0)
         {
            // With no height change: when scrolled down, containers above the new first item are
            // virtualized. When scrolled up while the visible range already fills the viewport, as
            // many containers as newly exposed items are virtualized from the bottom of the range.
            if (itemIndex > manager.FirstVisibleIndex)
            {
               VirtualizeRange(manager, manager.FirstVisibleIndex, itemIndex - 1, true);
            }
            else if (stackingHeight > 0 && itemIndex < manager.FirstVisibleIndex &&
                     (manager.LastVisibleIndex - manager.FirstVisibleIndex) >= availableHeight/stackingHeight)
            {
               // For this node, we don't want to show more items than fit in visible
               // region
               VirtualizeRange(manager, manager.LastVisibleIndex -
                                        (manager.FirstVisibleIndex - itemIndex - 1),
                   manager.LastVisibleIndex, true);
            }
         }

         while (container != null)
         {
            // Only rows that are not skipped by the offset receive a flattened index in the
            // visible map.
            if (remainingVerticalOffset <= 0)
            {
               _VisibleContainerToIndexMap[currentVisibleFlattennedIndex++] = container;
            }

            // Shown, visible rows are numbered in a cycle. Skipped or hidden rows have their
            // alternation index cleared.
            if (alternationCount > 0 && remainingVerticalOffset <= 0 &&
                container.Visibility == Visibility.Visible)
            {
               if (alternationIndex >= alternationCount)
               {
                  alternationIndex = 0;
               }
               container.AlternationIndex = alternationIndex++;
            }
            else
            {
               container.ClearValue(AdvRowControl.AlternationIndexProperty);
            }

            stackingHeight = container.StackingHeight;
            // The fractional top row: up to one row of the hidden fraction shifts the panel up by
            // that part of the container height and gives those pixels back to the available
            // height, while height loses the fraction. Example: 0.5 hidden on a 20-pixel row
            // shifts by -10 and adds 10 pixels.
            if (hidden > 0 && stackingHeight > 0)
            {
               // Deal with panel offset
               double increment = Math.Min(1.0d, hidden);
               layoutVerticalOffset -= stackingHeight * increment;
               availableHeight += stackingHeight * increment;
               height -= increment;
               hidden -= increment;
            }

            // Add height of one container
            height++;

            // Deal with offset of visible container
            availableHeight -= stackingHeight;
            // A row cut off at the bottom counts as a fraction. For example, 5 pixels short on a
            // 20-pixel row adds -0.25, leaving 0.75 of a row.
            if (availableHeight < 0)
            {
               height += availableHeight/stackingHeight;
            }
            else if (container.IsExpanded && container.CanHaveItems)
            {
               // The child offset is the number of rows still to skip below this node, minus its
               // own row, plus the carried fraction. After the recursion nothing is left to skip.
               double childVerticalOffset = Math.Max(0, remainingVerticalOffset - 1) + hidden;
               hidden = 0;

               // Recusively update node children - flattening pattern
               if (DependencyExtensions.IsUnsetValue(AdvTreeNode.AlternationCountProperty, container, true))
               {
                  // Nodes without their own AlternationCount continue the parent's sequence.
                  // Others restart at 0 with their own count.
                  height += UpdateLayoutRecurse_Virtualizing(container,
                     childVerticalOffset, ref availableHeight, availableHeightChange, ref layoutVerticalOffset,
                     ref currentVisibleFlattennedIndex, alternationCount, ref alternationIndex, columns, stackingHeight);
               }
               else
               {
                  int childAlternationIndex = 0;
                  height += UpdateLayoutRecurse_Virtualizing(container,
                     childVerticalOffset, ref availableHeight, availableHeightChange, ref layoutVerticalOffset,
                     ref currentVisibleFlattennedIndex, container.AlternationCount, ref childAlternationIndex, columns, stackingHeight);
               }

               remainingVerticalOffset = 0;
            }

            // Move to next container and deal with changing level
            container = GetNextContainerVirtualizing(parent, itemCount, availableHeight, ref index);
         }

         if (height > 0)
         {
            // A level that added rows records its visible item range, and one that added none is
            // cleared.
            manager.SetVisibleRange(itemIndex, index);
         }
         else
         {
            manager.Clear(true);
         }

         return height;
      }

      private AdvTreeNode GetNextContainerVirtualizing(ITreedItemsControl parent, int itemCount, double availableHeight, ref int itemIndex)
      {
         // Stops when the height runs out or the level ends. A column change on the next container
         // schedules a new pass and ends this level's walk.
         if (availableHeight <= 0 || itemIndex >= (itemCount - 1))
         {
            return null;
         }

         itemIndex++;
         AdvTreeNode container = GetContainer_Virtualizing(parent.ItemContainerManager, itemIndex);

         if (!_EffectiveColumnDefinitionsCache.EnsureColumns(parent, container))
         {
            return container;
         }

         // Definitions changed, start measure (not update layout) all over again
         ScheduleUpdateLayout(DispatcherPriority.Send);
         return null;
      }

      private double UpdateLayoutRecurse_NonVirtualizing(ITreedItemsControl parent, ref double availableHeight,
         ref double logicalVerticalOffset, ref double layoutVerticalOffset, ref int extent,
         ref double sumContainerHeights, int alternationCount, ref int alternationIndex, ref int newItemCount,
         ColumnDefinitionCollection columns = null)
      {
         // Every container of each expanded level is realized. extent is the running flattened row
         // index, and logicalVerticalOffset counts the rows left to skip, dropping by one per row
         // across levels. Only rows reached after the offset, while space is left, enter the
         // visible map.
         ItemContainerManager manager = parent.ItemContainerManager;

         int itemCount = manager.ItemCountInternal;
         if (itemCount <= 0)
         {
            // No items - clear
            manager.Clear(false, true);
            return 0;
         }

         double height = 0;
         int index = 0;
         columns = parent.ColumnDefinitions ?? columns;
         _EffectiveColumnDefinitionsCache.EnsureColumns(parent, columns);

         bool newlyGenerated;
         AdvTreeNode container = (AdvTreeNode)manager.ContainerFromIndexInternal(0, true, out newlyGenerated);
         if (_EffectiveColumnDefinitionsCache.EnsureColumns(parent, container))
         {
            // We had to call this method to ensure layout is defined ahead of time and on right container
            // reassign total child count
            itemCount = manager.ItemCountInternal;
            if (itemCount <= 0)
            {
               return 0;
            }

            container = (AdvTreeNode)manager.ContainerFromIndex(0, true, out newlyGenerated);
         }

         while (container != null)
         {
            if (availableHeight > 0 && logicalVerticalOffset < 1)
            {
               _VisibleContainerToIndexMap[extent] = container;
            }

            extent++;
            if (newlyGenerated)
            {
               newItemCount++;
            }

            double containerStackingHeight = container.StackingHeight;
            sumContainerHeights += containerStackingHeight;
            if (alternationCount > 1 && container.Visibility == Visibility.Visible)
            {
               container.AlternationIndex = alternationIndex++;

               if (alternationIndex >= alternationCount)
               {
                  alternationIndex = 0;
               }
            }

            // Rows fully above the view shift the panel up by their height. The partly hidden top
            // row shifts by its hidden part and counts only its visible fraction; for example, an
            // offset of 0.25 on a 20-pixel row shifts by -5 and adds 0.75.
            if (logicalVerticalOffset > 0)
            {
               if (logicalVerticalOffset >= 1)
               {
                  layoutVerticalOffset -= containerStackingHeight;
               }
               else
               {
                  // We need to increment by fraction of height since item is only paritally visible
                  double percentVisible = 1 - logicalVerticalOffset;
                  layoutVerticalOffset -= logicalVerticalOffset * containerStackingHeight;
                  height += percentVisible;
                  availableHeight -= containerStackingHeight*percentVisible;
               }
            }
            else if (availableHeight > 0)
            {
               // A row that fits within the space counts as one row, and the last, cut-off row
               // counts by the fraction that fits.
               if (availableHeight > containerStackingHeight)
               {
                  // Add height of one container
                  height += 1;
               }
               else
               {
                  // We need to add a percentage of the container size because only partially visible
                  height += availableHeight/containerStackingHeight;
               }

               availableHeight -= containerStackingHeight;
            }

            logicalVerticalOffset--;

            // newItemCount is shared across levels. Once more than AsynchronousLoadingBatchSize
            // containers are new, -1 tells every enclosing level to stop, and a pass scheduled at
            // Loaded priority realizes the rest.
            if (AsynchronousLoadingBatchSize > 0 && newItemCount > AsynchronousLoadingBatchSize)
            {
               newItemCount = -1;
               ScheduleUpdateLayout(DispatcherPriority.Loaded);
               break;
            }

            if (container.IsExpanded && container.HasItems)
            {
               // The non-virtualizing walk registers in the extent map each expanded node it
               // meets.
               _ExtentMap.RegisterExpanded(container);

               // Recurse into childnodes
               if (DependencyExtensions.IsUnsetValue(AdvTreeNode.AlternationCountProperty, container, true))
               {
                  height += UpdateLayoutRecurse_NonVirtualizing(container,
                     ref availableHeight, ref logicalVerticalOffset, ref layoutVerticalOffset, ref extent,
                     ref sumContainerHeights, alternationCount, ref alternationIndex, ref newItemCount, columns);
               }
               else
               {
                  int childAlternationIndex = 0;
                  height += UpdateLayoutRecurse_NonVirtualizing(container,
                     ref availableHeight, ref logicalVerticalOffset, ref layoutVerticalOffset, ref extent,
                     ref sumContainerHeights, container.AlternationCount, ref childAlternationIndex, ref newItemCount, columns);
               }

               if (newItemCount < 0) // Bale
               {
                  break;
               }
            }

            // Move to next container and deal with changing level
            container = GetNextContainerNonVirtualizing(parent, itemCount, ref index, ref newlyGenerated);
         }

         // The level's visible range runs from its first item to the last one walked.
         manager.SetVisibleRange(0, index);
         return height;
      }

      private AdvTreeNode GetNextContainerNonVirtualizing(ITreedItemsControl parent, int itemCount, ref int itemIndex,
         ref bool newlyGenerated)
      {
         // Realizes the next container and reports whether it was newly generated. A column change
         // schedules a fresh pass and stops this level.
         if (itemIndex >= (itemCount - 1))
         {
            return null;
         }

         itemIndex++;
         AdvTreeNode container = (AdvTreeNode)parent.ItemContainerManager.ContainerFromIndexInternal(itemIndex, true,
            out newlyGenerated);

         if (_EffectiveColumnDefinitionsCache.EnsureColumns(parent, container))
         {
            // Definitions changed, start measure (not update layout) all over again
            ScheduleUpdateLayout(DispatcherPriority.Send);
            return null;
         }

         return container;
      }

      private double DetermineOffsetToFillRemainingHeight(double remainingHeight, double logicalVerticalOffset)
      {
         double offsetToViewPortFill = 0;
         int currentIndex = this.FirstVisibleTreeIndex;
         // Walks back from the first visible row until the unused height is covered, and returns
         // the offset in rows, capped at the current offset. Example: 50 pixels unused, offset
         // 10.5, 20-pixel rows: the half row gives 0.5 and 10 pixels, one full row gives 1.5 and
         // 20 more, and the last 20 pixels add 1, for 2.5.
         double fractionVisible = logicalVerticalOffset - Math.Floor(logicalVerticalOffset);
         AdvTreeNode node = GetNodeAtFlattenedIndex(currentIndex, true);
         if (node == null)
         {
            return 0;
         }

         double stackingHeight = node.StackingHeight;
         double visibleHeight = fractionVisible*stackingHeight;
         while (remainingHeight - visibleHeight > 0)
         {
            currentIndex--;
            if (currentIndex < 0)
            {
               // We reached the top of the area
               return logicalVerticalOffset;
            }

            offsetToViewPortFill += fractionVisible;
            remainingHeight -= visibleHeight;
            node = GetNodeAtFlattenedIndex(currentIndex, true);
            if (node == null)
            {
               break; // Scrolled into parent host node which is not accessible
            }

            stackingHeight = visibleHeight = node.StackingHeight;
            fractionVisible = 1.0d;
         }

         // A zero row height would divide by zero, so no fill is made.
         if (stackingHeight == 0)
         {
            return 0;
         }

         offsetToViewPortFill += remainingHeight/stackingHeight;
         if (offsetToViewPortFill > logicalVerticalOffset)
         {
            offsetToViewPortFill = logicalVerticalOffset;
         }

         // Scrolling by item rounds down to whole rows.
         if (_Tree.ScrollMode == ScrollMode.ByItem)
         {
            offsetToViewPortFill = Math.Floor(offsetToViewPortFill);
         }

         return offsetToViewPortFill;
      }

      private int DetermineFirstVisibleIndex(IItemsHost parent, double logicalVerticalOffset,
         out int remainingVerticalOffset, out double hidden, ref int firstVisibleFlattenedIndex)
      {
         // Determine remaining logical vertical offset upto the specified container
         remainingVerticalOffset = (int)Math.Floor(logicalVerticalOffset);
         hidden = logicalVerticalOffset - remainingVerticalOffset;

         int outsideNodeOffset = 0;
         int itemCount = parent.ItemContainerManager.ItemCountInternal;
         int index = 0;
         while (remainingVerticalOffset > 0)
         {
            int vertical = 0;
            for (int i = 0; i < itemCount; i++)
            {
               object item = parent.ItemContainerManager.ItemFromIndexInternal(i);
               int totalHeight = _ExtentMap.GetFullExtent(item) + 1;

               // Stop when the item crosses the offset height, index is at next element
               if (vertical + totalHeight > remainingVerticalOffset)
               {
                  remainingVerticalOffset -= vertical;
                  break;
               }

               index++;
               vertical += totalHeight;
            }

            // If the offset runs past every item at this level, one row is consumed and the scan
            // restarts from the first item. At the root, those consumed rows are subtracted from
            // the flattened index of the top row.
            if (index < itemCount)
            {
               break;
            }

            index = 0;
            outsideNodeOffset++;
            remainingVerticalOffset--;
         }

         if (outsideNodeOffset > 0 && parent.ItemContainerManager == this)
         {
            firstVisibleFlattenedIndex = (int)Math.Floor(logicalVerticalOffset) - outsideNodeOffset;
         }

         // Past the end of this level nothing is hidden, and the walk starts at the first item.
         if (index >= itemCount)
         {
            // We are all of the way scrolled off of the control
            hidden = index = remainingVerticalOffset = 0;
         }
         else if (remainingVerticalOffset > 0)
         {
            // A remainder means the offset lands inside this item's descendants, so the item's own
            // row is hidden too and one is added to the hidden fraction. Example: offset 2.5 with
            // item 0 spanning 5 rows gives index 0, 2 rows to skip and a hidden fraction of 1.5.
            hidden = hidden + 1;
         }

         return index;
      }

      #endregion

      #region Element virtualization

      private AdvTreeNode GetContainer_Virtualizing(ItemContainerManager containerManager, int itemIndex)
      {
         // Determine if container already exists
         AdvTreeNode container = (AdvTreeNode)containerManager.ContainerFromIndexInternal(itemIndex, false);
         if (container != null)
         {
            return container;
         }

         // Try to recycle virtualized container
         container = (AdvTreeNode)containerManager.RecycleVirtualizedContainer(itemIndex) ?? GetRecycledContainer(containerManager, itemIndex);
         if (container == null)
         {
            return (AdvTreeNode)containerManager.ContainerFromIndexInternal(itemIndex, true);
         }

         _VirtualizedNodeCache.Remove(container);
         return container;
      }

      private AdvTreeNode GetRecycledContainer(ItemContainerManager containerManager, int itemIndex)
      {
         // Get best candidate container from cache
         AdvTreeNode bestContainer = null;

         int bestCandidateSize = 0;
         // The target item's child count from the extent map is the goal. For a leaf the first
         // cached node is taken; otherwise the cached node with the most realized child nodes is
         // taken, stopping early at one with at least that many. Example: goal 3 with cached nodes
         // holding 1, 4 and 5 children picks the one with 4.
         int itemsToChoose = _ExtentMap.GetExtent(containerManager.ItemFromIndex(itemIndex));
         foreach (var item in _VirtualizedNodeCache)
         {
            if (bestContainer == null)
            {
               bestContainer = item;
               if (itemsToChoose == 0)
               {
                  break;
               }

               bestCandidateSize = bestContainer.NumberRealizedChildNodes;
            }
            else if (item.NumberRealizedChildNodes > bestCandidateSize)
            {
               bestContainer = item;
               bestCandidateSize = item.NumberRealizedChildNodes;
            }

            if (bestCandidateSize >= itemsToChoose)
            {
               break;
            }
         }

         if (bestContainer == null)
         {
            return null;
         }
         _VirtualizedNodeCache.Remove(bestContainer);

         ItemContainerManager manager = bestContainer.ParentNode != null
            ? bestContainer.ParentNode.ItemContainerManager
            : this;

         if (manager != containerManager)
         {
            // Clean up all children of the container before reuse since we are reassigning it to different
            // branch of the tree - but do not clean up children in same branch since we are only reusing actual
            // re-referenced container not the entire node branch.
            if (manager != null)
            {
               manager.FreeVirtualizedContainer(bestContainer);
            }
         }

         // Hands the container to the requesting manager at itemIndex.
         containerManager.RecycleContainer(bestContainer, itemIndex, false);
         return bestContainer;
      }

      private static void ClearContainerChildren(AdvTreeNode container)
      {
         // Clear children of the container that is taken out of view
         container.ItemContainerManager.Clear(false);
      }

      private void VirtualizeTrailingContainers(int newFirstVisibleIndex)
      {
         IItemsHost currentParent = null;
         int start = 0;
         int end = 0;
         // Keys are visited from the bottom up, so the run stops at the first row that stays
         // visible. Example: old rows 10 to 30 and a new top of 7 shift by 3, so rows above 28 (29
         // and 30) are virtualized.
         foreach (int index in _VisibleContainerToIndexMap.Keys.OrderByDescending(i => i).ToList())
         {
            if (index <=
               (LastVisibleTreeIndex - (FirstVisibleTreeIndex - newFirstVisibleIndex)) + 1) // Remove first invisible item
            {
               break;
            }

            AdvTreeNode container = _VisibleContainerToIndexMap[index];
            if (container.IsConnected)
            {
               // A run of consecutive rows under the same parent is virtualized as one index
               // range: end is the lowest row met and start moves up with each further row.
               // Disconnected nodes are simply dropped from the map.
               IItemsHost parent = container.ParentNode as IItemsHost ?? container.ParentTree;
               if (parent != currentParent)
               {
                  // Clear out trailing containers associated with parent
                  if (currentParent != null)
                  {
                     // Clear out container at this level
                     VirtualizeRange(currentParent.ItemContainerManager, start, end, true);
                  }

                  start = end = (currentParent = parent).ItemContainerManager.IndexFromContainer(container);
               }
               else
               {
                  start = currentParent.ItemContainerManager.IndexFromContainer(container);
               }
            }
            else
            {
               _VisibleContainerToIndexMap.Remove(index);
            }
         }

         if (currentParent != null)
         {
            VirtualizeRange(currentParent.ItemContainerManager, start, end, true);
         }
      }

      private static void VirtualizeRange(ItemContainerManager parentManager, int start, int end, bool keepAlive)
      {
         // Indices are clamped to the last item. An empty manager gives -1, and the method returns
         // without work; only realized containers are virtualized.
         int itemCount = parentManager.ItemCountInternal - 1;
         if (start > itemCount)
         {
            start = itemCount;
         }

         if (end > itemCount)
         {
            end = itemCount;
         }

         if (start < 0)
         {
            return;
         }

         for (int index = start; index <= end; index++)
         {
            AdvTreeNode container = parentManager.ContainerFromIndexInternal(index, false) as AdvTreeNode;
            if (container != null)
            {
               parentManager.VirtualizeContainer(container, index, keepAlive);
            }
         }
      }

      private void CacheVirtualizedContainer(AdvTreeNode container)
      {
         // Each node is held in the cache at most once.
         if (!_VirtualizedNodeCache.Contains(container))
         {
            _VirtualizedNodeCache.Add(container);
         }
      }

      private void CleanUpPostLayout()
      {
         // Entries beyond VirtualizedNodeCacheSize are removed from the end. Each is freed through
         // its parent's manager, or taken out of its panel directly when that fails.
         for (int i = _VirtualizedNodeCache.Count - 1; i >= VirtualizedNodeCacheSize; i--)
         {
            AdvTreeNode container = _VirtualizedNodeCache[i];

            // Make sure container, if not rerecyled, is free and out of visual tree
            ItemContainerManager parent = container.ParentNode != null
               ? container.ParentNode.ItemContainerManager
               : this;

            if (parent == null || !parent.FreeVirtualizedContainer(container))
            {
               // We had to remove it forcefully
               Panel panel = container.Parent as Panel;
               if (panel != null)
               {
                  panel.Children.Remove(container);
               }
            }

            _VirtualizedNodeCache.RemoveAt(i);
         }
      }
      #endregion

      #region Effective column defintion cache

      private class EffectiveColumnDefinitionsCache
      {
         /// <summary>
         /// Indexed by hierarchy level. Each entry holds the cell definition collection last seen
         /// for that level, compared by reference.
         /// </summary>
         private object[] _EffectiveColumnsByLevel = new object[5];

         private object this[int level]
         {
            get
            {
               // Reading a level beyond the array returns null and does not grow it.
               return _EffectiveColumnsByLevel.Length > level ? _EffectiveColumnsByLevel[level] : null;
            }
            set
            {
               EnsureCache(level);
               _EffectiveColumnsByLevel[level] = value;
            }
         }

         /// <summary>
         /// Ensurss that items at specified level have their layout definitions updated.
         /// </summary>
         /// <param name="parent"></param>
         /// <param name="columns"></param>
         public void EnsureColumns(ITreedItemsControl parent, ColumnDefinitionCollection columns)
         {
            // Calls the parent's EnsureEffectiveColumnDefinitions only when columns is non-null
            // and is the same collection already cached for the parent's level; otherwise nothing
            // happens.
            if (columns == null || this[parent.HierarchyLevel] != columns)
            {
               return;
            }
            parent.EnsureEffectiveColumnDefinitions(columns);
         }
         /// <summary>
         /// Ensures that items at specified level have their layout definitions updated.
         /// </summary>
         /// <param name="parent"></param>
         /// <param name="child"></param>
         /// <returns></returns>
         public bool EnsureColumns(ITreedItemsControl parent, AdvTreeNode child)
         {
            // Returns false when the child has no cell definitions or brings the ones already
            // cached. Otherwise it caches them for the level and returns the result of the
            // parent's EnsureEffectiveColumnDefinitions, which callers treat as a signal to
            // recompute.
            ColumnDefinitionCollection columns = child.CellDefinitions;
            if (columns == null || columns == this[parent.HierarchyLevel])
            {
               return false;
            }

            this[parent.HierarchyLevel] = columns;
            return parent.EnsureEffectiveColumnDefinitions(columns);
         }

         private void EnsureCache(int level)
         {
            if (_EffectiveColumnsByLevel.Length > level)
            {
               return;
            }

            // Grows to two slots past the requested level; for example, level 5 on a 5-slot array
            // gives 8 slots.
            object[] newArray = new object[level + 3];
            _EffectiveColumnsByLevel.CopyTo(newArray, 0);
            _EffectiveColumnsByLevel = newArray;
         }
      }

      #endregion
      #region Extent map

      private class HierarchicalExtentMap
      {
         #region Variables

         /// <summary>
         /// Used for item counts and child index lookups at the root level.
         /// </summary>
         private readonly AdvTreeItemContainerManager _RootContainerManager;
         /// <summary>
         /// Records exist only for items that are, or were, expanded. The root record stands for
         /// the tree itself, and the rows under any record are its child count plus the full
         /// extents of its expanded child records.
         /// </summary>
         private readonly ExpandedNodeRecordCollection _ExpandedNodes = new ExpandedNodeRecordCollection();
         #endregion

         #region Constructor

         public HierarchicalExtentMap(AdvTreeItemContainerManager rootContainerManager)
         {
            _RootContainerManager = rootContainerManager;
            _ExpandedNodes.RootRecord.ChildCount = _RootContainerManager.ItemCountInternal;
         }

         #endregion

         #region Methods

         public void Reset()
         {
            // Clears every item record and the root's child list, then reseeds the root count.
            _ExpandedNodes.Clear();
            _ExpandedNodes.RootRecord.ExpandedChildNodes.Clear();

            // Reload root record as expanded
            _ExpandedNodes.RootRecord.ChildCount = _RootContainerManager.ItemCountInternal;
         }

         public bool IsExpanded(object item)
         {
            ExpandedNodeRecord expandedNodeRecord = _ExpandedNodes.GetRecordIfExists(item);
            // A record flagged as collapsed with expanded children exists only to remember
            // descendants, so it does not count as expanded.
            return expandedNodeRecord != null && !expandedNodeRecord.IsCollapsedWithExpandedChildren;
         }

         public void RegisterExpanded(object item, object parentItem, int childCount)
         {
            bool newlyCreated;
            ExpandedNodeRecord record = _ExpandedNodes.GetOrCreateRecord(item, out newlyCreated);
            // Only a new record is filled in, and an existing one keeps its count and parent. A
            // parent item without a record leaves Parent null.
            if (!newlyCreated)
            {
               return;
            }

            record.ChildCount = childCount;
            record.Parent = parentItem != null ? _ExpandedNodes.GetRecordIfExists(parentItem) : _ExpandedNodes.RootRecord;
         }
         public void RegisterExpanded(AdvTreeNode node)
         {
            bool newlyCreated;
            ExpandedNodeRecord record = _ExpandedNodes.GetOrCreateRecord(node.Item, out newlyCreated);
            // Creates or refreshes the item's record from the live node.
            EnsureValidRecord(record, node);
         }
         public void RegisterCollapsed(AdvTreeNode node, bool deep = false)
         {
            // Only register this and not descendants - descendants ignored because they are hidden from 
            // view, also allows filtering operations where node and it's children are all kept 
            ExpandedNodeRecord record = _ExpandedNodes.GetRecordIfExists(node.Item);
            if (record != null)
            {
               RegisterNodeCollapsed(record, deep);
            }
         }

         public void RegisterItemRemoved(AdvTreeNode parentNode)
         {
            ItemContainerManager manager;
            ExpandedNodeRecord record;
            if (GetRecordIfExists(parentNode, out record, out manager))
            {
               // Removal refreshes the parent's record, which recounts children and drops records
               // of expanded children that are no longer present.
               EnsureValidRecord(record, parentNode);
            }
         }

         public void RegisterItemAdded(AdvTreeNode parentNode)
         {
            ItemContainerManager manager;
            ExpandedNodeRecord record;
            if (GetRecordIfExists(parentNode, out record, out manager))
            {
               // An addition only updates the child count.
               record.ChildCount = manager.ItemCountInternal;
            }
         }

         public void RegisterItemMoved(AdvTreeNode parentNode)
         {
            ItemContainerManager manager;
            ExpandedNodeRecord record;
            // A move changes no counts, so the record is refreshed only when it has expanded child
            // records to check.
            if (GetRecordIfExists(parentNode, out record, out manager) && record.HasExpandedChildNodes)
            {
               EnsureValidRecord(record, parentNode);
            }
         }

         public void RegisterItemsReset(AdvTreeNode node)
         {
            ItemContainerManager manager;
            ExpandedNodeRecord record;
            if (!GetRecordIfExists(node, out record, out manager))
            {
               return;
            }

            EnsureValidRecord(record, node);
         }
         public int GetFullExtent(AdvTreeNode node = null)
         {
            // Both overloads treat null as the root and give 0 for items without a record.
            ExpandedNodeRecord record = GetRecordIfExists(node);
            if (record != null)
            {
               return record.CalculateFullExtent();
            }

            return 0;
         }

         public int GetFullExtent(object item)
         {
            ExpandedNodeRecord record = item == null ? _ExpandedNodes.RootRecord : _ExpandedNodes.GetRecordIfExists(item);
            if (record != null)
            {
               return record.CalculateFullExtent();
            }
            return 0;
         }
         public int GetExtent(object item)
         {
            ExpandedNodeRecord record = item == null ? _ExpandedNodes.RootRecord : _ExpandedNodes.GetRecordIfExists(item);
            if (record != null)
            {
               // The direct child count only, without descendants.
               return record.ChildCount;
            }

            return 0;
         }
         public int GetFullExtentToChild(AdvTreeNode parentNode, int childIndex)
         {
            // Rows from the parent's first child up to child childIndex: the index plus the full
            // extents of expanded children placed before it. Example: childIndex 2 with an
            // expanded child 0 of extent 4 gives 6.
            ExpandedNodeRecord record = GetRecordIfExists(parentNode);
            if (record == null || !record.HasExpandedChildNodes)
            {
               return childIndex;
            }

            int flattenedIndex = childIndex;
            ItemContainerManager manager = parentNode != null ? parentNode.ItemContainerManager : _RootContainerManager;

            foreach (ExpandedNodeRecord expandedNodeRecord in record.ExpandedChildNodes)
            {
               int expandedChildIndex;
               object item = expandedNodeRecord.ItemKey.Item;
               if (item != null)
               {
                  // Each expanded child's position is found from its item, or from the stored hash
                  // code once the weakly held item is collected. In any other case it is skipped.
                  expandedChildIndex = manager.IndexFromItem(item);
               }
               else if (!expandedNodeRecord.ItemKey.IsAlive) // collected by runtime
               {
                  expandedChildIndex = manager.IndexFromItemHashCodeInternal(expandedNodeRecord.ItemKey.GetHashCode());
               }
               else
               {
                  expandedChildIndex = -1;
               }

               if (expandedChildIndex < 0 || expandedChildIndex >= childIndex)
               {
                  continue;
               }

               flattenedIndex += expandedNodeRecord.CalculateFullExtent();
            }

            return flattenedIndex;
         }
         /// <summary>
         /// Returns nodes for all containers in expanded states with children expanded.
         /// </summary>
         /// <param name="parent"></param>
         /// <param name="create"></param>
         /// <returns></returns>
         public IEnumerable<AdvTreeNode> GetExpandedNodes(AdvTreeNode parent, bool create)
         {
            ExpandedNodeRecord record = parent == null
               ? _ExpandedNodes.RootRecord
               : _ExpandedNodes.GetRecordIfExists(parent.Item);

            if (record == null || !record.HasExpandedChildNodes)
            {
               yield break;
            }

            ItemContainerManager manager = parent != null ? parent.ItemContainerManager : _RootContainerManager;
            // Iterates a copy, so records may change while the method yields.
            foreach (ExpandedNodeRecord child in record.ExpandedChildNodes.ToArray())
            {
               object item = child.ItemKey.Item;
               if (item != null)
               {
                  yield return (AdvTreeNode)manager.ContainerFromItem(item, create);
                  continue;
               }
               else if (!child.ItemKey.IsAlive) // collected by runtime
               {
                  item = manager.ItemFromItemHashCode(child.ItemKey.GetHashCode());
               }
               
               // An unresolved item is skipped unless the key's IsNull is true, in which case the
               // container for null is requested.
               if (item == null && !child.ItemKey.IsNull)
               {
                  continue;
               }

               yield return (AdvTreeNode)manager.ContainerFromItem(item, create);
            }
         }
         #endregion

         #region Helpers

         private ExpandedNodeRecord GetRecordIfExists(AdvTreeNode node)
         {
            return node != null ? _ExpandedNodes.GetRecordIfExists(node.Item) : _ExpandedNodes.RootRecord;
         }
         private bool GetRecordIfExists(AdvTreeNode node, out ExpandedNodeRecord record, out ItemContainerManager manager)
         {
            // A null node means the root record and the root manager, and is always found. For a
            // node, manager is the node's own child manager.
            if (node == null)
            {
               manager = _RootContainerManager;
               record = _ExpandedNodes.RootRecord;
               return true;
            }

            manager = node.ItemContainerManager;
            return (record = _ExpandedNodes.GetRecordIfExists(node.Item)) != null;
         }

         private void RemoveRecord(ExpandedNodeRecord record)
         {
            // Remove all child nodes to enforce sync with actual tree
            if (record.HasExpandedChildNodes)
            {
               for (int i = record.ExpandedChildNodes.Count - 1; i >= 0; i--)
               {
                  RemoveRecord(record.ExpandedChildNodes[i]);
               }
               record.ExpandedChildNodes.Clear();
            }
            record.Parent.ExpandedChildNodes.Remove(record);
            record.Parent = null;
            _ExpandedNodes.Remove(record);
         }
         private void EnsureValidRecord(ExpandedNodeRecord record, AdvTreeNode node)
         {
            if (node == null)
            {
               // Root record
               record.ChildCount = _RootContainerManager.ItemCountInternal;
               if (record.HasExpandedChildNodes)
               {
                  EnsureExpandedChildNodes(record, null);
               }

               return;
            }

            // The count comes from the node's items. The flag is set when the node is collapsed
            // but still has expanded child records.
            record.ChildCount = node.Items.Count;
            record.IsCollapsedWithExpandedChildren = !node.IsExpanded && record.HasExpandedChildNodes;

            ItemContainerManager itemContainerManager = node.ParentNode != null
               ? node.ParentNode.ItemContainerManager
               : _RootContainerManager;

            if (itemContainerManager == null)
            {
               return; // internal call scenario
            }

            // Marked filtered out when the item is missing from the parent's view but present in
            // the underlying collection. Such a record adds no rows, yet it survives pruning.
            record.IsFilteredOut = itemContainerManager.IndexFromItemInternal(node.Item) < 0 && itemContainerManager.UnderlyingCollectionContains(node.Item);

            // A missing parent record is created, and validated recursively up the chain; at the
            // top level the root is used.
            if (record.Parent == null)
            {
               if (node.ParentNode != null)
               {
                  bool newlyCreated;
                  record.Parent = _ExpandedNodes.GetOrCreateRecord(node.ParentNode.Item, out newlyCreated);
                  if (newlyCreated)
                  {
                     EnsureValidRecord(record.Parent, node.ParentNode);
                  }
               }
               else
               {
                  record.Parent = _ExpandedNodes.RootRecord;
               }
            }

            if (!record.Parent.ExpandedChildNodes.Contains(record))
            {
               // Always has latest list reference and keeps root up to date - just enforce once per sync node addition
               record.Parent.ExpandedChildNodes.Add(record);
            }

            // Child records whose items are gone are pruned.
            if (record.HasExpandedChildNodes)
            {
               EnsureExpandedChildNodes(record, node);
            }
         }

         private void EnsureExpandedChildNodes(ExpandedNodeRecord record, AdvTreeNode node)
         {
            ItemsCollection items = node != null ? node.Items : _RootContainerManager.HostContainer.Items;
            // A child record survives if its item can be resolved, from the key or by hash code
            // among the items, and is either in the view or filtered out.
            foreach (ExpandedNodeRecord expandedChildNode in record.ExpandedChildNodes.ToArray())
            {
               int hashCode;
               object item = _ExpandedNodes.KeyFromValue(expandedChildNode, out hashCode) ??
                             items.Cast<object>().FirstOrDefault(o => o.GetHashCode() == hashCode);
               if (item == null || (items.IndexOfInternal(item) < 0 && !expandedChildNode.IsFilteredOut))
               {
                  RemoveRecord(expandedChildNode);
               }
            }
         }

         private void RegisterNodeCollapsed(ExpandedNodeRecord expandedNodeRecord, bool deep)
         {
            // A shallow collapse of a node with expanded descendants keeps the record but flags
            // it, so it adds no rows; EnsureValidRecord clears the flag once the node is expanded
            // again. Otherwise the record's subtree is removed.
            if (deep || !expandedNodeRecord.HasExpandedChildNodes)
            {
               RemoveRecord(expandedNodeRecord);
            }
            else
            {
               expandedNodeRecord.IsCollapsedWithExpandedChildren = true;
            }
         }
         #endregion

         #region Expanded node record

         private class ExpandedNodeRecordCollection : WeakKeyDictionary<object, ExpandedNodeRecord>
         {
            /// <summary>
            /// The root record is not stored under any key, and lookups reach it only through the
            /// null-item paths.
            /// </summary>
            public readonly ExpandedNodeRecord RootRecord = new ExpandedNodeRecord();

            public ExpandedNodeRecordCollection()
               : base(true)
            {
            }

            #region Methods

            public ExpandedNodeRecord GetRecordIfExists(object item)
            {
               ExpandedNodeRecord record;
               return TryGetValue(item, out record) ? record : null;
            }

            public ExpandedNodeRecord GetOrCreateRecord(object item, out bool newlyCreated)
            {
               ExpandedNodeRecord record;
               newlyCreated = !TryGetValue(item, out record);

               if (newlyCreated)
               {
                  record = new ExpandedNodeRecord();
                  // AddWith returns the key, which is kept on the record for the hash-code and
                  // liveness checks.
                  record.ItemKey = AddWith(item, record);
               }

               return record;
            }
            #endregion
         }

         private class ExpandedNodeRecord
         {
            public int ChildCount;
            public bool IsCollapsedWithExpandedChildren;
            public bool IsFilteredOut;
            private List<ExpandedNodeRecord> _ExpandedChildNodes;
            private ExpandedNodeRecord _Parent;

            public WeakKey<object> ItemKey;
            public ExpandedNodeRecord Parent
            {
               get
               {
                  return _Parent;
               }
               set
               {
                  // Assigning a parent also adds this record to that parent's child list, once.
                  // Assigning null does not remove it from the old parent's list.
                  _Parent = value;

                  if (_Parent == null)
                  {
                     return;
                  }

                  if (!_Parent.ExpandedChildNodes.Contains(this))
                  {
                     // Update parent and add to parent's expanded children list if parent is specified
                     _Parent.ExpandedChildNodes.Add(this);
                  }
               }
            }

            public bool HasExpandedChildNodes
            {
               get
               {
                  // Checks the field directly, so the question never allocates the list.
                  return this._ExpandedChildNodes != null && this._ExpandedChildNodes.Count > 0;
               }
            }

            public List<ExpandedNodeRecord> ExpandedChildNodes
            {
               get
               {
                  // The list is created on first access.
                  return _ExpandedChildNodes ?? (_ExpandedChildNodes = new List<ExpandedNodeRecord>());
               }
            }

            #region Methods

            public int CalculateFullExtent()
            {
               // Sums total extent number from this node to all expanded child nodes
               if (IsCollapsedWithExpandedChildren || IsFilteredOut)
               {
                  return 0;
               }

               // Example: 3 children, one of them expanded with 2 children of its own, gives 3 + 2
               // = 5. A flagged or filtered-out record gives 0, hiding its whole subtree.
               return HasExpandedChildNodes
                  ? ChildCount + ExpandedChildNodes.Sum(expanded => expanded.CalculateFullExtent())
                  : ChildCount;
            }
            #endregion
         }
         #endregion
      }
      #endregion
   }
}

/*
 * Manages the item containers for one AdvTreeNode's children. Virtualizing and items-changed
 * events go on to the tree-level manager, which is taken from the node's parent tree in the
 * constructor. A lookup by item checks this level first, then searches the descendants depth
 * first. That search first uses only containers that already exist, and creates containers only if
 * the caller asks. One enumeration yields realized visible nodes, plus the descendants of expanded
 * nodes, in pre-order. The other yields a node for every child, connecting unrealized ones
 * temporarily inside a connection sequence that stays open while the caller enumerates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    [Browsable(false)]
    public class AdvTreeNodeItemContainerManager : ItemContainerManager
    {
        /// <summary>
        /// Set once in the constructor; it receives this node's virtualizing and items-changed
        /// notifications.
        /// </summary>
        private readonly AdvTreeItemContainerManager _ParentTreeItemContainerManager;

        public AdvTreeNodeItemContainerManager(AdvTreeNode node)
            : base(node)
        {
            _ParentTreeItemContainerManager = node.ParentTree.ItemContainerManager as AdvTreeItemContainerManager;
        }

        public override FrameworkElement ContainerFromItem(object item, bool create)
        {
            // A direct child of this node is served by the base lookup, with no descendant search.
            if (IndexFromItem(item) >= 0)
            {
                return base.ContainerFromItem(item, create);
            }

            // If the item is not a child of this host, check children
            AdvTreeNode target = ContainerFromItemRecurse(this, item, false, false);
            // The non-creating pass runs first, so a realized match deeper down is found without
            // realizing containers along the way. With create set, the recursion realizes the
            // containers of the nodes it scans.
            if (target == null)
            {
                if (create)
                {
                    target = ContainerFromItemRecurse(this, item, true, false);
                }
            }
            return target;
        }

        protected override void OnContainerVirtualizing(ItemContainerEventArgs e)
        {
            // Rows that AdvRowControl says must not be virtualized are marked handled, so neither
            // the tree manager nor the base sees the event.
            e.Handled = !AdvRowControl.ShouldBeVirtualized(e.Container as AdvRowControl);
            if (e.Handled)
            {
                return;
            }

            _ParentTreeItemContainerManager.NotifyContainerVirtualizing(e);
            base.OnContainerVirtualizing(e);
        }

        protected override void HandleItemsChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.HandleItemsChanged(sender, e);

            // The base updates this node's containers first; then the tree manager is told which
            // node's items changed.
            _ParentTreeItemContainerManager.NotifyItemsChanged((AdvTreeNode) HostContainer, e);
        }

        public IEnumerable<AdvTreeNode> ExistingDescendentNodes
        {
            get
            {
                // Each node comes before its descendants. The children of a collapsed node are
                // skipped even when they are realized.
                foreach (AdvTreeNode node in VisibleContainers.Cast<AdvTreeNode>())
                {
                    yield return node;

                    if (node.IsExpanded)
                    {
                        foreach (AdvTreeNode descendent in ((AdvTreeNodeItemContainerManager) node.ItemContainerManager).ExistingDescendentNodes)
                        {
                            yield return descendent;
                        }
                    }
                }
            }
        }

        public IEnumerable<AdvTreeNode> AllContainersTemporary
        {
            get
            {
                // If the host is not an AdvTreeNode, nothing is yielded.
                AdvTreeNode parentNode = HostContainer as AdvTreeNode;
                if (parentNode != null)
                {
                    // The sequence is disposed when enumeration reaches the end or the caller stops early.
                    using (AdvRowControl.BeginTemporaryConnectionSequence())
                    {
                        for (int i = 0; i < ItemCount; i++)
                        {
                            AdvTreeNode container = ContainerFromIndex(i, false) as AdvTreeNode;
                            if (container == null)
                            {
                                object item = ItemFromIndex(i);
                                // When no container is realized, the host creates one, and it is
                                // connected temporarily to the parent's table and node.
                                container = HostContainer.GetContainerForItem(item) as AdvTreeNode;
                                if (container != null)
                                {
                                    container.ConnectInternalTemporary(parentNode.ParentTable, parentNode, item);
                                }
                            }

                            // Items for which the host gives no AdvTreeNode are skipped, so fewer
                            // than ItemCount nodes may be yielded.
                            if (container != null)
                            {
                                yield return container;
                            }
                        }
                    }
                }
            }
        }

        internal static AdvTreeNode ContainerFromItemRecurse(ItemContainerManager manager, object item, bool create, bool expandedOnly)
        {
            // Skip having to recurse if possible
            if (manager.IndexFromItem(item) >= 0)
            {
                return manager.ContainerFromItem(item, create) as AdvTreeNode;
            }

            // Children are visited in index order, and the first match found in a subtree is
            // returned.
            for (int i = 0; i < manager.ItemCount; i++)
            {
                AdvTreeNode node = manager.ContainerFromIndex(i, create) as AdvTreeNode;
                if (node != null)
                {
                    // With expandedOnly set, the search does not descend into collapsed nodes.
                    if (!expandedOnly || node.IsExpanded)
                    {
                        AdvTreeNode result = ContainerFromItemRecurse(node.ItemContainerManager, item, create, expandedOnly);
                        if (result != null)
                        {
                            return result;
                        }
                    }
                }
            }

            // Returns null when the item is found nowhere under this manager.
            return null;
        }
    }
}

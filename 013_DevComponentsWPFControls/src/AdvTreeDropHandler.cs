using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    public class AdvTreeDropHandler : DropHandler
    {
        #region Constants
        /// <summary>
        /// Tree insertions are always stacked vertically, so the insertion marker is laid out as a
        /// horizontal line.
        /// </summary>
        private const Orientation _Orientation = Orientation.Vertical;
        #endregion

        #region Private Class - DropData
        /// <summary>
        /// The computed drop target for one mouse position. It is cached so that CanDrop, DoDrop,
        /// DoScroll and UpdateAdorner share a single hit test.
        /// </summary>
        protected class DropData
        {
            public Point MousePosition;
            public Point AdornerPosition;
            public InsertionAdornerMode InsertMode;
            public AdvTreeNode ReferenceNode;
        }
        #endregion

        #region Internal Variables

        /// <summary>
        /// Counts consecutive adorner updates spent over an InsertInto target and drives
        /// hover-to-expand.
        /// </summary>
        private int _HoverCount;
        private DropData _CurrentDropData;
        private AutoScrollHelper _AutoScrollHelper;
        /// <summary>
        /// While the tree auto-scrolls, InsertInto is suppressed so that nodes moving under the
        /// cursor do not become drop parents.
        /// </summary>
        private bool _IsScrolling;
        #endregion

        #region Private/Protected Properties
        protected AdvTree TreeView { get { return (AdvTree)DropTarget; } }
        #endregion

        #region Public Methods

        /// <summary>Clears memory used in the drag and drop operation</summary>
        protected override void OnDragComplete()
        {
            if (_AutoScrollHelper != null && _AutoScrollHelper.IsScrolling)
                _AutoScrollHelper.Stop();

            _CurrentDropData = null;
            base.OnDragComplete();
        }

        /// <summary>
        /// Determines whether or not the drop is valid
        /// </summary>
        protected internal override bool CanDrop(Point mousePosition)
        {
            // Does diplay include mouse position?
            Panel panel = TreeView.ItemsHost;
            if (panel != null)
            {
                // Drops outside the vertical bounds of the items host are refused before any hit
                // testing is done.
                Point point = TreeView.TranslatePoint(mousePosition, panel);
                if (point.Y < 0 || point.Y > panel.ActualHeight)
                    return false;
            }

            DropData dropData = GetDropData(mousePosition);
            AdvTreeNode destinationNode = GetDestinationNode(dropData);
            ItemsCollection destinationItems = destinationNode != null ? destinationNode.Items : TreeView.Items;

            AdvTreeNode sourceNode = null;
            AdvTreeDragHandler dragHandler = ActiveDragHandler as AdvTreeDragHandler;
            // Descendant checks only apply when the drag starts in this same tree. Drags from
            // other controls skip them.
            if (dragHandler != null && dragHandler.SourceNode.ParentTree == this.TreeView)
                sourceNode = dragHandler.SourceNode;

            // Check each dragged object
            if (Data.GetType().IsEnumerable())
            {
                // Dynamic dispatch lets each item be checked against the destination's member type
                // at runtime.
                dynamic data = Data;
                foreach (dynamic item in data)
                {
                    if (item == null)
                        continue;

                    if (!CanDestinationAcceptData(destinationItems, item))
                        return false;

                    if (sourceNode != null)
                    {
                        AdvTreeNode node = sourceNode.ParentTree.ItemContainerManager.ContainerFromItem(item, false) as AdvTreeNode;
                        // Refuses to drop a node into itself or into one of its own descendants,
                        // which would orphan that subtree.
                        if (IsDestinationDescendentOfSource(destinationNode, node))
                            return false;
                    }
                }
            }
            // Check that the data can be added to the rest content at specified location
            else if (!CanDestinationAcceptData(destinationItems, Data))
                return false;
            // Ensure destination node is not a descendent of source node
            else if (IsDestinationDescendentOfSource(destinationNode, sourceNode))
                return false;

            return true;
        }

        /// <summary>
        /// Moves or copies the object from the source to the target location
        /// </summary>
        protected override void DoDrop(Point mousePosition)
        {
            // Check for move operation within the tree
            bool isMoveOperationWithinTree = (DropTarget == ActiveDragHandler.DragSource);

            // Copy data to an IList object
            IList<object> data;
            // Multiple items always arrive as an IList<object>, so the cast below relies on the
            // drag handler producing a list.
            bool isMultipleData = Data.GetType().IsEnumerable();
            if (isMultipleData)
                data = (IList<object>)Data;
            else
                data = new List<object> { Data };

            // Determine where the drop will occur
            DropData dropData = GetDropData(mousePosition);
            AdvTreeNode destinationNode = GetDestinationNode(dropData);
            ItemsCollection destinationItems = destinationNode != null ? destinationNode.Items : TreeView.Items;
            int beginingDestinationIndex = 0;
            // InsertInto appends the data after the reference node's existing children.
            if (dropData.InsertMode == InsertionAdornerMode.InsertInto)
                beginingDestinationIndex = destinationItems.Count;
            else if (dropData.ReferenceNode != null)
            {
                beginingDestinationIndex = destinationItems.IndexOf(dropData.ReferenceNode.Item);
                if (isMoveOperationWithinTree && destinationItems.Contains(data[0]))
                {
                    // Adjust beginingDestinationIndex for just RemoveAt of first data item
                    int firstSourceIndex = destinationItems.IndexOf(data[0]);
                    // Example: moving the item at index 1 to sit before the item at index 4. Once
                    // index 1 is removed the target shifts to 3, so the index is reduced by one. A
                    // move upward with InsertAfter needs plus one instead.
                    if (firstSourceIndex < beginingDestinationIndex && dropData.InsertMode == InsertionAdornerMode.InsertBefore)
                        beginingDestinationIndex--;
                    else if (firstSourceIndex > beginingDestinationIndex && dropData.InsertMode == InsertionAdornerMode.InsertAfter)
                        beginingDestinationIndex++;
                }
                else if (dropData.InsertMode == InsertionAdornerMode.InsertAfter)
                    beginingDestinationIndex++;
            }

            // IndexOf returns -1 when the reference item is not in the destination collection, so
            // the index is clamped to the start.
            if (beginingDestinationIndex < 0)
                beginingDestinationIndex = 0;

            if (isMoveOperationWithinTree)
                MoveDataWithinTree(destinationItems, beginingDestinationIndex, data);
            else
            {
                foreach (object item in data)
                    destinationItems.Insert(beginingDestinationIndex++, item);
            }
        }

        /// <summary>
        /// Called so that scrolling can occur outside of the ScrollViewer itself.
        /// </summary>
        protected override bool DoScroll(Point mousePosition)
        {
            // Can scroll?
            if (TreeView.ScrollViewer == null)
                return false;

            // Scroll
            if (_AutoScrollHelper == null)
                _AutoScrollHelper = new AutoScrollHelper(TreeView.ScrollViewer, Orientation.Vertical);
            DropData dropData = GetDropData(mousePosition);
            // The reference node's height is passed to the scroll helper, which uses it in its
            // scroll calculation.
            double nodeHeight = (dropData.ReferenceNode != null ? dropData.ReferenceNode.StackingHeight : 0);
            Point point = TreeView.TranslatePoint(mousePosition, TreeView.ScrollViewer);
            _IsScrolling = _AutoScrollHelper.DoScroll(point, nodeHeight);
            // Scrolling moves nodes under a still cursor, so the cached drop data no longer applies.
            if (_IsScrolling)
                _CurrentDropData = null;
            return _IsScrolling;
        }

        /// <summary>
        /// Moves the specified collection of data to a specific location.
        /// </summary>
        private void MoveDataWithinTree(ItemsCollection destinationItems, int beginingDestinationIndex, IList<object> data)
        {
            AdvTree sourceTree = (AdvTree)ActiveDragHandler.DragSource;
            // moveIndex tracks where items already in the collection are moved to. insertIndex tracks
            // where items from other parents are inserted. Both advance only when a moved item
            // came from below the target, so the dropped items stay in their original order.
            int moveIndex = beginingDestinationIndex, insertIndex = beginingDestinationIndex;

            foreach (object dataItem in data)
            {
                int currentIndex = destinationItems.IndexOf(dataItem);
                if (currentIndex >= 0)
                {
                    destinationItems.Move(dataItem, moveIndex);
                    if (currentIndex > moveIndex)
                    {
                        moveIndex++;
                        insertIndex++;
                    }
                }
                else
                {
                    ((AdvTabularControl)sourceTree).Remove(dataItem);
                    destinationItems.Insert(insertIndex++, dataItem);
                }
            }
        }
        #endregion

        #region Protected Methods/Handlers

        protected override IDragDropAdorner CreateAdorner()
        {
            // A custom adorner from the base class takes precedence over the default insertion
            // line.
            return base.CreateAdorner() ?? new InsertionAdorner(DropTarget, _Orientation);
        }

        protected override void UpdateAdorner(Point mousePosition)
        {
            DropData dropData = GetDropData(mousePosition);

            // Hide if no valid drop occurs, such as when node is collapsed
            if (dropData.ReferenceNode == null)
            {
                RemoveAdorner();
                return;
            }

            // The marker is hidden whenever its position falls outside the visible tree panel
            // vertically.
            Point point = TreeView.TranslatePoint(dropData.AdornerPosition, TreeView.TreePanel);

            // Hide adorner if it is below the tree panel
            if (point.Y > TreeView.TreePanel.ActualHeight)
            {
                RemoveAdorner();
                return;
            }
            
            // Hide adorner if it is above the tree panel
            if (point.Y < 0)
            {
                RemoveAdorner();
                return;
            }

            // Expand the ReferenceNode if the dragged item keeps hovering over an InsertInto adorner
            if (dropData.InsertMode == InsertionAdornerMode.InsertInto)
            {
                _HoverCount++;
                // After more than 25 consecutive updates over the same InsertInto position, a
                // collapsible node expands so its children can be targeted. Any other insert mode
                // resets the count.
                if (_HoverCount > 25 && dropData.ReferenceNode.CanUserCollapse)
                    dropData.ReferenceNode.IsExpanded = true;
            }
            else
                _HoverCount = 0;

            SetAdornerDimensions(dropData, Orientation.Vertical);
        }

        protected DropData GetDropData(Point mousePosition)
        {
            // Check if cached data is good
            if (_CurrentDropData != null)
            {
                // The cache is only reused for the exact same mouse position; any movement
                // recalculates.
                if (_CurrentDropData.MousePosition == mousePosition)
                    return _CurrentDropData;
            }

            // Reset cached data
            _CurrentDropData = CalculateDropData(mousePosition);

            return _CurrentDropData;
        }
        #endregion

        #region Private Methods

        private static bool IsDestinationDescendentOfSource(AdvTreeNode destinationNode, AdvTreeNode sourceNode)
        {
            // If no source with which to conflict
            if (sourceNode == null || destinationNode == null)
                return false;

            // Same node?
            if (sourceNode == destinationNode)
                return true;

            // Same tree?
            if (sourceNode.ParentTree != destinationNode.ParentTree)
                return false;

            // Source ancestor of destination?
            for (AdvTreeNode node = destinationNode.ParentNode; node != null; node = node.ParentNode)
            {
                if (node == sourceNode)
                    return true;
            }

            return false;
        }

        private static bool CanDestinationAcceptData(ItemsCollection destinationCollection, object data)
        {
            // Does the collection support dynamic collection additions
            Type collectionType = destinationCollection.SourceCollection.GetType();
            // Only list-backed sources can take inserts, so drops onto read-only or
            // enumerable-only sources are refused.
            if (!collectionType.IsList())
                return false;

            // Does the collection accept the data type being dragged?
            Type memberType = collectionType.GetCollectionMemberType();
            return memberType.IsInstanceOfType(data);
        }

        private static AdvTreeNode GetDestinationNode(DropData dropData)
        {
            if (dropData.ReferenceNode == null)
                return null;

            // Before and After insert among the reference node's siblings, so the destination is
            // its parent. A null parent means the tree's root items.
            return dropData.InsertMode == InsertionAdornerMode.InsertInto ? dropData.ReferenceNode : dropData.ReferenceNode.ParentNode;
        }

        private DropData CalculateDropData(Point mousePosition)
        {
            AdvTree treeView = (AdvTree)DropTarget;
            DropData dropData = new DropData
            {
                MousePosition = mousePosition,
                ReferenceNode = treeView.GetNodeAtVerticalPosition(mousePosition.Y)
            };

            // Below the last node, the lowest visible node is used as the reference instead, so
            // drops in empty space below the content append there.
            if (dropData.ReferenceNode == null && treeView.Items.Count > 0 && mousePosition.Y > 0)
            {
                VirtualizingTreePanel panel = treeView.TreePanel;
                if (panel != null)
                {
                    if(panel.ExtentHeight > 0 && panel.ExtentHeight <= panel.ViewportHeight)
                        dropData.ReferenceNode = treeView.GetNodeAt((int)Math.Floor(panel.ExtentHeight) - 1, false);
                    else
                        dropData.ReferenceNode = treeView.GetNodeAt((int)Math.Floor(panel.ViewportHeight + panel.VerticalOffset - 1), false);
                }
            }

            // Nothing below reference node?
            if (dropData.ReferenceNode == null)
                return dropData;
            Point point = dropData.ReferenceNode.TranslatePoint(new Point(), treeView);

            // If the reference node can hold child nodes, then use a larger margin of error when determining the drop location
            // Determines whether to drop before, into, or after current node.
            if (!_IsScrolling && dropData.ReferenceNode.CanHaveItems && !(dropData.ReferenceNode.IsExpanded && dropData.ReferenceNode.HasItems)
                && mousePosition.Y > point.Y + 6 && mousePosition.Y < point.Y + dropData.ReferenceNode.StackingHeight - 6)
                dropData.InsertMode = InsertionAdornerMode.InsertInto;
            else
            {
                // If mouse is above middle, then place before ReferenceNode
                if (mousePosition.Y < point.Y + dropData.ReferenceNode.StackingHeight / 2)
                    dropData.InsertMode = InsertionAdornerMode.InsertBefore;

                // If mouse is below middle, then either place after ReferenceNode or, if ReferenceNode has children and is expanded, place before the next node
                else
                {
                    dropData.InsertMode = InsertionAdornerMode.InsertAfter;

                    // Convert drop location to be before the next node
                    if (dropData.ReferenceNode.HasItems && dropData.ReferenceNode.IsExpanded)
                    {
                        AdvTreeNode nextNode = GetNextNode(dropData.ReferenceNode);
                        if (nextNode != null)
                        {
                            dropData.ReferenceNode = nextNode;
                            dropData.InsertMode = InsertionAdornerMode.InsertBefore;
                            point = dropData.ReferenceNode.TranslatePoint(new Point(), treeView);
                        }
                    }

                    if (dropData.InsertMode == InsertionAdornerMode.InsertAfter)
                        point.Y += dropData.ReferenceNode.StackingHeight;
                }
            }

            dropData.AdornerPosition = point;

            return dropData;
        }

        private static AdvTreeNode GetNextNode(AdvTreeNode node)
        {
            int index = node.ParentTree.IndexOf(node);
            // Returns null at the start or end of the tree. Callers check for null.
            node = node.ParentTree.GetNodeAt(++index, false);

            return node;
        }

        private static AdvTreeNode GetPreviousNode(AdvTreeNode node)
        {
            int index = node.ParentTree.IndexOf(node);
            node = node.ParentTree.GetNodeAt(--index, false);

            return node;
        }

        private void SetAdornerDimensions(DropData dropData, Orientation orientation)
        {
            InsertionAdorner insertionAdorner = DropAdorner as InsertionAdorner;
            // Non-insertion adorners only get their position updated.
            if (insertionAdorner == null)
            {
                if (DropAdorner != null)
                    DropAdorner.SetPosition(dropData.AdornerPosition);
                return;
            }

            // Set insertion adorner mode and determine drop position
            insertionAdorner.Mode = dropData.InsertMode;
            Point point = dropData.AdornerPosition;

            AdvTreeNode referenceNode = dropData.ReferenceNode;

            // Adjust width and height of adorners
            if (orientation == Orientation.Vertical)
            {
                // Adjust the adorner width based on a forthcoming scrollviewer, the position of the node that is under the mouse cursor, or TreeView.ActualWidth.
                if (insertionAdorner.Mode == InsertionAdornerMode.InsertInto)
                    insertionAdorner.Height = referenceNode.StackingHeight;

                // A marker starting left of the tree is clamped to zero and capped only at its
                // end.
                if (point.X < 0)
                {
                    point.X = 0;
                    insertionAdorner.LineCapPosition = InsertionAdornerLineCapPosition.End;
                }
                else
                    insertionAdorner.LineCapPosition = InsertionAdornerLineCapPosition.Both;

                ScrollViewer viewer = TreeView.ScrollViewer;
                if (viewer != null)
                {
                    Point viewerPoint = viewer.TranslatePoint(new Point(0, 0), DropTarget);

                    // Make the width of insertion adorner match the tree view
                    if (dropData.ReferenceNode != null)
                    {
                        if (TreeView.SelectionBoxType == AdvTreeSelectionBoxType.Full)
                        {
                            // A full-width selection box stretches the marker to the right edge of
                            // the viewport.
                            insertionAdorner.Width = (double.IsInfinity(viewer.ViewportWidth) ? TreeView.ActualWidth : viewer.ViewportWidth + viewerPoint.X) - point.X;
                        }
                        else
                        {
                            AdvTreeNode prevNode = null;
                            if (dropData.InsertMode == InsertionAdornerMode.InsertBefore)
                                prevNode = GetPreviousNode(dropData.ReferenceNode);
                            else  if (dropData.InsertMode == InsertionAdornerMode.InsertAfter)
                                prevNode = GetNextNode(dropData.ReferenceNode);

                            FrameworkElement container;

                            if (prevNode != null && prevNode.SelectionBoxContainer != null && dropData.ReferenceNode.SelectionBoxContainer != null)
                            {
                                Size s = prevNode.SelectionBoxContainer.RenderSize;
                                
                                // if we are dealing with multicolum grid large width may mean we are over the columns content and not the text itself
                                if (s.Width > dropData.ReferenceNode.SelectionBoxContainer.RenderSize.Width)
                                    container = prevNode.SelectionBoxContainer;
                                else
                                    container = dropData.ReferenceNode.SelectionBoxContainer;
                            }
                            else if (dropData.ReferenceNode.SelectionBoxContainer != null)
                                container = dropData.ReferenceNode.SelectionBoxContainer;
                            else
                                container = dropData.ReferenceNode;

                            Point nodePoint = dropData.ReferenceNode.TranslatePoint(new Point(), container);
                            double width = container.RenderSize.Width-nodePoint.X;
                            
                            // The width is clipped so the marker does not run past the visible
                            // viewport.
                            if(point.X+width > viewer.ViewportWidth)
                                width = viewer.ViewportWidth -point.X + viewerPoint.X;

                            insertionAdorner.Width = width;
                        }
                    }

                    // When content extends beyond the right edge, the marker is shown running on
                    // out of view.
                    if (viewer.ExtentWidth > viewer.ViewportWidth + viewer.HorizontalOffset)
                        insertionAdorner.LineCapPosition = insertionAdorner.LineCapPosition == InsertionAdornerLineCapPosition.Start ? InsertionAdornerLineCapPosition.End : InsertionAdornerLineCapPosition.Both;
                }
            }

            // Position the adorner
            insertionAdorner.SetPosition(point);
        }
        #endregion
    }
}

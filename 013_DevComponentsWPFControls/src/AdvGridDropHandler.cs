/*
 * Handles drag-and-drop onto an AdvGrid. It decides whether the dragged data fits the grid's list
 * element type, draws an insertion line between rows, auto-scrolls near the edges, and inserts or
 * reorders items on drop. Every position query goes through GetDropData. That method caches one
 * DropData per mouse position and scroll offset, so CanDrop, UpdateAdorner, DoScroll and DoDrop
 * share one hit test for the same point. The upper or lower half of the reference row selects
 * InsertBefore or InsertAfter. A drop onto the grid that started the drag moves items, and a drop
 * from elsewhere inserts them.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    public class AdvGridDropHandler : DropHandler
    {
        protected AdvGrid Grid
        {
            get
            {
                // The cast throws if the handler is attached to anything other than an AdvGrid.
                return (AdvGrid)DropTarget;
            }
        }

        /// <summary>
        /// Stops a running auto-scroll timer before base completion, so the list does not keep
        /// scrolling after the drag has ended.
        /// </summary>
        protected override void OnDragComplete()
        {
            if (_AutoScrollHelper != null && _AutoScrollHelper.IsScrolling)
            {
                _AutoScrollHelper.Stop();
            }
            base.OnDragComplete();
        }

        protected internal override bool CanDrop(Point mousePosition)
        {
            Panel itemsHost = Grid.ItemsHost;
            // Points outside the vertical span of the items host are rejected before any type
            // check. When there is no items host, this test is skipped.
            if (itemsHost != null)
            {
                var transformedPoint = Grid.TranslatePoint(mousePosition, itemsHost);
                if (transformedPoint.Y < 0 || transformedPoint.Y > itemsHost.ActualHeight)
                {
                    return false;
                }
            }

            ItemsCollection itemsCollection = Grid.Items;

            // Enumerable data is checked element by element, and null elements are skipped. A
            // single element that the list cannot hold rejects the whole drop, while a collection
            // with no elements passes.
            if (Data.GetType().IsEnumerable())
            {
                var enumerable = (dynamic)Data;
                foreach (dynamic item in enumerable)
                {
                    if (item == null)
                        continue;
                    if (!CanDestinationAcceptData(itemsCollection, item))
                    {
                        return false;
                    }
                }
            }
            else
            {
                if (!CanDestinationAcceptData(itemsCollection, Data))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Accepts data only when the grid's SourceCollection is a list type and the data is an
        /// instance of the element type that GetCollectionMemberType reports. For example, if that
        /// type is Customer, a Customer or a subclass instance passes.
        /// </summary>
        private static bool CanDestinationAcceptData(ItemsCollection destinationCollection, dynamic data)
        {
            Type sourceCollectionType = destinationCollection.SourceCollection.GetType();
            if (!sourceCollectionType.IsList())
            {
                return false;
            }

            Type elementType = sourceCollectionType.GetCollectionMemberType();
            return elementType.IsInstanceOfType(data);
        }

        protected override void DoDrop(Point mousePosition)
        {
            // Same source and target means reordering the existing items. Otherwise the dragged
            // items are inserted as new entries.
            bool shouldMove = DropTarget == ActiveDragHandler.DragSource;

            IList<object> items;

            // Enumerable data is used directly as the item list, and an empty list ends the drop
            // with no change. A single object is wrapped in a one-element list so both paths share
            // the loops below.
            bool dataWasEnumerable = Data.GetType().IsEnumerable();
            if (dataWasEnumerable)
            {
                items = (IList<object>)Data;
                if (items.Count == 0)
                {
                    return;
                }
            }
            else
            {
                items = new List<object> { Data };
            }

            DropData dropData = GetDropData(mousePosition);

            ItemsCollection destinationCollection = Grid.Items;

            // With no reference row, which can only happen when the grid has no items, the
            // insertion goes to index 0.
            int insertIndex = 0;
            if (dropData.ReferenceRow != null)
            {
                insertIndex = destinationCollection.IndexOf(dropData.ReferenceRow.Item);
                if (shouldMove)
                {
                    var originalIndex = destinationCollection.IndexOf(items[0]);
                    // Adjusts for Move removing the item from its old slot, judged by the first
                    // item only. With A,B,C,D, dragging A before C: 0 < 2, so insertIndex becomes
                    // 1 and the result is B,A,C,D. Dragging D after B: 3 > 1, so insertIndex
                    // becomes 2 and the result is A,B,D,C.
                    if (originalIndex < insertIndex && dropData.InsertMode == InsertionAdornerMode.InsertBefore)
                    {
                        insertIndex--;
                    }
                    else if (originalIndex > insertIndex && dropData.InsertMode == InsertionAdornerMode.InsertAfter)
                    {
                        insertIndex++;
                    }
                }
                else
                {
                    // Items from another source do not shift existing indexes, so InsertAfter only
                    // needs to step one slot past the reference row.
                    if (dropData.InsertMode == InsertionAdornerMode.InsertAfter)
                    {
                        insertIndex++;
                    }
                }
            }

            if (shouldMove)
            {
                // The direction is decided once from the first item. When items come from below
                // the target, insertIndex advances after each Move. When they come from above,
                // each removal shifts the earlier moves up, so reusing the same index keeps the
                // dragged order. For example, moving A,B after D in A,B,C,D,E gives C,D,A,B,E.
                var isOriginalIndexGreater = destinationCollection.IndexOf(items[0]) > insertIndex;

                foreach (var item in items)
                {
                    destinationCollection.Move(item, insertIndex);
                    if (isOriginalIndexGreater)
                    {
                        insertIndex++;
                    }
                }
            }
            else
            {
                foreach (var item in items)
                {
                    // Inserts at consecutive positions, so the items keep the order they had in
                    // Data.
                    destinationCollection.Insert(insertIndex++, item);
                }
            }

        }

        /// <summary>
        /// Returns false when there is no ScrollViewer. The reference row's StackingHeight is
        /// passed as the edge band width, so scrolling starts within about one row of the top or
        /// bottom. With no reference row, that width is 0.
        /// </summary>
        protected override bool DoScroll(Point mousePosition)
        {
            if (Grid.ScrollViewer == null)
            {
                return false;
            }

            if (_AutoScrollHelper == null)
            {
                _AutoScrollHelper = new AutoScrollHelper(Grid.ScrollViewer, Orientation.Vertical);
            }

            DropData dropData = GetDropData(mousePosition);
            var rowHeight = dropData.ReferenceRow != null ? dropData.ReferenceRow.StackingHeight : 0;
            var pt = Grid.TranslatePoint(mousePosition, Grid.ScrollViewer);
            _IsScrolling = _AutoScrollHelper.DoScroll(pt, rowHeight);
            return _IsScrolling;
        }

        private AutoScrollHelper _AutoScrollHelper;
        private bool _IsScrolling;

        /// <summary>
        /// A base-provided adorner takes precedence. The vertical InsertionAdorner is used only
        /// when the base returns none.
        /// </summary>
        protected override IDragDropAdorner CreateAdorner()
        {
            var adorner = base.CreateAdorner();
            if (adorner == null)
            {
                adorner = new InsertionAdorner(DropTarget, Orientation.Vertical);
            }

            return adorner;
        }

        /// <summary>
        /// Removes the adorner when there is no reference row, or when the computed line falls
        /// above or below the items host. This keeps the line within the items host's height.
        /// </summary>
        protected override void UpdateAdorner(Point mousePosition)
        {
            DropData dropData = GetDropData(mousePosition);

            if (dropData.ReferenceRow == null)
            {
                RemoveAdorner();
                return;
            }

            var adornerPosition = Grid.TranslatePoint(dropData.AdornerPosition, Grid.ItemsHost);
            if (adornerPosition.Y > Grid.ItemsHost.ActualHeight)
            {
                RemoveAdorner();
                return;
            }
            if (adornerPosition.Y < 0)
            {
                RemoveAdorner();
                return;
            }

            SetAdornerDimensions(dropData);
        }
        
        protected DropData GetDropData(Point mousePosition)
        {
            return CalculateDropData(mousePosition);
        }

        protected class DropData
        {
            public Point MousePosition;
            public Point AdornerPosition;
            public InsertionAdornerMode InsertMode;
            public AdvGridRow ReferenceRow;
            public bool IsPastLastRow;
            public double VerticalOffset;
        }

        private DropData _CurrentDropData;

        private DropData CalculateDropData(Point mousePosition)
        {
            AdvGrid grid = Grid;

            double offsetY = (grid.ScrollViewer != null ? grid.ScrollViewer.VerticalOffset : 0.0);

            // Reuses the cached result only when both the mouse position and the vertical scroll
            // offset match the previous call. The offset is part of the key because scrolling
            // moves rows under a pointer that has not moved.
            if (_CurrentDropData != null && _CurrentDropData.MousePosition == mousePosition && _CurrentDropData.VerticalOffset == offsetY)
            {
                return _CurrentDropData;
            }

            _CurrentDropData = new DropData
            {
                MousePosition = mousePosition,
                ReferenceRow = grid.HitTestForOne<AdvGridRow>(mousePosition),
                VerticalOffset = offsetY
            };

            // When the hit test finds no row but the grid has items, the last item's container
            // becomes the reference row and IsPastLastRow is set.
            if (_CurrentDropData.ReferenceRow == null && grid.Items.Count > 0)
            {
                _CurrentDropData.IsPastLastRow = true;
                _CurrentDropData.ReferenceRow = (AdvGridRow)grid.ContainerFromIndex(grid.Items.Count - 1, false);
            }

            var adornerPosition = new Point(0.0, 0.0);
            if (_CurrentDropData.ReferenceRow != null)
            {
                adornerPosition = _CurrentDropData.ReferenceRow.TranslatePoint(new Point(0.0, 0.0), grid);
                // For a row whose top is at 100 in grid coordinates with StackingHeight 20, mouse
                // Y 105 gives InsertBefore with the line at 100. Mouse Y 115 gives InsertAfter
                // with the line at 120.
                if (mousePosition.Y < adornerPosition.Y + _CurrentDropData.ReferenceRow.StackingHeight / 2.0)
                {
                    _CurrentDropData.InsertMode = InsertionAdornerMode.InsertBefore;
                }
                else
                {
                    _CurrentDropData.InsertMode = InsertionAdornerMode.InsertAfter;
                    adornerPosition.Y = (adornerPosition.Y + _CurrentDropData.ReferenceRow.StackingHeight);
                }
            }

            _CurrentDropData.AdornerPosition = adornerPosition;
            return _CurrentDropData;
        }


        /// <summary>
        /// An adorner that is not an InsertionAdorner is only positioned. Otherwise the width is
        /// the ScrollViewer's viewport width, or the row width without one, plus RowHeaderWidth
        /// when row headers are shown: for example 500 + 30 = 530.
        /// </summary>
        private void SetAdornerDimensions(DropData dropData)
        {
            InsertionAdorner defaultDropAdorner = DropAdorner as InsertionAdorner;
            if (defaultDropAdorner == null)
            {
                if (DropAdorner != null)
                    DropAdorner.SetPosition(dropData.AdornerPosition);
                return;
            }

            defaultDropAdorner.Mode = dropData.InsertMode;
            defaultDropAdorner.LineCapPosition = InsertionAdornerLineCapPosition.Both;

            double width = dropData.ReferenceRow.ParentGrid.ScrollViewer != null ? dropData.ReferenceRow.ParentGrid.ScrollViewer.ViewportWidth : dropData.ReferenceRow.Width;

            if (dropData.ReferenceRow.ParentGrid.ShowRowHeaders)
            {
                width += dropData.ReferenceRow.ParentGrid.RowHeaderWidth;
            }

            defaultDropAdorner.Width = width;

            defaultDropAdorner.SetPosition(dropData.AdornerPosition);
        }
    }
}

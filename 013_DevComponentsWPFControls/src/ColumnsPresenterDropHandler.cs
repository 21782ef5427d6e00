/*
 * Moves a column to a new index when its header is dragged and dropped within the header band of
 * the same ColumnsPresenter. CanDrop and UpdateAdorner ask the inherited GetInsertionIndex for the
 * index and the element under the cursor, and DoDrop writes that index to the dragged
 * ColumnDefinition. Drops from any other drag source change nothing and get no adorner.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    internal class ColumnsPresenterDropHandler : ItemsControlDropHandler
    {
        private ColumnsPresenter ColumnsPresenter { get { return (ColumnsPresenter)DropTarget; } }

        protected internal override bool CanDrop(Point mousePosition)
        {            
            var column = Data as ColumnDefinition;
            if (column == null)
                return false;

            if(!ColumnsPresenter.ColumnDefinitions.Contains(column))
                return false;

            Point p;
            UIElement targetElement;
            Dock orientation;
            var index = GetInsertionIndex(mousePosition, out p, out targetElement, out orientation);

            // A locked column at the insertion point is checked only when the column moves to a
            // lower index; moves toward higher indexes are not blocked here.
            if (index < column.ColumnIndex)
            {
                var targetColumn = targetElement as ColumnPresenter;
                if (targetColumn != null && targetColumn.ColumnDefinition.IsLocked)
                    return false;
            }

            // The cursor must be strictly inside the header band: with a header height of 30, Y =
            // 15 passes, while Y = 0 or Y = 30 fails.
            return mousePosition.Y < ColumnsPresenter.HeaderHeight && mousePosition.Y > 0;
        }

        protected override void DoDrop(Point mousePosition)
        {
            // Only a reorder within the same presenter is carried out; a drop from another source
            // leaves the columns unchanged.
            if (DropTarget != ActiveDragHandler.DragSource)
                return;

            var index = GetInsertionIndex(mousePosition);
            var column = (ColumnDefinition)ActiveDragHandler.Data;

            column.ColumnIndex = index;
        }
                        
        protected override IDragDropAdorner CreateAdorner()        
        {
            if (DropTarget != ActiveDragHandler.DragSource)
                return null;

            var adorner = base.CreateAdorner();
            adorner.Height = ColumnsPresenter.HeaderHeight;
            return adorner;
        }

        protected override void UpdateAdorner(Point mousePosition)        
        {
            UIElement column;
            Point p;
            Dock orientation;
            var index = GetInsertionIndex(mousePosition, out p, out column, out orientation);
            var columnPresenter = (ColumnPresenter)column;

            // Over a locked column the adorner stays at its last position instead of moving or
            // being removed.
            if (columnPresenter.ColumnDefinition.IsLocked)
                return;

            if (p.X >= 0 && p.X <= ColumnsPresenter.ActualWidth && index >= 0 && !columnPresenter.ColumnDefinition.IsLocked)
                DropAdorner.SetPosition(p);
            else
                RemoveAdorner();
        }

        protected override bool DoScroll(Point mousePosition)
        {
            var viewer = ColumnsPresenter.ColumnsOwner.ScrollViewer;

            if (viewer == null)
                return false;

            var scrolled = false;

            // Scrolls by 10 pixels when the cursor is within 25 pixels of either edge: with a
            // width of 400, X = 380 scrolls right and X = 20 scrolls left.
            if (mousePosition.X > DropTarget.RenderSize.Width - 25)
            {
                viewer.ScrollToHorizontalOffset(viewer.HorizontalOffset + 10);
                scrolled = true;
            }
            else if (mousePosition.X < 25)
            {
                viewer.ScrollToHorizontalOffset(viewer.HorizontalOffset - 10);
                scrolled = true;
            }

            // Waits for the dispatcher to finish render-priority work, so the new offset is laid
            // out before the caller continues.
            if (scrolled)
                DispatcherHelper.WaitForPriority(System.Windows.Threading.DispatcherPriority.Render);
            
            return scrolled;
        }
    }
}

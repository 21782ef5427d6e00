/*
 * Supplies the dragged data for a row of column presenters. The data is the item behind the
 * presenter under the original drag point, unless that column is locked.
 */
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    internal sealed class ColumnsPresenterDragHandler : ItemsControlDragHandler
    {
        #region Private Variables

        private object _Data;

        #endregion
        #region Properties

        /// <summary>Gets the object to transfer in a drag and drop operation</summary>
        public override object Data
        {
            get
            {
                // The data stays null for a locked column or a drag that starts outside any
                // presenter, so each read repeats the lookup.
                if (_Data == null)
                    SetData();
                return _Data;
            }
        }
        #endregion

        #region Private Methods

        private void SetData()
        {
            ItemsControl itemsControl = (ItemsControl)DragSource;
            ColumnPresenter draggedItemContainer = itemsControl.ContainerFromElement(OriginalDragSource) as ColumnPresenter;
            if (draggedItemContainer != null && !draggedItemContainer.ColumnDefinition.IsLocked)
                _Data = itemsControl.ItemContainerGenerator.ItemFromContainer(draggedItemContainer);
        }
        #endregion
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace DevComponents.WPF.Controls
{
    public class ItemsControlDragHandler : DragHandler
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
                // The data is resolved once on first access and cached until OnDragComplete clears
                // it.
                if (_Data == null)
                    SetData();
                return _Data;
            }
        }

        /// <summary>
        /// Gets the item container that houses the data to transfer
        /// </summary>
        public UIElement DataContainer { get; private set; }

        #endregion

        #region Public Methods

        /// <summary>Clears memory used in the drag and drop operation</summary>
        protected override void OnDragComplete()
        {
            _Data = null;

            base.OnDragComplete();
        }

        /// <summary>If the drag operation is a Move operation, data must be removed from the source</summary>
        protected internal override void RemoveDataFromSource()
        {
            ItemsControl itemsControl = (ItemsControl)DragSource;
            // Selections are arrays and count as multiple items. Any other data, a string too, is
            // removed as a single item.
            System.Collections.IEnumerable dataEnumerable = Data is string ? null : Data as System.Collections.IEnumerable;

            // Not multiple items?  Treat it as a single item.
            if (dataEnumerable != null)
            {
                foreach (object item in dataEnumerable)
                    RemoveItemFromSource(itemsControl, item);
            }
            else
                RemoveItemFromSource(itemsControl, Data);
        }
        #endregion

        #region Private Methods

        private static void RemoveItemFromSource(ItemsControl itemsControl, object data)
        {
            // When a bound ItemsSource is a list, items are removed from that list. Without an
            // ItemsSource they come from Items; an ItemsSource that is not a list cannot be changed,
            // so nothing is removed.
            IList itemsList = itemsControl.ItemsSource == null ? itemsControl.Items : itemsControl.ItemsSource as IList;
            if (itemsList != null && itemsList.Contains(data))
                itemsList.Remove(data);
        }

        private void SetData()
        {
            ItemsControl itemsControl = (ItemsControl)DragSource;
            if (itemsControl == null)
                return;

            // If the list has selected items, then _Data contains the selected items
            MultiSelector multiSelector = itemsControl as MultiSelector;
            // Selections are copied to arrays so that removing items during a move does not alter
            // the collection being iterated.
            if (multiSelector != null && multiSelector.SelectedItems != null && multiSelector.SelectedItems.Count > 0)
            {
                object[] items = new object[multiSelector.SelectedItems.Count];
                multiSelector.SelectedItems.CopyTo(items, 0);
                _Data = items;
            }
            else
            {
                ListBox listBox = itemsControl as ListBox;
                if (listBox != null && listBox.SelectedItems != null && listBox.SelectedItems.Count > 0)
                {
                    object[] items = new object[listBox.SelectedItems.Count];
                    listBox.SelectedItems.CopyTo(items, 0);
                    _Data = items;
                }
                else
                {
                    // With no selection, the item under the original drag point is dragged, found
                    // through its container. An item that is itself a collection is wrapped like a
                    // selection, so it moves as one item and not as its elements.
                    DataContainer = itemsControl.ContainerFromElement(OriginalDragSource) as UIElement;
                    if (DataContainer != null)
                        _Data = itemsControl.ItemContainerGenerator.ItemFromContainer(DataContainer);
                    if (_Data is IEnumerable && !(_Data is string))
                        _Data = new[] { _Data };
                }
            }
        }
        #endregion
    }
}

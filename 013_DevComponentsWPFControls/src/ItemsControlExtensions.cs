namespace DevComponents.WPF.Controls
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Provides extension methods for many routines 
    /// where an "itemsControl" makes sense as a parameter.
    /// </summary>
    public static class ItemsControlExtensions
    {
        /// <summary>
        /// Retrieves the item containers in the hierarchy. 
        /// </summary>
	    public static IEnumerable<DependencyObject> GetItemContainers(this ItemsControl itemsControl)
	    {
	        // Containers that are not generated, such as virtualized items, are skipped, so the
	        // sequence can be shorter than Items.
	        foreach (var item in itemsControl.Items)
	        {
	            var container = itemsControl.ItemContainerGenerator.ContainerFromItem(item);
	            if (container != null)
	                yield return container;
	        }
	    }

        /// <summary>
        /// Attempts the to retrieve the items host from the specified items control without creating virtual item
        /// containers.
        /// </summary>
        public static Panel GetItemsHost(this ItemsControl itemsControl)
        {
            if (itemsControl == null)
                throw new ArgumentNullException("itemsControl");

            Panel retval = null;
            // ApplyTemplate is called first so a template part named "ItemsHost" exists for
            // FindName.
            itemsControl.ApplyTemplate();
            if (itemsControl.Template != null)
            {
                // The "ItemsHost" part may be the panel itself or an ItemsPresenter whose first
                // visual child is the panel.
                var presenter = itemsControl.Template.FindName("ItemsHost", itemsControl) as FrameworkElement;
                retval = presenter as Panel;
                if (retval == null)
                {
                    var itemsPresenter = presenter as ItemsPresenter;
                    if (itemsPresenter != null && VisualTreeHelper.GetChildrenCount(itemsPresenter) > 0)
                        retval = (Panel) VisualTreeHelper.GetChild(itemsPresenter, 0);
                }
            }

            // Fallback through the first generated container's visual parent; this finds nothing
            // when index 0 has no container.
            if (retval == null && itemsControl.Items.Count > 0)
            {
                // find the item container and get the parent
                var container = itemsControl.ItemContainerGenerator.ContainerFromIndex(0) as FrameworkElement;
                if (container != null)
                    retval = VisualTreeHelper.GetParent(container) as Panel;
            }

            if (retval == null)
            {
                // find by walking the visual tree, using the mechanism used by ItemsControl 
                // GetItemsHost method
                foreach (var panel in itemsControl.GetVisuals<Panel>(p => p.IsItemsHost))
                {
                    // Only a panel owned by this control is accepted, so an IsItemsHost panel of a
                    // nested ItemsControl is not returned.
                    if (ItemsControl.GetItemsOwner(panel) == itemsControl)
                    {
                        retval = panel;
                        break;
                    }
                }
            }

            if (retval == null)
            {
                // try to find an ItemsPresenter
                var presenter = itemsControl.GetFirstDescendent<ItemsPresenter>();
                if (presenter != null && VisualTreeHelper.GetChildrenCount(presenter) > 0)
                {
                    // The cast throws if the presenter's first child is not a Panel.
                    retval = (Panel) VisualTreeHelper.GetChild(presenter, 0);

                    // ensure the panel belongs to this items control
                    if (ItemsControl.GetItemsOwner(retval) != itemsControl)
                        retval = null;
                }
            }

            return retval;
        }
        
        /// <summary>
        /// Removes the data item provided from the ItemsControl.
        /// </summary>
        public static void RemoveItem(this ItemsControl itemsControl, object data)
        {
            // With no ItemsSource the Items collection is changed directly; with one, Items is
            // read-only and the source collection must be changed instead.
            if (itemsControl.ItemsSource == null)
                itemsControl.Items.Remove(data);
            else
            {
                // Dynamic dispatch requires the source to have a Remove method taking the item,
                // else a runtime binder exception is thrown.
                dynamic self = itemsControl.ItemsSource;
                self.Remove(data);
            }
        }

        /// <summary>
        /// Removes the item container provided from the ItemsControl source.
        /// </summary>
        public static void RemoveContainer(this ItemsControl itemsControl, UIElement container)
        {
            var item = itemsControl.ItemContainerGenerator.ItemFromContainer(container);
            if (item != null)
                RemoveItem(itemsControl, item);
        }

        /// <summary>
        /// Moves the item provided to a new index. If the item is not present then it will be added at the new index location.
        /// </summary>
        public static void MoveItem(this ItemsControl itemsControl, object data, int newIndex)
        {
            // Index is read from the collection that is changed, since Items may be a sorted or
            // filtered view whose positions differ from those in ItemsSource.
            int index = itemsControl.ItemsSource == null
                ? itemsControl.Items.IndexOf(data)
                : (int) ((dynamic) itemsControl.ItemsSource).IndexOf(data);
            if (index == newIndex)
                return;

            if (itemsControl.ItemsSource == null)
            {
                // Removing first shifts later items down, so newIndex is taken in the list without
                // the item. An item not present is only inserted.
                if (index >= 0)
                    itemsControl.Items.RemoveAt(index);
                itemsControl.Items.Insert(newIndex, data);
            }
            else
            {
                dynamic self = itemsControl.ItemsSource;
                if (index >= 0)
                    self.RemoveAt(index);
                self.Insert(newIndex, data);
            }
        }

        /// <summary>
        /// Adds an item to the source. If the items source is null then the items is added to the items
        /// collection of the ItemsControl.
        /// </summary>
        public static void AddItem(this ItemsControl itemsControl, object data, int newIndex = -1)
        {
            if (itemsControl.ItemsSource == null)
            {
                // An index outside 0..Count-1 appends, so the default -1 adds at the end and Count
                // itself appends too.
                if (newIndex >= 0 && newIndex < itemsControl.Items.Count)
                    itemsControl.Items.Insert(newIndex, data);
                else
                    itemsControl.Items.Add(data);
            }
            else
            {
                dynamic self = itemsControl.ItemsSource;
                if (newIndex >= 0 && newIndex < itemsControl.Items.Count)
                    self.Insert(newIndex, data);
                else
                    self.Add(data);
            }
        }

        internal static Panel PrepareItemsHost(this ItemsControl itemsControl)
        {
            if (itemsControl == null)
                return null;

            itemsControl.ApplyTemplate();

            if (itemsControl.Template == null)
                return null;
            
            // Unlike GetItemsHost, this only accepts an "ItemsHost" part that is an
            // ItemsPresenter, and applies its template so the panel gets created.
            var presenter = itemsControl.Template.FindName("ItemsHost", itemsControl) as ItemsPresenter;
            if (presenter != null)
            {
                presenter.ApplyTemplate();
            }
            else
            {
                presenter = itemsControl.GetFirstDescendent<ItemsPresenter>();
                if (presenter == null)
                {
                    // UpdateLayout forces a layout pass so a presenter not yet in the visual tree
                    // can be found on the second search.
                    itemsControl.UpdateLayout();
                    presenter = itemsControl.GetFirstDescendent<ItemsPresenter>();
                }
            }

            if (presenter == null)
                return null;

            if (VisualTreeHelper.GetChildrenCount(presenter) > 0)
            {
                var panel = (Panel) VisualTreeHelper.GetChild(presenter, 0);
                var container = panel.Children;
                return panel;
            }

            return null;
        }
    }
}

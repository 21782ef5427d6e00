/*
 * A ListBox that generates SelectableItem containers and tracks the one item currently
 * highlighted. Up and Down move the highlight, not the selection, and Return commits the
 * highlighted item as selected. When the box itself receives keyboard focus, focus is passed to
 * the selected item's container, or to the first item's container.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DevComponents.WPF.Controls
{
    [DesignTimeVisible(false)]
    public class SelectableItemBox : ListBox
    {
        #region Private fields

        /// <summary>
        /// Changed only by the HighlightedItem setter, which SelectableItem calls from
        /// ManageHighlightedItem.
        /// </summary>
        private SelectableItem _highlightedItem;

        #endregion

        #region Constructors

        static SelectableItemBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SelectableItemBox), new FrameworkPropertyMetadata(typeof(SelectableItemBox)));
            // A class handler on the preview event runs before ListBox's own key navigation;
            // passing true makes it run even when the event is already handled. Marking Up or Down
            // handled here stops ListBox from also moving the selection.
            EventManager.RegisterClassHandler(typeof(SelectableItemBox), PreviewKeyDownEvent, new KeyEventHandler(HandleKeyDown), true);
        }

        #endregion

        #region Properties

        internal SelectableItem HighlightedItem
        {
            get { return _highlightedItem; }
            set
            {
                // The equality guard ends the re-entrant call that comes from the previous item
                // clearing its own highlight.
                if (_highlightedItem == value)
                    return;

                if (_highlightedItem != null)
                    _highlightedItem.IsHighlighted = false;

                _highlightedItem = value;
            }
        }

        #endregion

        #region Methods

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new SelectableItem();
        }

        private static void HandleKeyDown(object sender, KeyEventArgs e)
        {
            var listBox = (SelectableItemBox)sender;

            // With nothing highlighted, every key goes to normal ListBox handling.
            if (listBox.HighlightedItem == null)
                return;

            int sibiIndex;

            switch (e.Key)
            {
                case Key.Return:
                    // Return selects but leaves Handled false, so later handlers still see the
                    // key.
                    listBox.HighlightedItem.IsSelected = true;
                    return;
                case Key.Up:
                    sibiIndex = listBox.ItemContainerGenerator.IndexFromContainer(listBox.HighlightedItem) - 1;

                    // Example: the highlight at index 0 gives -1 and stops. Down from the last
                    // index Count-1 gives Count and stops.
                    if (sibiIndex < 0)
                        return;

                    break;
                case Key.Down:
                    sibiIndex = listBox.ItemContainerGenerator.IndexFromContainer(listBox.HighlightedItem) + 1;

                    if (sibiIndex >= listBox.Items.Count)
                        return;

                    break;
                default:
                    return;
            }

            var siblingContainer = listBox.ItemContainerGenerator.ContainerFromIndex(sibiIndex) as SelectableItem;

            // The container can be null when it is not generated, for example under
            // virtualization, and then the key is left unhandled.
            if (siblingContainer == null)
                return;

            siblingContainer.IsHighlighted = true;
            e.Handled = true;
        }

        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);

            // Ensure the selected item gets keyboard focus.
            if (e.NewFocus == this)
                Dispatcher.BeginInvoke(new Action(EnsureFocused), System.Windows.Threading.DispatcherPriority.ContextIdle);
        }

        private void EnsureFocused()
        {
            object itemToFocus = SelectedItem;

            if (itemToFocus == null)
            {
                if (Items.Count == 0)
                    return;

                // With no selection, the first item receives focus; an empty list leaves focus on
                // the box.
                itemToFocus = Items[0];
            }

            var selectedContainer = ItemContainerGenerator.ContainerFromItem(itemToFocus) as FrameworkElement;

            if (selectedContainer != null)
                selectedContainer.Focus();
        }

        #endregion
    }
}

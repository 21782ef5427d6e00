/*
 * Adds an IsHighlighted state to a ListBoxItem, kept apart from selection, along with a click
 * mode, optional toggle-on-click selection and visual states. Mouse enter, focus, selection and
 * loading set the highlight. Each real change runs HandleIsHighlightedChanged, which lets
 * ManageHighlightedItem keep a single highlighted item. Inside a SelectableItemBox this goes
 * through its HighlightedItem setter; under any other ItemsControl, a bubbling
 * IsHighlightedChanged event reaches sibling handlers that clear their own highlight. The parent
 * is found only in OnApplyTemplate, so until then highlight changes only switch visual states.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Drives two groups of visual states: Normal, MouseOver and MouseDown from the mouse, and
    /// Highlighted and Unhighlighted from IsHighlighted.
    /// </summary>
    [DesignTimeVisible(false)]
    public class SelectableItem : ListBoxItem
    {
        #region Private fields

        /// <summary>
        /// Set to the nearest ItemsControl visual ancestor when the template is applied; while it
        /// is null, ManageHighlightedItem returns at once.
        /// </summary>
        private ItemsControl _ParentItemsControl;

        #endregion

        #region Constructors

        static SelectableItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SelectableItem), new FrameworkPropertyMetadata(typeof(SelectableItem)));
        }

        public SelectableItem()
        {
            // Resets the mouse state to Normal without transitions and syncs the highlight with
            // selection, so an item that was selected before loading becomes highlighted.
            Loaded += delegate(object o, RoutedEventArgs e)
            {
                GoToCommonState(null, false);
                IsHighlighted = IsSelected;
            };

            Unloaded += delegate(object o, RoutedEventArgs e)
            {
                // Clearing the highlight on unload lets a SelectableItemBox drop this item as
                // HighlightedItem, and under other parents removes this item's sibling handler.
                IsHighlighted = false;
            };
        }

        #endregion

        #region Events

        /// <summary>
        /// Bubbling lets the parent ItemsControl see the event from any of its items, which the
        /// sibling-unhighlighting path depends on.
        /// </summary>
        public static readonly RoutedEvent IsHighlightedChangedEvent = EventManager.RegisterRoutedEvent("IsHighlightedChanged",
        RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SelectableItem));

        public event RoutedEventHandler IsHighlightedChanged
        {
            add { AddHandler(IsHighlightedChangedEvent, value); }
            remove { RemoveHandler(IsHighlightedChangedEvent, value); }
        }

        #endregion

        #region Dependency Properties

        public static readonly DependencyProperty ClickModeProperty = DependencyProperty.Register("ClickMode", typeof(ClickMode), typeof(SelectableItem),
            new UIPropertyMetadata(ClickMode.Release));

        public ClickMode ClickMode
        {
            get { return (ClickMode)GetValue(ClickModeProperty); }
            // SetCurrentValue changes the value without replacing a binding or style setter on the
            // property; the same holds for the other setters below.
            set { SetCurrentValue(ClickModeProperty, value); }
        }

        /// <summary>
        /// WPF calls this callback only when the effective value actually changes, so setting the
        /// same value again raises no event.
        /// </summary>
        public static readonly DependencyProperty IsHighlightedProperty = DependencyProperty.Register("IsHighlighted", typeof(bool), typeof(SelectableItem),
            new PropertyMetadata(false, delegate(DependencyObject s, DependencyPropertyChangedEventArgs e)
            {
                ((SelectableItem)s).HandleIsHighlightedChanged((bool)e.NewValue);
            }));

        public bool IsHighlighted
        {
            get { return (bool)GetValue(IsHighlightedProperty); }
            set { SetCurrentValue(IsHighlightedProperty, value); }
        }

        public static readonly DependencyProperty ToggleIsSelectedOnClickProperty = DependencyProperty.Register("ToggleIsSelectedOnClick", typeof(bool), typeof(SelectableItem),
        new UIPropertyMetadata(false));

        public bool ToggleIsSelectedOnClick
        {
            get { return (bool)GetValue(ToggleIsSelectedOnClickProperty); }
            set { SetCurrentValue(ToggleIsSelectedOnClickProperty, value); }
        }

        #endregion

        #region Methods

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _ParentItemsControl = this.GetVisualParent<ItemsControl>();

            // If the item was highlighted before the parent was known, the earlier callback
            // skipped the parent bookkeeping, so it is repeated here.
            if (IsHighlighted)
                ManageHighlightedItem(IsHighlighted);

            GoToIsHighlightedState(IsHighlighted);
        }

        protected ItemsControl ParentItemsControl { get { return _ParentItemsControl; } }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            // In Release mode selection happens on button up. Handled becomes true only when
            // DoSelect changed something, which keeps ListBoxItem's own handling from running.
            // Example: with toggling off and the item already selected, DoSelect returns false and
            // the base handler runs.
            if (ClickMode == ClickMode.Release)
                e.Handled = DoSelect();

            if (e.Handled == false)
                base.OnMouseLeftButtonUp(e);

            GoToCommonState(e, true);
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // In Release mode the press is swallowed so the base ListBoxItem does not select on
            // button down. Hover mode takes neither branch and falls through to the base handler.
            if (ClickMode == ClickMode.Press)
                e.Handled = DoSelect();
            else if (ClickMode == ClickMode.Release)
                e.Handled = true;

            if (e.Handled == false)
                base.OnMouseLeftButtonDown(e);

            GoToCommonState(e, true);
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);

            // Only entering sets the highlight; leaving does not clear it, so it stays until
            // another item takes it or the item unloads.
            IsHighlighted = true;

            GoToCommonState(e, true);
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);

            GoToCommonState(e, true);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (IsSelected == false && (e.Key == Key.Return || e.Key == Key.Return || e.Key == Key.Space))
            {
                // Only an unselected item consumes Return or Space; on a selected item the key
                // continues to bubble.
                e.Handled = true;
                DoSelect();
            }
        }

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);

            IsHighlighted = true;
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);

            // The highlight is cleared only when focus moves to a different SelectableItem; moving
            // focus to any other control keeps it.
            if (e.NewFocus is SelectableItem && e.NewFocus != this)
                IsHighlighted = false;
        }

        protected override void OnSelected(RoutedEventArgs e)
        {
            base.OnSelected(e);

            // A selection made before loading does not highlight here; the Loaded handler copies
            // IsSelected into IsHighlighted instead.
            if (this.IsLoaded)
                IsHighlighted = true;
        }

        protected virtual void OnIsHighlightedChanged()
        {
            // Outside a SelectableItemBox, siblings clear their highlight only because this event
            // reaches them, so an override that skips it breaks single highlighting.
            RaiseEvent(new RoutedEventArgs(IsHighlightedChangedEvent, this));
        }

        private void HandleIsHighlightedChanged(bool isHighlighted)
        {
            // The parent bookkeeping runs before the event is raised, so a SelectableItemBox has
            // already unhighlighted the previous item by the time listeners hear about this one.
            ManageHighlightedItem(isHighlighted);
            GoToIsHighlightedState(isHighlighted);

            OnIsHighlightedChanged();
        }

        private void ManageHighlightedItem(bool isHighlighted)
        {
            if (_ParentItemsControl == null)
                return;

            var parentAsListBox = _ParentItemsControl as SelectableItemBox;

            if (parentAsListBox != null)
            {
                // Example: A is highlighted and B turns on. The setter sets A.IsHighlighted to
                // false. A's callback finds HighlightedItem still equal to A and sets it to null,
                // which is a no-op on A. The outer setter then stores B.
                if (isHighlighted)
                    parentAsListBox.HighlightedItem = this;
                else if (parentAsListBox.HighlightedItem == this)
                    parentAsListBox.HighlightedItem = null;
            }
            else
                if (isHighlighted)
                {
                    // Each highlighted item listens on the parent. RemoveHandler with a new
                    // delegate still matches, because delegate equality compares the target and
                    // the method.
                    _ParentItemsControl.AddHandler(IsHighlightedChangedEvent, new RoutedEventHandler(HandleSiblingIsHighlightedChanged));

                    // Focus follows the highlight only when focus is already inside the parent, so
                    // highlighting never pulls focus from elsewhere.
                    if (_ParentItemsControl.IsKeyboardFocusWithin)
                        Focus();
                }
                else
                {
                    _ParentItemsControl.RemoveHandler(IsHighlightedChangedEvent, new RoutedEventHandler(HandleSiblingIsHighlightedChanged));
                }
        }

        private void HandleSiblingIsHighlightedChanged(object sender, RoutedEventArgs e)
        {
            var source = e.OriginalSource as SelectableItem;
            // The item's own event also reaches this handler, and only a sibling's change to true
            // clears this item.
            if (source != null && source != this && source.IsHighlighted)
                IsHighlighted = false;
        }

        private void GoToIsHighlightedState(bool isHighlighted)
        {
            VisualStateManager.GoToState(this, isHighlighted ? "Highlighted" : "Unhighlighted", true);
        }

        /// <summary>
        /// Returns whether selection changed, and the callers use that as Handled. Toggling always
        /// counts as a change; without toggling, an already selected item returns false.
        /// </summary>
        private bool DoSelect()
        {
            if (ToggleIsSelectedOnClick)
            {
                IsSelected = !IsSelected;
                return true;
            }
            else
            {
                if (IsSelected)
                    return false;
                else
                {
                    IsSelected = true;
                    return true;
                }
            }
        }

        private void GoToCommonState(MouseEventArgs eventArgs, bool useTransitions)
        {
            string stateName;

            // A null argument, as from Loaded, or a pointer outside the item gives Normal. Inside,
            // a pressed left button gives MouseDown and anything else MouseOver.
            if (eventArgs == null || this.IsPointWithin(eventArgs.GetPosition(this)) == false)
                stateName = "Normal";
            else
            {
                if (eventArgs.LeftButton == MouseButtonState.Pressed)
                    stateName = "MouseDown";
                else
                    stateName = "MouseOver";
            }

            VisualStateManager.GoToState(this, stateName, useTransitions);
        }

        #endregion
    }
}

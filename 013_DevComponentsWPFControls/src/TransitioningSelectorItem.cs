using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Header item of a TransitioningSelector. A header click sets IsSelected, and the changed
    /// value raises a bubbling Selected or Unselected event that the selector turns into a
    /// selection change.
    /// </summary>
    public class TransitioningSelectorItem : HeaderedContentControl
    {
        #region Private Fields

        private bool _AreHeaderEventHandlersSetup = false;

        #endregion

        #region Bootstrapper

        static TransitioningSelectorItem()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(TransitioningSelectorItem),
                new FrameworkPropertyMetadata(typeof(TransitioningSelectorItem)));
        }

        #endregion

        #region Brushes

        // Background

        public static readonly ComponentResourceKey BackgroundKey =
            new ComponentResourceKey(typeof(TransitioningSelectorItem), "BackgroundKey");

        // BorderBrush

        public static readonly ComponentResourceKey BorderBrushKey =
            new ComponentResourceKey(typeof(TransitioningSelectorItem), "BorderBrushKey");

        // MouseOverForeground

        public static readonly ComponentResourceKey MouseOverForegroundKey =
            new ComponentResourceKey(typeof(TransitioningSelectorItem), "MouseOverForegroundKey");

        // MouseOverBackground

        public static readonly ComponentResourceKey MouseOverBackgroundKey =
            new ComponentResourceKey(typeof(TransitioningSelectorItem), "MouseOverBackgroundKey");

        // MouseOverBorderBrush

        public static readonly ComponentResourceKey MouseOverBorderBrushKey =
            new ComponentResourceKey(typeof(TransitioningSelectorItem), "MouseOverBorderBrushKey");

        // SelectedForeground

        public static readonly ComponentResourceKey SelectedForegroundKey =
            new ComponentResourceKey(typeof(TransitioningSelectorItem), "SelectedForegroundKey");

        // SelectedBackground

        public static readonly ComponentResourceKey SelectedBackgroundKey =
            new ComponentResourceKey(typeof(TransitioningSelectorItem), "SelectedBackgroundKey");

        // SelectedBorderBrush

        public static readonly ComponentResourceKey SelectedBorderBrushKey =
            new ComponentResourceKey(typeof(TransitioningSelectorItem), "SelectedBorderBrushKey");

        #endregion

        #region Events

        // RoutedEvent : Selected

        /// <summary>
        /// Defines the Selected RoutedEvent
        /// </summary>
        public static readonly RoutedEvent SelectedEvent = EventManager.RegisterRoutedEvent("Selected", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TransitioningSelectorItem));

        public event RoutedEventHandler Selected
        {
            add { AddHandler(SelectedEvent, value); }
            remove { RemoveHandler(SelectedEvent, value); }
        }

        // RoutedEvent : Unselected

        /// <summary>
        /// Defines the Unselected RoutedEvent
        /// </summary>
        public static readonly RoutedEvent UnselectedEvent = EventManager.RegisterRoutedEvent("Unselected", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TransitioningSelectorItem));

        public event RoutedEventHandler Unselected
        {
            add { AddHandler(UnselectedEvent, value); }
            remove { RemoveHandler(UnselectedEvent, value); }
        }

        #endregion

        #region Dependency Properties

        // DependencyProperty : IsSelected

        /// <summary>
        /// This is a dependency property for IsSelected
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(TransitioningSelectorItem),
                new FrameworkPropertyMetadata(false, (s, e) => ((TransitioningSelectorItem)s).HandleIsSelectedChanged((bool)e.NewValue)));
        /// <summary>
        /// Gets or sets the value for IsSelected
        /// </summary>
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetCurrentValue(IsSelectedProperty, value); }
        }

        #endregion

        #region Public Properties

        public TransitioningSelector ParentSelector
        {
            get;
            internal set;
        }

        #endregion

        #region Overriden methods

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        /// <remarks>Called when the Template's tree has been generated</remarks>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            EnsureHeaderEventHandlers();
            GoToSelectionState(this.IsSelected);
        }

        protected override void OnHeaderChanged(object oldHeader, object newHeader)
        {
            base.OnHeaderChanged(oldHeader, newHeader);

            // Handlers are added once a header first appears after the template is applied;
            // before that, OnApplyTemplate adds them so they can find "MainGrid".
            if (oldHeader == null && newHeader != null && VisualTreeHelper.GetChildrenCount(this) > 0)
            {
                EnsureHeaderEventHandlers();
            }
        }

        #endregion

        #region Private Methods

        private void EnsureHeaderEventHandlers()
        {
            if (Header == null || _AreHeaderEventHandlersSetup)
            {
                return;
            }

            // Clicks are taken on the template's "MainGrid" when present, otherwise on the whole
            // item, which then includes the content area.
            UIElement header = this.GetTemplateChild("MainGrid") as UIElement;
            if (header == null)
            {
                header = this;
            }

            //Handle MouseDown event and do selection
            header.MouseLeftButtonDown += new MouseButtonEventHandler((s, e) =>
                {
                    if (!IsSelected)
                    {
                        // Clicking an unselected header always selects it. Clicking a selected one
                        // deselects it only in multiple-selection mode, so in single mode one item
                        // always stays chosen.
                        IsSelected = true;
                        e.Handled = true;
                    }
                    else if (ParentSelector != null && ParentSelector.AllowMultipleSelection)
                    {
                        IsSelected = false;
                        e.Handled = true;
                    }
                    // Runs even when the click changed nothing, so the Pressed state is shown on
                    // every press.
                    GoToCommonState((UIElement)s);
                });

            //Handle IsMouseOver and set state appropriately with VisualStateManager
            header.MouseEnter += new MouseEventHandler((s, e) =>
                {
                    GoToCommonState((UIElement)s);
                });

            header.MouseLeave += new MouseEventHandler((s, e) =>
                {
                    GoToCommonState((UIElement)s);
                });

            _AreHeaderEventHandlersSetup = true;
        }

        /// <summary>
        /// Called when an item was selected.
        /// </summary>
        protected virtual void OnSelected()
        {
            RaiseEvent(new RoutedEventArgs(SelectedEvent, this));
        }

        /// <summary>
        /// Called when the item was unselected.
        /// </summary>
        protected virtual void OnUnselected()
        {
            RaiseEvent(new RoutedEventArgs(UnselectedEvent, this));
        }

        /// <summary>
        /// Goes to the appropriate visual state as a result of a mouse action
        /// </summary>
        /// <param name="header">The element that raised the mouse event</param>
        private void GoToCommonState(UIElement header)
        {
            string state = IsEnabled ? "Normal" : "Disabled";

            if (IsEnabled)
            {
                if (header.IsPointWithin(Mouse.GetPosition(header), default(Thickness?)))
                {
                    // Pressed takes precedence over MouseOver while the pointer is within the
                    // header.
                    state = Mouse.LeftButton == MouseButtonState.Pressed ? "Pressed" : "MouseOver";
                }
            }

            VisualStateManager.GoToState(this, state, true);
        }

        private void HandleIsSelectedChanged(bool isSelected)
        {
            // Changes made before loading raise no events and get no visual state; OnApplyTemplate
            // applies the state, and the selector's Loaded handler shows the content.
            if (!IsLoaded)
            {
                return;
            }

            if (isSelected)
            {
                OnSelected();
            }
            else
            {
                OnUnselected();
            }

            GoToSelectionState(isSelected);
        }

        private void GoToSelectionState(bool isSelected)
        {
            VisualStateManager.GoToState(this, isSelected ? "Selected" : "Unselected", true);
        }

        #endregion
    }
}

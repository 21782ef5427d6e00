/*
 * Shows the content of the selected items in a panel from the template and moves each piece in and
 * out of view through a pluggable animator. Selection can change in three ways: through the base
 * selector, through items raising Selected or Unselected, or through the Select and Unselect
 * commands. In every case OnSelectionChanged passes the removed and added items to RunAnimation.
 * Each added item gets a Border holding a ContentPresenter in the panel, and that Border is found
 * again later by matching content. The animator's completion events raise this control's routed
 * events and remove or hide outgoing visuals. Visual work needs both the panel and the animator,
 * which OnApplyTemplate sets up, and before load only the deferred load animation runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Data;
using System.Windows.Threading;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Selector whose item containers are TransitioningSelectorItem. Selected content is shown not
    /// inside the items but in a separate template panel, animated by the Animator.
    /// </summary>
    [TemplatePart(Name = "SelectedContentItem", Type = typeof(Panel))]
    public class TransitioningSelector : MultiSelector
    {
        #region Private Fields

        /// <summary>
        /// Panel from the template that holds one Border per shown content. It is null until
        /// OnApplyTemplate finds it, and the methods that touch visuals check for that.
        /// </summary>
        private Panel _SelectedContentPanel = null;
        /// <summary>
        /// Item that last began entering view. RunIncomingAnimation compares against it to pick the
        /// animation flags, then sets it. It is null until the first entry.
        /// </summary>
        private Object _LastSelectedItem = null;
        /// <summary>
        /// Window that currently holds copies of the command bindings, so that Unloaded removes
        /// them from the same window they were added to.
        /// </summary>
        private Window _CommandWindow = null;

        #endregion

        #region Static Constructor

        static TransitioningSelector()
        {
            // Points the default style lookup at this type, so a theme style keyed by
            // TransitioningSelector applies.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(TransitioningSelector),
                new FrameworkPropertyMetadata(typeof(TransitioningSelector)));
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TransitioningSelector"/> class.
        /// </summary>
        public TransitioningSelector()
        {
            // Starts in single selection; the AllowMultipleSelection change callback and
            // OnApplyTemplate switch the mode later.
            CanSelectMultipleItems = false;

            // Hook up commands
            CommandBinding selectCommandBinding = new CommandBinding(SelectCommand, SelectCommandExecuted, SelectCommandCanExecute);
            CommandBinding unselectCommandBinding = new CommandBinding(UnselectCommand, UnselectCommandExecuted, UnselectCommandCanExecute);
            // Local bindings serve when a command is raised from inside this control. The
            // parameter for both commands is an item index.
            this.CommandBindings.Add(selectCommandBinding);
            this.CommandBindings.Add(unselectCommandBinding);
            // While loaded, these bindings are also added to the hosting window, so the commands
            // can be invoked from elements outside this selector; Unloaded takes them off again.
            Loaded += (sender, e) =>
            {
                // Loaded can fire more than once; this guard keeps the bindings from being added
                // to the window twice while they are still attached.
                if (_CommandWindow != null)
                    return;
                _CommandWindow = Window.GetWindow(this);
                // GetWindow gives null when the control is not hosted in a Window, and then only
                // the local bindings apply.
                if (_CommandWindow == null)
                    return;
                _CommandWindow.CommandBindings.Add(selectCommandBinding);
                _CommandWindow.CommandBindings.Add(unselectCommandBinding);
            };
            Unloaded += (sender, e) =>
            {
                if (_CommandWindow == null)
                    return;
                _CommandWindow.CommandBindings.Remove(selectCommandBinding);
                _CommandWindow.CommandBindings.Remove(unselectCommandBinding);
                // Cleared so that a later Loaded adds the bindings again, possibly to a different
                // window.
                _CommandWindow = null;
            };

            // Items raise bubbling Selected and Unselected events when their IsSelected changes
            // after load, and these handlers turn those events into selection on this control.
            AddHandler(TransitioningSelectorItem.SelectedEvent, new RoutedEventHandler(HandleItemSelected));
            AddHandler(TransitioningSelectorItem.UnselectedEvent, new RoutedEventHandler(HandleItemUnselected));

            // A second Loaded handler, run on every load, plays the entry animation for whatever
            // is already selected.
            RoutedEventHandler loadedHandler = null;
            loadedHandler = (sender, e) =>
            {
                // Queued on the dispatcher rather than run inline, so the work happens after the
                // current load pass; RunIncomingAnimation needs the item containers and the
                // template panel.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    IList newSelection = null;
                    // In multiple mode the whole SelectedItems list enters. In single mode a
                    // one-item list enters, or nothing when no item is selected.
                    if (CanSelectMultipleItems)
                    {
                        newSelection = SelectedItems;
                    }
                    else if (this.SelectedItem != null)
                    {
                        newSelection = new List<object> { this.SelectedItem };
                    }

                    // Passes no removed items and isLoading true; when newSelection is null,
                    // RunAnimation does nothing.
                    RunAnimation(null, newSelection, true);
                }));
            };
            this.Loaded += loadedHandler;
        }

        #endregion

        #region Events

        // RoutedEvent : TransitionIntoViewCompleted

        /// <summary>
        /// Routed event to transition into view completed.
        /// </summary>
        public static readonly RoutedEvent TransitionIntoViewCompletedEvent = EventManager.RegisterRoutedEvent("TransitionIntoViewCompleted", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TransitioningSelector));

        public event RoutedEventHandler TransitionIntoViewCompleted
        {
            add { AddHandler(TransitionIntoViewCompletedEvent, value); }
            remove { RemoveHandler(TransitionIntoViewCompletedEvent, value); }
        }

        // RoutedEvent : TransitionOutOfViewCompleted

        /// <summary>
        /// Routed event to transition out of view completed.
        /// </summary>
        public static readonly RoutedEvent TransitionOutOfViewCompletedEvent = EventManager.RegisterRoutedEvent("TransitionOutOfViewCompleted", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TransitioningSelector));

        public event RoutedEventHandler TransitionOutOfViewCompleted
        {
            add { AddHandler(TransitionOutOfViewCompletedEvent, value); }
            remove { RemoveHandler(TransitionOutOfViewCompletedEvent, value); }
        }

        #endregion


        #region Public Dependency Properties

        // DependencyProperty : AllowMultipleSelection

        /// <summary>
        /// This is a dependency property for AllowMultipleSelection
        /// </summary>
        public static readonly DependencyProperty AllowMultipleSelectionProperty = DependencyProperty.Register("AllowMultipleSelection", typeof(bool), typeof(TransitioningSelector), new UIPropertyMetadata(false, (s, e) => ((TransitioningSelector)s).CanSelectMultipleItems = (bool)e.NewValue));
        /// <summary>
        /// Gets or sets the value for AllowMultipleSelection
        /// </summary>
        public bool AllowMultipleSelection
        {
            get { return (bool)GetValue(AllowMultipleSelectionProperty); }
            // The wrappers use SetCurrentValue, which keeps any binding on the property instead of
            // replacing it with a local value.
            set { SetCurrentValue(AllowMultipleSelectionProperty, value); }
        }

        // DependencyProperty : AnimationDuration

        /// <summary>
        /// This is a dependency property for AnimationDuration
        /// </summary>
        public static readonly DependencyProperty AnimationDurationProperty = DependencyProperty.Register("AnimationDuration", typeof(Duration), typeof(TransitioningSelector), new UIPropertyMetadata(new Duration(TimeSpan.FromSeconds(0.2))));
        /// <summary>
        /// Gets or sets the value for AnimationDuration
        /// </summary>
        public Duration AnimationDuration
        {
            get { return (Duration)GetValue(AnimationDurationProperty); }
            // Defaults to two tenths of a second. SetupAnimator binds the animator's Duration
            // one-way to this value when the animator has no Duration of its own.
            set { SetCurrentValue(AnimationDurationProperty, value); }
        }

        // DependencyProperty : Animator

        /// <summary>
        /// This is a dependency property for Animator
        /// </summary>
        public static readonly DependencyProperty AnimatorProperty = DependencyProperty.Register("Animator", typeof(TransitionAnimationProvider), typeof(TransitioningSelector), new UIPropertyMetadata(null, (s, e) => ((TransitioningSelector)s).HandleAnimatorChanged((TransitionAnimationProvider)e.NewValue)));
        /// <summary>
        /// Gets or sets the value for Animator
        /// </summary>
        public TransitionAnimationProvider Animator
        {
            get {
                var animator = (TransitionAnimationProvider)GetValue(AnimatorProperty);
                // The getter never returns null: an unset or null Animator is replaced by a new
                // SlidingAnimator. Storing it through SetCurrentValue runs the change callback,
                // which calls SetupAnimator.
                if (animator == null)
                {
                    SetCurrentValue(AnimatorProperty, (animator = new SlidingAnimator()));
                }
                return animator;
            }
            set { SetCurrentValue(AnimatorProperty, value); }
        }

        // DependencyProperty : DontAnimateOnLoad

        /// <summary>
        /// This is a dependency property for DontAnimateOnLoad
        /// </summary>
        public static readonly DependencyProperty DontAnimateOnLoadProperty = DependencyProperty.Register("DontAnimateOnLoad", typeof(bool), typeof(TransitioningSelector), new PropertyMetadata(false));
        /// <summary>
        /// Gets or sets the value for DontAnimateOnLoad
        /// </summary>
        public bool DontAnimateOnLoad
        {
            get { return (bool)GetValue(DontAnimateOnLoadProperty); }
            set { SetCurrentValue(DontAnimateOnLoadProperty, value); }
        }

        // DependencyProperty : KeepContentLoadedOnceItemSelected

        /// <summary>
        /// This is a dependency property for KeepContentLoadedOnceItemSelected
        /// </summary>
        public static readonly DependencyProperty KeepContentLoadedOnceItemSelectedProperty = DependencyProperty.Register("KeepContentLoadedOnceItemSelected", typeof(bool), typeof(TransitioningSelector), new UIPropertyMetadata(false));
        /// <summary>
        /// Gets or sets the value for KeepContentLoadedOnceItemSelected
        /// </summary>
        public bool KeepContentLoadedOnceItemSelected
        {
            // When true, outgoing visuals are hidden and kept in the panel for reuse instead of
            // being removed; see RemoveVisualForOutgoingContent.
            get { return (bool)GetValue(KeepContentLoadedOnceItemSelectedProperty); }
            set { SetCurrentValue(KeepContentLoadedOnceItemSelectedProperty, value); }
        }

        // DependencyProperty : Orientation

        /// <summary>
        /// This is a dependency property for Orientation
        /// </summary>
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(Dock), typeof(TransitioningSelector), new UIPropertyMetadata(Dock.Bottom));
        /// <summary>
        /// Gets or sets the value for Orientation
        /// </summary>
        public Dock Orientation
        {
            get { return (Dock)GetValue(OrientationProperty); }
            set { SetCurrentValue(OrientationProperty, value); }
        }

        // DependencyProperty : SelectedContentBackground

        /// <summary>
        /// This is a dependency property for SelectedContentBackground
        /// </summary>
        public static readonly DependencyProperty SelectedContentBackgroundProperty = DependencyProperty.Register("SelectedContentBackground", typeof(Brush), typeof(TransitioningSelector), new UIPropertyMetadata(Brushes.Transparent));
        /// <summary>
        /// Gets or sets the value for SelectedContentBackground
        /// </summary>
        public Brush SelectedContentBackground
        {
            // Each content Border binds its Background one-way to this value, so changing it
            // recolours all shown and kept content.
            get { return (Brush)GetValue(SelectedContentBackgroundProperty); }
            set { SetCurrentValue(SelectedContentBackgroundProperty, value); }
        }
        #endregion

        #region Public Commands

        /// <summary>
        /// The public command which executed the Select command
        /// </summary>
        /// <remarks>In this case, the command parameter we expect is the index of the item that should be selected</remarks>
        public static readonly RoutedCommand SelectCommand = new RoutedCommand("SelectCommand", typeof(TransitioningSelector));

        /// <summary>
        /// The public command which executed the Unselect command
        /// </summary>
        /// <remarks>In this case, the command parameter we expect is the index of the item that should be unselected</remarks>
        public static readonly RoutedCommand UnselectCommand = new RoutedCommand("UnselectCommand", typeof(TransitioningSelector));

        #endregion

        #region Methods

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        /// <remarks>Called when the Template's tree has been generated</remarks>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Syncs the base selector's mode with AllowMultipleSelection each time the template is
            // applied.
            CanSelectMultipleItems = AllowMultipleSelection;

            // The panel is looked up by the name "SelectedContentPanel". Without a Panel of that
            // name no content is shown, and SetupAnimator returns early.
            _SelectedContentPanel = this.GetTemplateChild("SelectedContentPanel") as Panel;
            // Reading Animator may itself create the default animator, whose change callback also
            // calls SetupAnimator; the handler removal in SetupAnimator keeps each event
            // subscribed only once.
            SetupAnimator(Animator);
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // Items that already are this container type serve as their own containers; any other
            // item gets a new one.
            return item is TransitioningSelectorItem;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new TransitioningSelectorItem();
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);

            TransitioningSelectorItem tsi = element as TransitioningSelectorItem;
            if (tsi == null)
            {
                return;
            }

            // Gives the container a link back, so its header click can check
            // AllowMultipleSelection.
            tsi.ParentSelector = this;

            // The item at the current SelectedIndex is marked selected when its container is
            // prepared. IsSelected changes made before the item is loaded raise no Selected event.
            if (!SelectedIndexProperty.IsUnsetValue(this, true) && Items.IndexOf(item) == SelectedIndex)
            {
                tsi.IsSelected = true;
            }

            // The reverse direction: a container already marked selected, such as an item declared
            // with IsSelected set, makes its item the SelectedItem.
            if (tsi.IsSelected)
            {
                SelectedItem = item;
            }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);

            // Before load no animation runs here; the deferred Loaded handler animates whatever is
            // selected at that point.
            if (!IsLoaded)
            {
                return;
            }

            //When selection changed we need to make sure all other items are unselected
            if (e.RemovedItems != null)
            {
                // Containers of removed items are cleared so their visual state matches. Their
                // Unselected event reaches HandleItemUnselected, which finds the item no longer
                // selected and changes nothing.
                foreach (object item in e.RemovedItems)
                {
                    TransitioningSelectorItem container = ItemContainerGenerator.ContainerFromItem(item) as TransitioningSelectorItem;
                    if (container != null)
                    {
                        container.IsSelected = false;
                    }
                }
            }

            // The base selector's AddedItems and RemovedItems decide which visuals enter and which
            // leave.
            RunAnimation(e.RemovedItems, e.AddedItems);
        }

        protected virtual void OnTransitionIntoViewCompleted()
        {
            // Raised once per finished entry animation, after the entering visual has been given
            // its ZIndex.
            RaiseEvent(new RoutedEventArgs(TransitionIntoViewCompletedEvent, this));
        }

        protected virtual void OnTransitionOutOfViewCompleted()
        {
            // Raised after the leaving visual has been removed or hidden.
            RaiseEvent(new RoutedEventArgs(TransitionOutOfViewCompletedEvent, this));
        }

        #endregion

        #region Private Methods

        private void SelectCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Marked handled so the command stops routing here, whether or not the index is in
            // range.
            e.Handled = true;
            // The parameter may be any value Convert.ChangeType can turn into an int; for example,
            // the string "2" becomes 2. A null or non-convertible parameter throws.
            int index = (int)Convert.ChangeType(e.Parameter, typeof(int));

            // An index at or past Items.Count does nothing.
            if (Items.Count > index)
            {
                if (AllowMultipleSelection)
                {
                    // Multiple mode adds to the selection without duplicates, while single mode
                    // replaces the selected item.
                    if (!SelectedItems.Contains(Items[index]))
                    {
                        SelectedItems.Add(Items[index]);
                    }
                }
                else
                {
                    SelectedItem = Items[index];
                }
            }
        }

        private void SelectCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.Handled = true;
            int index = (int)Convert.ChangeType(e.Parameter, typeof(int));

            if (Items.Count > index)
            {
                // Enabled only when the item at the index is not already selected, checked against
                // both SelectedItem and SelectedItems. Example: with items A, B, C and B selected,
                // parameter 1 disables the command, 0 enables it, and 5 disables it.
                e.CanExecute = SelectedItem != Items[index] && !SelectedItems.Contains(Items[index]);
            }
            else
            {
                e.CanExecute = false;
            }
        }

        private void UnselectCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            e.Handled = true;
            int index = (int)Convert.ChangeType(e.Parameter, typeof(int));

            if (Items.Count > index)
            {
                if (AllowMultipleSelection)
                {
                    if (SelectedItems.Contains(Items[index]))
                    {
                        SelectedItems.Remove(Items[index]);
                    }
                }

                // Runs in both modes, so in single mode unselecting the current item leaves
                // nothing selected.
                if (SelectedItem == Items[index])
                {
                    SelectedItem = null;
                }
            }
        }

        private void UnselectCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.Handled = true;
            int index = (int)Convert.ChangeType(e.Parameter, typeof(int));

            if (Items.Count > index)
            {
                // The mirror of SelectCommandCanExecute: enabled only when the item at the index
                // is currently selected.
                e.CanExecute = SelectedItem == Items[index] || SelectedItems.Contains(Items[index]);
            }
            else
            {
                e.CanExecute = false;
            }
        }

        private void HandleItemUnselected(object sender, RoutedEventArgs e)
        {
            // OriginalSource is the container that raised the event, and ItemFromContainer maps it
            // back to its data item.
            object item = ItemContainerGenerator.ItemFromContainer((DependencyObject)e.OriginalSource);

            if (AllowMultipleSelection && SelectedItems.Contains(item))
            {
                SelectedItems.Remove(item);
            }
            else if (SelectedItem == item)
            {
                SelectedItem = null;
            }

            // Handled so the event goes no further up the tree, for example to an enclosing
            // TransitioningSelector.
            e.Handled = true;
        }

        private void HandleItemSelected(object sender, RoutedEventArgs e)
        {
            object item = ItemContainerGenerator.ItemFromContainer((DependencyObject)e.OriginalSource);

            if (AllowMultipleSelection)
            {
                SelectedItems.Add(item);
            }
            else
            {
                SelectedItem = item;
            }

            e.Handled = true;
        }

        private void RunAnimation(IList removedItems, IList addedItems, bool isLoading = false)
        {
            // Incoming items start before outgoing ones. An incoming visual that is not yet loaded
            // is retried later, so its entry may begin after the exit does.
            if (addedItems != null && addedItems.Count > 0)
            {
                foreach (object o in addedItems)
                {
                    RunIncomingAnimation(o, isLoading);
                }
            }

            // Removed items run their exit even when nothing was added, as when the only selected
            // item is unselected.
            if (removedItems != null)
            {
                foreach (object o in removedItems)
                {
                    RunOutgoingAnimation(o);
                }
            }
        }

        private void HandleAnimatorChanged(TransitionAnimationProvider newAnimator)
        {
            SetupAnimator(newAnimator);
        }

        private void SetupAnimator(TransitionAnimationProvider animator)
        {
            // Both the animator and the panel are required. A call made before the template is
            // applied does nothing, and OnApplyTemplate calls this again once the panel exists.
            if (animator == null || _SelectedContentPanel == null)
            {
                return;
            }

            // An animator with its own Duration keeps it; otherwise its Duration follows
            // AnimationDuration through a one-way binding.
            if (TransitionAnimationProvider.DurationProperty.IsUnsetValue(animator, true))
            {
                animator.Bind(TransitionAnimationProvider.DurationProperty, this, AnimationDurationProperty, BindingMode.OneWay);
            }

            animator.Container = _SelectedContentPanel;
            animator.Initialize();

            // Removing the handlers before adding them keeps one subscription per handler when the
            // same animator is set up more than once, as after the template is applied again.
            animator.EnteringViewCompleted -= new EventHandler<TransitionAnimationProvider.AnimationCompleteEventArgs>(Animator_EnteringViewCompleted);
            animator.LeavingViewCompleted -= new EventHandler<TransitionAnimationProvider.AnimationCompleteEventArgs>(Animator_LeavingViewCompleted);
            animator.EnteringViewCompleted += new EventHandler<TransitionAnimationProvider.AnimationCompleteEventArgs>(Animator_EnteringViewCompleted);
            animator.LeavingViewCompleted += new EventHandler<TransitionAnimationProvider.AnimationCompleteEventArgs>(Animator_LeavingViewCompleted);
        }

        /// <summary>
        /// Sets the entered visual's ZIndex to the panel's child count; for example, with three
        /// children the visual gets ZIndex 3.
        /// </summary>
        private void Animator_EnteringViewCompleted(object sender, TransitionAnimationProvider.AnimationCompleteEventArgs e)
        {
            //Update the ZIndex so that the latest item is on top;
            //this does not refresh itself properly so do it manually
            Panel.SetZIndex(e.Target, _SelectedContentPanel.Children.Count);

            OnTransitionIntoViewCompleted();
        }

        private void Animator_LeavingViewCompleted(object sender, TransitionAnimationProvider.AnimationCompleteEventArgs e)
        {
            // The leaving visual is removed or hidden first, and only then is the routed event
            // raised.
            RemoveVisualForOutgoingContent(e.Target);

            OnTransitionOutOfViewCompleted();
        }

        private void RunOutgoingAnimation(object outGoingItem, FrameworkElement presenter = null)
        {
            if (_SelectedContentPanel == null)
            {
                return;
            }

            TransitioningSelectorItem outGoingContainer = ItemContainerGenerator.ContainerFromItem(outGoingItem) as TransitioningSelectorItem;
            if (outGoingContainer == null)
            {
                return;
            }

            // A caller may pass the visual. Otherwise it is found by the container's content, and
            // an item with no visual in the panel has nothing to animate.
            if (presenter == null)
            {
                presenter = GetExistingVisualForContent(outGoingContainer.Content);

                if (presenter == null)
                {
                    return;
                }
            }

            TransitionAnimationProvider animator = Animator;
            if (animator == null)
            {
                // Without an animator the visual is removed or hidden at once, and no completion
                // event is raised.
                RemoveVisualForOutgoingContent(presenter);
                return;
            }

            // The animator reports the end through LeavingViewCompleted, which leads to the visual
            // being removed or hidden.
            animator.AnimateLeavingView(
                presenter,
                TransitionAnimationProvider.TransitionAnimationFlags.None);
        }

        private void RunIncomingAnimation(object incomingItem, bool isLoading)
        {
            TransitionAnimationProvider animator = Animator;
            if (animator == null)
            {
                return;
            }

            // Only items with a generated TransitioningSelectorItem container can enter; an item
            // without one is skipped.
            TransitioningSelectorItem incomingContainer = ItemContainerGenerator.ContainerFromItem(incomingItem) as TransitioningSelectorItem;
            if (incomingContainer == null)
            {
                return;
            }

            FrameworkElement presenter = PrepareVisualForIncomingContent(incomingContainer);
            if (presenter == null)
            {
                return;
            }

            // A newly added Border is not yet loaded. The call is repeated at ContextIdle priority
            // with the same arguments until it is, and each pass finds the same Border by its
            // content.
            if (!presenter.IsLoaded)
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action<object, bool>(RunIncomingAnimation), incomingItem, isLoading);
                return;
            }

            // SuccessiveRepeat means the same item entered again; FirstTime means nothing entered
            // before; otherwise None.
            TransitionAnimationProvider.TransitionAnimationFlags flags = (incomingItem == _LastSelectedItem) ?
                TransitionAnimationProvider.TransitionAnimationFlags.SuccessiveRepeat :
                (_LastSelectedItem == null) ?
                    TransitionAnimationProvider.TransitionAnimationFlags.FirstTime :
                    TransitionAnimationProvider.TransitionAnimationFlags.None;

            // PrepareVisualForIncomingContent left the visual at zero opacity; it is set back to
            // full just before the animator takes over.
            presenter.Opacity = 1;

            // The third argument is true only on the load pass when no item has entered before, as
            // for the first selection shown when the control loads.
            animator.AnimateEnteringView(
                presenter,
                flags,
                isLoading && _LastSelectedItem == null);

            // Recorded after the animation starts, so the next entry compares against this item.
            _LastSelectedItem = incomingItem;
        }

        private FrameworkElement GetExistingVisualForContent(Object content)
        {
            if (_SelectedContentPanel == null)
            {
                return null;
            }

            // Scans every child. A match is a Border whose ContentPresenter child shows the same
            // object, compared by reference because both sides are typed object; each Border added
            // by PrepareVisualForIncomingContent has such a child.
            for (int index = 0; index < _SelectedContentPanel.Children.Count; ++index)
            {
                Border visual = _SelectedContentPanel.Children[index] as Border;
                if (visual != null && ((ContentPresenter)visual.Child).Content == content)
                {
                    return visual;
                }
            }

            // Null when no visual shows this content yet.
            return null;
        }

        private FrameworkElement PrepareVisualForIncomingContent(TransitioningSelectorItem incomingContainer)
        {
            // An existing visual, whether kept hidden or still leaving, is reused instead of
            // adding a second one for the same content.
            Border visual = GetExistingVisualForContent(incomingContainer.Content) as Border;

            //Create the visual if it doesn't exist
            if (visual == null)
            {
                if (_SelectedContentPanel == null)
                {
                    return null;
                }

                // The presenter follows the container's Content and ContentTemplate one-way, so
                // later changes on the item show in the panel.
                ContentPresenter cp = new ContentPresenter();
                cp.Bind(ContentPresenter.ContentProperty, incomingContainer, ContentControl.ContentProperty, BindingMode.OneWay);
                cp.Bind(ContentPresenter.ContentTemplateProperty, incomingContainer, ContentControl.ContentTemplateProperty, BindingMode.OneWay);

                visual = new Border
                    {
                        Child = cp
                    };

                // Bind background color from the selected content presenter
                visual.Bind(Control.BackgroundProperty, this, TransitioningSelector.SelectedContentBackgroundProperty, BindingMode.OneWay);

                // Added as the panel's last child, which raises the count used for ZIndex by one.
                _SelectedContentPanel.Children.Add(visual);
            }

            // Starts transparent and visible; a kept visual that was hidden on leaving becomes
            // visible again here.
            visual.Opacity = 0;
            visual.Visibility = Visibility.Visible;
            return visual;
        }

        private void RemoveVisualForOutgoingContent(UIElement visual)
        {
            // By default the visual leaves the panel. With KeepContentLoadedOnceItemSelected it
            // stays, hidden and with its ZIndex cleared, for reuse the next time the same content
            // enters.
            if (!KeepContentLoadedOnceItemSelected)
            {
                if (_SelectedContentPanel.Children.Contains(visual))
                {
                    _SelectedContentPanel.Children.Remove(visual);
                }
            }
            else
            {
                visual.ClearValue(Panel.ZIndexProperty);
                visual.Visibility = Visibility.Hidden;
            }
        }

        #endregion
    }
}

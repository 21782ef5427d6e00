namespace DevComponents.WPF.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Controls.Primitives;
    using System.Windows.Threading;

    /// <summary>
    /// Represents a switch that can be toggled between two states.
    /// </summary>
    public class ToggleSwitch : Control
    {
        #region Static Constructor

        /// <summary>
        /// Initializes static members of the ToggleSwitch class.
        /// </summary>
        static ToggleSwitch()
        {
            // Makes the default style lookup use this type, so the theme's ToggleSwitch style and
            // template are picked up.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ToggleSwitch), new FrameworkPropertyMetadata(typeof(ToggleSwitch)));
        }

        #endregion // Static Constructor

        #region Resource Keys

        public static ComponentResourceKey KnobStyleKey = new ComponentResourceKey(typeof(ToggleSwitch), "KnobStyleKey");
        public static ComponentResourceKey KnobBackgroundKey = new ComponentResourceKey(typeof(ToggleSwitch), "KnobBackgroundKey");
        public static ComponentResourceKey KnobBorderBrushKey = new ComponentResourceKey(typeof(ToggleSwitch), "KnobBorderBrushKey");
        public static ComponentResourceKey KnobHoverBackgroundKey = new ComponentResourceKey(typeof(ToggleSwitch), "KnobHoverBackgroundKey");
        public static ComponentResourceKey KnobHoverBorderBrushKey = new ComponentResourceKey(typeof(ToggleSwitch), "KnobHoverBorderBrushKey");
        public static ComponentResourceKey KnobPressedBackgroundKey = new ComponentResourceKey(typeof(ToggleSwitch), "KnobPressedBackgroundKey");
        public static ComponentResourceKey KnobPressedBorderBrushKey = new ComponentResourceKey(typeof(ToggleSwitch), "KnobPressedBorderBrushKey");
        public static ComponentResourceKey VerticalPaddingKey = new ComponentResourceKey(typeof(ToggleSwitch), "VerticalPaddingKey");
        public static ComponentResourceKey HorizontalPaddingKey = new ComponentResourceKey(typeof(ToggleSwitch), "HorizontalPaddingKey");
        public static ComponentResourceKey BorderThicknessKey = new ComponentResourceKey(typeof(ToggleSwitch), "BorderThicknessKey");
        public static ComponentResourceKey InnerBorderThicknessKey = new ComponentResourceKey(typeof(ToggleSwitch), "InnerBorderThicknessKey");
        public static ComponentResourceKey KnobBorderThicknessKey = new ComponentResourceKey(typeof(ToggleSwitch), "KnobBorderThicknessKey");
        public static ComponentResourceKey OnOffContentForegroundKey = new ComponentResourceKey(typeof(ToggleSwitch), "OnOffContentForegroundKey");
        public static ComponentResourceKey HeaderForegroundKey = new ComponentResourceKey(typeof(ToggleSwitch), "HeaderForegroundKey");
        public static ComponentResourceKey BackgroundKey = new ComponentResourceKey(typeof(ToggleSwitch), "BackgroundKey");
        public static ComponentResourceKey BorderBrushKey = new ComponentResourceKey(typeof(ToggleSwitch), "BorderBrushKey");
        public static ComponentResourceKey InnerBorderBrushKey = new ComponentResourceKey(typeof(ToggleSwitch), "InnerBorderBrushKey");
        public static ComponentResourceKey OnBackgroundKey = new ComponentResourceKey(typeof(ToggleSwitch), "OnBackgroundKey");
        public static ComponentResourceKey OffBackgroundKey = new ComponentResourceKey(typeof(ToggleSwitch), "OffBackgroundKey");
        public static ComponentResourceKey HoverBorderBrushKey = new ComponentResourceKey(typeof(ToggleSwitch), "HoverBorderBrushKey");
        public static ComponentResourceKey OnHoverBackgroundKey = new ComponentResourceKey(typeof(ToggleSwitch), "OnHoverBackgroundKey");
        public static ComponentResourceKey OffHoverBackgroundKey = new ComponentResourceKey(typeof(ToggleSwitch), "OffHoverBackgroundKey");
        public static ComponentResourceKey OnContentTemplateSelectorKey = new ComponentResourceKey(typeof(ToggleSwitch), "OnContentTemplateSelectorKey");
        /// <summary>
        /// The key string here is "OffContentTemplateSelector", without the "Key" suffix the other
        /// keys use. Theme dictionaries must use this exact string.
        /// </summary>
        public static ComponentResourceKey OffContentTemplateSelectorKey = new ComponentResourceKey(typeof(ToggleSwitch), "OffContentTemplateSelector");

        #endregion // Resource Keys

        #region Fields

        /// <summary>
        /// The "Knob" part of the current template. It is null when the template has no Thumb by
        /// that name, and every use is guarded against that.
        /// </summary>
        private Thumb _Knob;

        #endregion // Fields

        #region Routed Events

        /// <summary>
        /// Identifies the ToggledOff routed event.
        /// </summary>
        public static readonly RoutedEvent ToggledOffEvent =
            EventManager.RegisterRoutedEvent("ToggledOff", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ToggleSwitch));

        /// <summary>
        /// Identifies the ToggledOn routed event.
        /// </summary>
        public static readonly RoutedEvent ToggledOnEvent =
            EventManager.RegisterRoutedEvent("ToggledOn", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ToggleSwitch));

        #endregion // Routed Events

        #region Public Events

        /// <summary>
        /// Occurs when the switch is in the off position.
        /// </summary>
        public event RoutedEventHandler ToggledOff
        {
            add
            {
                AddHandler(ToggledOffEvent, value);
            }

            remove
            {
                RemoveHandler(ToggledOffEvent, value);
            }
        }

        /// <summary>
        /// Occurs when the switch is in the on position.
        /// </summary>
        public event RoutedEventHandler ToggledOn
        {
            add
            {
                AddHandler(ToggledOnEvent, value);
            }

            remove
            {
                RemoveHandler(ToggledOnEvent, value);
            }
        }

        #endregion // Public Events

        #region Attached Properties

        #region KnobRelativePosition

        /// <summary>
        /// Identifies the KnobRelativePosition dependency property.
        /// </summary>
        public static readonly DependencyProperty KnobRelativePositionProperty =
            DependencyProperty.RegisterAttached(
            "KnobRelativePosition",
            typeof(double),
            typeof(ToggleSwitch),
            new PropertyMetadata(
                0.0, 
                (s, e) =>
                    {
                        // Ensure the knob is properly placed when we move it
                        FrameworkElement knob = (FrameworkElement)s;
                        // The sender is cast to FrameworkElement, so this attached property must
                        // only be set on FrameworkElements; the internal accessors enforce that.
                        EnsureKnobPosition(knob, (double)e.NewValue);
                    },
                (s, v) => Math.Min(1.0, Math.Max(0.0, (double)v))));

        /// <summary>
        /// Gets the value of the KnobRelativePosition Attached property.
        /// </summary>
        internal static double GetKnobRelativePosition(FrameworkElement obj)
        {
            return (double)obj.GetValue(KnobRelativePositionProperty);
        }

        /// <summary>
        /// Sets the value of the KnobRelativePosition Attached property.
        /// </summary>
        internal static void SetKnobRelativePosition(FrameworkElement obj, double value)
        {
            obj.SetValue(KnobRelativePositionProperty, value);
        }

        #endregion

        #region KnobTrackLength

        /// <summary>
        /// Identifies the KnobTrackLength dependency property.
        /// </summary>
        public static readonly DependencyProperty KnobTrackLengthProperty =
            DependencyProperty.RegisterAttached(
                "KnobTrackLength",
                typeof(double),
                typeof(ToggleSwitch),
                new PropertyMetadata(
                    0.0,
                    (s, e) =>
                    {
                        FrameworkElement knob = (FrameworkElement)s;
                        // A new track length keeps the same relative position but changes the
                        // pixel split, so the knob is placed again.
                        EnsureKnobPosition(knob, GetKnobRelativePosition(knob));
                    }));

        /// <summary>
        /// Gets the value of the KnobTrackLength Attached property.
        /// </summary>
        internal static double GetKnobTrackLength(DependencyObject obj)
        {
            return (double)obj.GetValue(KnobTrackLengthProperty);
        }

        /// <summary>
        /// Sets the value of the KnobTrackLength Attached property.
        /// </summary>
        internal static void SetKnobTrackLength(DependencyObject obj, double value)
        {
            obj.SetValue(KnobTrackLengthProperty, value);
        }

        #endregion

        #endregion // Attached Properties

        #region Dependency Properties

        #region ContentPlacement

        /// <summary>
        /// Identifies the ContentPlacement dependency property.
        /// </summary>
        public static readonly DependencyProperty ContentPlacementProperty =
            DependencyProperty.Register(
            "ContentPlacement",
            typeof(ToggleSwitchContentPlacement),
            typeof(ToggleSwitch),
            new PropertyMetadata(
                ToggleSwitchContentPlacement.Center,
                (s, e) =>
                    {
                        ((ToggleSwitch)s).HandleContentPlacementChanged((ToggleSwitchContentPlacement)e.OldValue, (ToggleSwitchContentPlacement)e.NewValue);
                    }));

        /// <summary>
        /// Gets or sets the value for the <see cref="ToggleSwitch.ContentPlacement"/> property.
        /// </summary>
        public ToggleSwitchContentPlacement ContentPlacement
        {
            get { return (ToggleSwitchContentPlacement)GetValue(ContentPlacementProperty); }
            set { SetValue(ContentPlacementProperty, value); }
        }

        #endregion

        #region Header

        /// <summary>
        /// Identifies the Header dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty =
            HeaderedContentControl.HeaderProperty.AddOwner(typeof(ToggleSwitch));

        /// <summary>
        /// Gets or sets the value for the <see cref="ToggleSwitch.Header"/> property.
        /// </summary>
        /// <remarks>
        /// Any object can be added as a header.  The control will show the string value.
        /// </remarks>
        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        #endregion

        #region HeaderPadding

        /// <summary>
        /// Identifies the HeaderPadding dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderPaddingProperty =
            DependencyProperty.Register(
                "HeaderPadding",
                typeof(Thickness),
                typeof(ToggleSwitch),
                new PropertyMetadata(new Thickness(0.0)));

        /// <summary>
        /// Gets or sets the value for the <see cref="ToggleSwitch.HeaderPadding"/> property.
        /// </summary>
        public Thickness HeaderPadding
        {
            get { return (Thickness)GetValue(HeaderPaddingProperty); }
            set { SetCurrentValue(HeaderPaddingProperty, value); }
        }

        #endregion

        #region HeaderPlacement

        /// <summary>
        /// Identifies the HeaderPlacement dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderPlacementProperty =
            DependencyProperty.Register(
                "HeaderPlacement",
                typeof(Dock),
                typeof(ToggleSwitch),
                new PropertyMetadata(Dock.Left));

        /// <summary>
        /// Gets or sets the value for the <see cref="ToggleSwitch.HeaderPlacement"/> property.
        /// </summary>
        public Dock HeaderPlacement
        {
            get { return (Dock)GetValue(HeaderPlacementProperty); }
            set { SetCurrentValue(HeaderPlacementProperty, value); }
        }

        #endregion

        #region HeaderTemplate

        /// <summary>
        /// Identifies the HeaderTemplate dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderTemplateProperty =
             HeaderedContentControl.HeaderTemplateProperty.AddOwner(typeof(ToggleSwitch));

        /// <summary>
        /// Gets or sets the value for the <see cref="ToggleSwitch.HeaderTemplate"/> property.
        /// </summary>
        /// <remarks>
        /// Use this property if you want to customize the Header's UI appearance.
        /// </remarks>
        public DataTemplate HeaderTemplate
        {
            get { return (DataTemplate)GetValue(HeaderTemplateProperty); }
            set { SetValue(HeaderTemplateProperty, value); }
        }

        #endregion

        #region HorizontalHeaderAlignment

        /// <summary>
        /// Identifies the HorizontalHeaderAlignment dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalHeaderAlignmentProperty =
            DependencyProperty.Register(
            "HorizontalHeaderAlignment",
            typeof(HorizontalAlignment),
            typeof(ToggleSwitch),
            new PropertyMetadata(HorizontalAlignment.Left));

        /// <summary>
        /// Gets or sets the value for the <see cref="ToggleSwitch.HorizontalHeaderAlignment"/> property.
        /// </summary>
        public HorizontalAlignment HorizontalHeaderAlignment
        {
            get { return (HorizontalAlignment)GetValue(HorizontalHeaderAlignmentProperty); }
            set { SetCurrentValue(HorizontalHeaderAlignmentProperty, value); }
        }

        #endregion

        #region IsOn

        /// <summary>
        /// Identifies the IsOn dependency property.
        /// </summary>
        public static readonly DependencyProperty IsOnProperty =
            DependencyProperty.Register(
                "IsOn",
                typeof(bool),
                typeof(ToggleSwitch),
                new PropertyMetadata(false, (s, e) => ((ToggleSwitch)s).HandleIsOnChanged((bool)e.NewValue)));

        /// <summary>
        /// Gets or sets the value for the <see cref="ToggleSwitch.IsOn"/> property.
        /// </summary>
        public bool IsOn
        {
            get { return (bool)GetValue(IsOnProperty); }
            // SetCurrentValue changes the value without replacing a binding or style setter on
            // IsOn, so internal toggles from clicks and drags keep any two-way binding in place.
            set { SetCurrentValue(IsOnProperty, value); }
        }

        #endregion

        #region OffContent

        /// <summary>
        /// Identifies the OffContent dependency property.
        /// </summary>
        public static readonly DependencyProperty OffContentProperty =
            DependencyProperty.Register("OffContent", typeof(object), typeof(ToggleSwitch),
                                        new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the value for the <see cref="ToggleSwitch.OffContent"/> property.
        /// </summary>
        /// <remarks>
        /// Any object can be added as the OffContent.  The control will show the
        /// string value of the object.  If the string representation is an empty string,
        /// the <see cref="ToggleSwitch"/> will collapse the UI for the content.
        /// 
        /// To add additional detail to the OffContent's appearance and interaction, use <see cref="OffContentTemplate"/>.
        /// </remarks>
        public object OffContent
        {
            get { return GetValue(OffContentProperty); }
            set { SetCurrentValue(OffContentProperty, value); }
        }

        #endregion

        #region OffContentTemplate

        /// <summary>
        /// Identifies the OffContentTemplate dependency property.
        /// </summary>
        public static readonly DependencyProperty OffContentTemplateProperty =
            DependencyProperty.Register("OffContentTemplate", typeof(DataTemplate), typeof(ToggleSwitch),
                                        new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the value for the <see cref="ToggleSwitch.OffContentTemplate"/> property.
        /// </summary>
        /// <remarks>
        /// Use this property if you want to customize the OffContent's UI appearance.
        /// </remarks>
        public DataTemplate OffContentTemplate
        {
            get { return (DataTemplate)GetValue(OffContentTemplateProperty); }
            set { SetCurrentValue(OffContentTemplateProperty, value); }
        }

        #endregion

        #region OnContent

        /// <summary>
        /// Identifies the OnContent dependency property.
        /// </summary>
        public static readonly DependencyProperty OnContentProperty =
            DependencyProperty.Register("OnContent", typeof(object), typeof(ToggleSwitch),
                                        new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the value for the <see cref="ToggleSwitch.OnContent"/> property.
        /// </summary>
        /// <remarks>
        /// Any object can be added as the OnContent.  The control will show the string value.
        /// If the string representation is an empty string, the <see cref="ToggleSwitch"/> will collapse
        /// the UI for the content.
        /// </remarks>
        public object OnContent
        {
            get { return GetValue(OnContentProperty); }
            set { SetCurrentValue(OnContentProperty, value); }
        }

        #endregion

        #region OnContentTemplate

        /// <summary>
        /// Identifies the OnContentTemplate dependency property.
        /// </summary>
        public static readonly DependencyProperty OnContentTemplateProperty =
            DependencyProperty.Register("OnContentTemplate", typeof(DataTemplate), typeof(ToggleSwitch),
                                        new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the value for the <see cref="ToggleSwitch.OnContentTemplate"/> property.
        /// </summary>
        /// <remarks>
        /// Use this property if you want to customize the OnContent's UI appearance.
        /// </remarks>
        public DataTemplate OnContentTemplate
        {
            get { return (DataTemplate)GetValue(OnContentTemplateProperty); }
            set { SetCurrentValue(OnContentTemplateProperty, value); }
        }

        #endregion

        #region Orientation

        /// <summary>
        /// Identifies the Orientation dependency property.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.Register(
                "Orientation",
                typeof(Orientation),
                typeof(ToggleSwitch),
                new PropertyMetadata(Orientation.Horizontal));

        /// <summary>
        /// Gets or sets the value for the <see cref="ToggleSwitch.Orientation"/> property.
        /// </summary>
        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetCurrentValue(OrientationProperty, value); }
        }

        #endregion

        #region VerticalHeaderAlignment

        /// <summary>
        /// Identifies the VerticalHeaderAlignment dependency property.
        /// </summary>
        public static readonly DependencyProperty VerticalHeaderAlignmentProperty =
            DependencyProperty.Register(
                "VerticalHeaderAlignment",
                typeof(VerticalAlignment),
                typeof(ToggleSwitch),
                new PropertyMetadata(VerticalAlignment.Center));

        /// <summary>
        /// Gets or sets the value for the <see cref="ToggleSwitch.VerticalHeaderAlignment"/> property.
        /// </summary>
        public VerticalAlignment VerticalHeaderAlignment
        {
            get { return (VerticalAlignment)GetValue(VerticalHeaderAlignmentProperty); }
            set { SetCurrentValue(VerticalHeaderAlignmentProperty, value); }
        }

        #endregion

        #endregion // Dependency Properties

        #region Public Methods

        /// <summary>
        /// Invoked whenever application code or internal processes (such as a rebuilding layout pass) call ApplyTemplate. In simplest terms, this means the method is called just before a UI element displays in an application.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Initialize the thumb
            _Knob = GetTemplateChild("Knob") as Thumb;
            if (_Knob != null)
            {
                _Knob.DragStarted += (s, e) =>
                    {
                        // The drag is marked handled so the mouse press on the knob does not also
                        // reach OnMouseDown and toggle the switch a second time.
                        e.Handled = true;
                        VisualStateManager.GoToState(this, "Dragging", true);
                    };

                _Knob.DragDelta += (s, e) =>
                    {
                        // Move the thumb knob
                        e.Handled = true;
                        Thumb o = (Thumb)s;

                        double v = Orientation == Orientation.Horizontal 
                            ? GetKnobRelativePosition(o) + e.HorizontalChange / (GetKnobTrackLength(o) - o.RenderSize.Width)
                            : GetKnobRelativePosition(o) + e.VerticalChange / (GetKnobTrackLength(o) - o.RenderSize.Height);

                        // The coerce callback on KnobRelativePosition clamps this into 0..1, so
                        // dragging past either end pins the knob there instead of overshooting.
                        SetKnobRelativePosition(o, v);
                    };

                _Knob.DragCompleted += (s, e) =>
                {
                    e.Handled = true;
                    // A drag with no movement counts as a click and flips the state. Otherwise the
                    // knob's final position decides, with the halfway point (0.5) counting as on.
                    bool noMovement = e.HorizontalChange == 0.0 && e.VerticalChange == 0.0;
                    if(noMovement)
                    {
                        IsOn = !IsOn;
                    }
                    else
                    {
                        IsOn = GetKnobRelativePosition((FrameworkElement)s) >= 0.5; 
                    }
                    
                    // This runs even when IsOn did not change, so a released knob moves back into
                    // the On or Off position. HandleIsOnChanged only fires when the value actually
                    // changes.
                    GoToIsOnState(IsOn);
                };
            }

            // Now ensure proper MinSize when the content changes
            FrameworkElement p = GetTemplateChild("OnContentPresenter") as FrameworkElement;
            if (p != null)
            {
                // Both presenters can change size independently, so each one triggers a
                // recalculation of the minimum size whenever its size changes.
                p.SizeChanged += (a, b) => EnsureMinSize();
            }
            p = GetTemplateChild("OffContentPresenter") as FrameworkElement;
            if (p != null)
            {
                p.SizeChanged += (a, b) => EnsureMinSize();
            }


            // This applies the visual state for the current IsOn value, because the value may have
            // been set before the template existed.
            GoToIsOnState(IsOn);
        }

        #endregion // Public Methods

        #region Event Invokers

        /// <summary>
        /// Called before the <see cref="E:MouseMove"/> event occurs.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (_Knob != null)
            {
                // The knob is a separate control, so its hover state has to be set explicitly;
                // this runs on every mouse move.
                VisualStateManager.GoToState(_Knob, "MouseOverSwitch", true);
            }
            VisualStateManager.GoToState(this, "MouseOver", true);
        }

        /// <summary>
        /// Called before the <see cref="E:MouseLeave" /> event occurs.
        /// </summary>
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);

            VisualStateManager.GoToState(this, "Normal", true);
            if (_Knob != null)
            {
                VisualStateManager.GoToState(_Knob, "Normal", true);
            }
        }

        /// <summary>
        /// Called before the <see cref="E:MouseDown" /> event occurs.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);

            // A press anywhere on the control that the knob did not already handle flips the
            // state. This raises ToggledOn or ToggledOff through HandleIsOnChanged.
            IsOn = !IsOn; // User clicked directly onto the Switch bar
        }

        /// <summary>
        /// Called when <see cref="ToggleSwitch.ToggledOn"/> occurs.
        /// </summary>
        protected virtual void OnToggledOn()
        {
            RaiseEvent(new RoutedEventArgs(ToggledOnEvent, this));
        }

        /// <summary>
        /// Called when <see cref="ToggleSwitch.ToggledOff"/> occurs.
        /// </summary>
        protected virtual void OnToggledOff()
        {
            RaiseEvent(new RoutedEventArgs(ToggledOffEvent, this));
        }

        #endregion // Event Invokers

        #region Private Methods

        /// <summary>
        /// Ensures that the knob is properly positioned.
        /// </summary>
        /// <param name="knob">The knob element.</param>
        /// <param name="offset">The offset relative to the ToggleSwitch</param>
        private static void EnsureKnobPosition(FrameworkElement knob, double offset)
        {
            double knobTrackLength = GetKnobTrackLength(knob);

            // Nothing to do without a track length
            if (knobTrackLength == 0.0)
                return;

            // Get the grid parent
            Grid grid = knob.Parent as Grid;
            if (grid == null)
                return;

            // This assumes the knob comes from this control's template. Any other templated parent
            // makes the cast throw, and a missing one leads to a null dereference.
            ToggleSwitch owner = (ToggleSwitch)knob.TemplatedParent;

            // Change the sizes of the columns
            if (owner.Orientation == Orientation.Horizontal)
            {
                int col = Grid.GetColumn(knob);
                // The free travel is split into the grid cells before and after the knob. Example:
                // track 100, knob 30, offset 0.25 gives 17.5 before and 52.5 after.
                double w = offset * (knobTrackLength - knob.RenderSize.Width);
                double v = (1.0 - offset) * (knobTrackLength - knob.RenderSize.Width);

                // This assumes the knob sits between two columns (or rows) in the template. If the
                // knob is in the first or last column, the index is out of range.
                grid.ColumnDefinitions[col - 1].MinWidth = w;
                grid.ColumnDefinitions[col + 1].MinWidth = v;
            }
            else
            {
                // Update vertical
                int row = Grid.GetRow(knob);
                double w = offset * (knobTrackLength - knob.RenderSize.Height);
                double v = (1.0 - offset) * (knobTrackLength - knob.RenderSize.Height);

                grid.RowDefinitions[row - 1].MinHeight = w;
                grid.RowDefinitions[row + 1].MinHeight = v;
            }

            // Update the knob position when the column size has changed
            if (offset == 0.0 || offset == 1.0)
            {
                // Dispatcher.CurrentDispatcher is the dispatcher of the calling thread. Since
                // dependency property callbacks run on the owning UI thread, that is the knob's
                // dispatcher here.
                Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => SetKnobRelativePosition(knob, offset)));
            }
        }

        private void HandleContentPlacementChanged(ToggleSwitchContentPlacement oldPlacement, ToggleSwitchContentPlacement newPlacement)
        {
            if (!IsLoaded)
                return;
            // Re-evaluation is only needed when moving into or out of Center, because only Center
            // sizes the track to the content. A switch between two non-centered placements keeps
            // the content as is.
            if (oldPlacement != ToggleSwitchContentPlacement.Center && newPlacement != ToggleSwitchContentPlacement.Center)
                return;

            // Cause content control to re-evaluate content
            object on = OnContent;
            object off = OffContent;
            // Clearing and later restoring the content makes the presenters rebuild with the new
            // placement's templates. The restore is queued so the cleared state is applied first.
            OnContent = null;
            OffContent = null;

            // Schedule restore of content
            Dispatcher.BeginInvoke(new Action(
                () =>
                {
                    OnContent = on;
                    OffContent = off;

                    // The minimum size is recomputed after the content comes back, because the
                    // content size may differ under the new placement.
                    EnsureMinSize();
                }));
        }

        /// <summary>
        /// Ensures the minimum size of the switch based on existing content.
        /// </summary>
        private void EnsureMinSize()
        {
            // MinHeight is cleared only when it is unset or was last set through SetCurrentValue
            // (IsCurrent). This means a MinHeight the user set locally or in a style is never
            // discarded.
            if (DependencyExtensions.IsUnsetValue(MinHeightProperty, this, true)
                || DependencyPropertyHelper.GetValueSource(this, MinHeightProperty).IsCurrent)
            {
                // Only reset if unset or currently set by us
                ClearValue(MinHeightProperty);
            }

            if (DependencyExtensions.IsUnsetValue(MinWidthProperty, this, true)
                || DependencyPropertyHelper.GetValueSource(this, MinWidthProperty).IsCurrent)
            {
                // Only reset if unset or currently set by us
                ClearValue(MinWidthProperty);
            }

            // Only when the content is centered in the track is the track sized to fit it
            if (ContentPlacement == ToggleSwitchContentPlacement.Center && _Knob != null)
            {
                if (Orientation == Orientation.Horizontal)
                {
                    EnsureMinWidth(_Knob);
                }
                else
                {
                    EnsureMinHeight(_Knob);
                }
            }
        }

        /// <summary>
        /// Ensures the height.
        /// </summary>
        private void EnsureMinHeight(FrameworkElement knob)
        {
            double height = 0;

            // Find On height
            FrameworkElement p = GetTemplateChild("OnContentPresenter") as FrameworkElement;
            if (p != null)
            {
                // A presenter that has not been measured yet (for example while collapsed) is
                // measured with unlimited space so its DesiredSize gives its natural size.
                if (!p.IsMeasureValid)
                    p.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                height = p.DesiredSize.Height;
            }

            // Find Off height
            p = GetTemplateChild("OffContentPresenter") as FrameworkElement;
            if (p != null)
            {
                if (!p.IsMeasureValid)
                    p.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                height = Math.Max(height, p.DesiredSize.Height);
            }

            // The track must fit the taller content plus the knob and its vertical margins.
            // Example: content 20, knob 16 with margins 2 and 2 gives 40.
            height += knob.RenderSize.Height + knob.Margin.Top + knob.Margin.Bottom;

            // MinHeight was just cleared unless the user set it, so a user value larger than the
            // computed one is kept.
            if (height > MinHeight)
            {
                SetCurrentValue(MinHeightProperty, height);
            }
        }

        /// <summary>
        /// Ensures the width.
        /// </summary>
        private void EnsureMinWidth(FrameworkElement knob)
        {
            double width = 0;

            // Find On width
            FrameworkElement p = GetTemplateChild("OnContentPresenter") as FrameworkElement;
            if (p != null)
            {
                if (!p.IsMeasureValid)
                    p.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                width = p.DesiredSize.Width;
            }

            // Find Off width
            p = GetTemplateChild("OffContentPresenter") as FrameworkElement;
            if (p != null)
            {
                if (!p.IsMeasureValid)
                    p.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                width = Math.Max(width, p.DesiredSize.Width);
            }

            // The track must fit the wider content plus the knob and its horizontal margins.
            // Example: content 40, knob 20 with margins 1 and 1 gives 62.
            width += knob.RenderSize.Width + knob.Margin.Left + knob.Margin.Right;


            // The minimum width is only raised, never lowered below a value the user set.
            if (width > MinWidth)
            {
                SetCurrentValue(MinWidthProperty, width);
            }
        }

        /// <summary>
        /// Handles the setting of the IsOn property and goes to Visual States.
        /// </summary>
        private void HandleIsOnChanged(bool isOn)
        {
            // The visual state is updated before the event is raised, so handlers see the new
            // state already applied.
            GoToIsOnState(isOn);

            if (isOn)
            {
                OnToggledOn();
            }
            else
            {
                OnToggledOff();
            }
        }

        /// <summary>
        /// Visual states based on the value of the IsOn state
        /// </summary>
        private void GoToIsOnState(bool isOn)
        {
            VisualStateManager.GoToState(this, isOn ? "On" : "Off", true);
        }

        #endregion // Private Methods
    }
}

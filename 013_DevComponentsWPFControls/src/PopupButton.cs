using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Implements a Button with popup that can display other controls.
    /// </summary>
    [TemplatePart(Name = "Popup", Type = typeof(Popup))]
    [System.ComponentModel.DesignTimeVisible(true)]
    public class PopupButton : HeaderedContentControl
    {
        #region Constructor
        /// <summary>
        /// Registers the default style key so the theme template is used, and makes the popup
        /// toggle on mouse press by default.
        /// </summary>
        static PopupButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PopupButton), new FrameworkPropertyMetadata(typeof(PopupButton)));
            // Runs after ClickModeProperty is initialized, so the override applies to this type's
            // own registration with a default of Press.
            ClickModeProperty.OverrideMetadata(typeof(PopupButton), new FrameworkPropertyMetadata(ClickMode.Press));
        }
        #endregion

        #region Routed Events
        /// <summary>
        /// Identifies the Click routed event.
        /// </summary>
        public static readonly RoutedEvent ClickEvent = ButtonBase.ClickEvent.AddOwner(typeof(PopupButton));

        /// <summary>
        /// Identifies the PopupClosed routed event.
        /// </summary>
        public static readonly RoutedEvent PopupClosedEvent =
            EventManager.RegisterRoutedEvent("PopupClosed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PopupButton));

        /// <summary>
        /// Identifies the PopupOpened routed event.
        /// </summary>
        public static readonly RoutedEvent PopupOpenedEvent =
            EventManager.RegisterRoutedEvent("PopupOpened", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PopupButton));

        /// <summary>
        /// Called when button is clicked.
        /// </summary>
        public event RoutedEventHandler Click
        {
            add { AddHandler(ClickEvent, value); }
            remove { RemoveHandler(ClickEvent, value); }
        }

        /// <summary>
        /// Called when popup is closed.
        /// </summary>
        public event RoutedEventHandler PopupClosed
        {
            add { AddHandler(PopupClosedEvent, value); }
            remove { RemoveHandler(PopupClosedEvent, value); }
        }

        /// <summary>
        /// Called when popup is opened.
        /// </summary>
        public event RoutedEventHandler PopupOpened
        {
            add { AddHandler(PopupOpenedEvent, value); }
            remove { RemoveHandler(PopupOpenedEvent, value); }
        }
        #endregion

        #region Dependency Properties
        /// <summary>
        /// Identifies the ClickMode dependency property. The default mode is ClickMode.Press.
        /// </summary>
        public static readonly DependencyProperty ClickModeProperty = ButtonBase.ClickModeProperty.AddOwner(typeof(PopupButton));

        /// <summary>
        /// Gets or sets the ClickMode value that indicates the pointer states (or conditions) under which the Click event of a PopupButton is raised.
        /// </summary>
        public ClickMode ClickMode
        {
            get { return (ClickMode)GetValue(ClickModeProperty); }
            set { SetValue(ClickModeProperty, value); }
        }

        /// <summary>
        /// Identifies the CloseOnClick dependency property.
        /// </summary>
        public static readonly DependencyProperty CloseOnClickProperty =
            DependencyProperty.Register("CloseOnClick", typeof(bool), typeof(PopupButton));
        /// <summary>
        /// Gets or sets whether clicking on any item inside of PopupButton should close the popup. Default is false.
        /// </summary>
        [Description("Determines whether the drop down should close when a click event happens within it."), System.ComponentModel.Browsable(true), System.ComponentModel.Category("PopupButton")]
        public bool CloseOnClick
        {
            get { return (bool)GetValue(CloseOnClickProperty); }
            set { SetValue(CloseOnClickProperty, value); }
        }

        /// <summary>
        /// Identifies the PopupBorderThickness dependency property.
        /// </summary>
        public static readonly DependencyProperty PopupBorderThicknessProperty =
            DependencyProperty.Register("PopupBorderThickness", typeof(Thickness), typeof(PopupButton), new PropertyMetadata(new Thickness(1)));
        /// <summary>
        /// Gets or sets the thickness of the border of the popup element.
        /// </summary>
        public Thickness PopupBorderThickness
        {
            get { return (Thickness)GetValue(PopupBorderThicknessProperty); }
            set { SetValue(PopupBorderThicknessProperty, value); }
        }
        /// <summary>
        /// Identifies the resource key for the style of the popup border.
        /// </summary>
        public static readonly ComponentResourceKey PopupBorderStyleKey = new ComponentResourceKey(typeof(PopupButton), "PopupBorderStyleKey");

        /// <summary>
        /// Identifies the resource key for the glyph template.
        /// </summary>
        public static readonly ComponentResourceKey GlyphTemplateKey = new ComponentResourceKey(typeof(PopupButton), "GlyphTemplateKey");

        /// <summary>
        /// Identifies the PopupPadding dependency property.
        /// </summary>
        public static readonly DependencyProperty PopupPaddingProperty =
            DependencyProperty.Register("PopupPadding", typeof(Thickness), typeof(PopupButton));
        /// <summary>
        /// Gets or sets the padding applied to the popup element.
        /// </summary>
        [Description("Specifies the padding for the border surrounding the drop down."), System.ComponentModel.Browsable(true), System.ComponentModel.Category("PopupButton")]
        public Thickness PopupPadding
        {
            get { return (Thickness)GetValue(PopupPaddingProperty); }
            set { SetValue(PopupPaddingProperty, value); }
        }

        /// <summary>
        /// Identifies the PopupPlacement dependency property.
        /// </summary>
        public static readonly DependencyProperty PopupPlacementProperty =
            DependencyProperty.Register("PopupPlacement", typeof(PlacementMode), typeof(PopupButton), new PropertyMetadata(PlacementMode.Bottom));
        /// <summary>
        /// Gets or sets the placement of the popup.
        /// </summary>
        [Description("Placement mode for the Popup which displays the drop down."), System.ComponentModel.Browsable(true), System.ComponentModel.Category("PopupButton")]
        public PlacementMode PopupPlacement
        {
            get { return (PlacementMode)GetValue(PopupPlacementProperty); }
            set { SetValue(PopupPlacementProperty, value); }
        }
        /// <summary>
        /// Identifies the HorizontalPopupAlignment dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalPopupAlignmentProperty =
            DependencyProperty.Register("HorizontalPopupAlignment", typeof(HorizontalAlignment), typeof(PopupButton), new UIPropertyMetadata(HorizontalAlignment.Right));
        /// <summary>
        /// Gets or sets the horizontal alignment of the popup in relationship to the button.
        /// </summary>
        [Description("Horizontal alignment of the popup in relationship to the button. Applies when PlacementMode is Bottom or Top."), System.ComponentModel.Browsable(true), System.ComponentModel.Category("PopupButton")]
        public HorizontalAlignment HorizontalPopupAlignment
        {
            get { return (HorizontalAlignment)GetValue(HorizontalPopupAlignmentProperty); }
            set { SetValue(HorizontalPopupAlignmentProperty, value); }
        }

        /// <summary>
        /// Identifies the HorizontalPopupOffset dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalPopupOffsetProperty =
            DependencyProperty.Register("HorizontalPopupOffset", typeof(double), typeof(PopupButton), new PropertyMetadata(0.0));
        /// <summary>
        /// Gets or sets the horizontal offset of the popup.
        /// </summary>
        public double HorizontalPopupOffset
        {
            get { return (double)GetValue(HorizontalPopupOffsetProperty); }
            set { SetValue(HorizontalPopupOffsetProperty, value); }
        }

        /// <summary>
        /// Identifies the IsOpen dependency property.
        /// </summary>
        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.Register("IsOpen", typeof(bool), typeof(PopupButton), new PropertyMetadata(
                    false, (s, e) => ((PopupButton)s).HandleIsOpenChanged((bool)e.NewValue)));
        /// <summary>
        /// Gets or sets whether the popup is opened or not.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            // SetCurrentValue keeps any binding on IsOpen, including the TwoWay binding from the
            // Popup, which a plain SetValue would replace.
            set { SetCurrentValue(IsOpenProperty, value); }
        }

        /// <summary>
        /// Identifies the IsPressed dependency property.
        /// </summary>
        public static readonly DependencyProperty IsPressedProperty =
            DependencyProperty.Register("IsPressed", typeof(bool), typeof(PopupButton), new PropertyMetadata(false));
        /// <summary>
        /// Gets whether button is pressed.
        /// </summary>
        public bool IsPressed
        {
            get { return (bool)GetValue(IsPressedProperty); }
        }

        /// <summary>
        /// Identifies the MaximumPopupHeight dependency property.
        /// </summary>
        public static readonly DependencyProperty MaximumPopupHeightProperty =
            DependencyProperty.Register("MaximumPopupHeight", typeof(double), typeof(PopupButton), new UIPropertyMetadata(double.PositiveInfinity));
        /// <summary>
        /// Gets or sets the maximum popup height.
        /// </summary>
        public double MaximumPopupHeight
        {
            get { return (double)GetValue(MaximumPopupHeightProperty); }
            set { SetCurrentValue(MaximumPopupHeightProperty, value); }
        }

        /// <summary>
        /// Identifies the PopupAnimation dependency property.
        /// </summary>
        public static readonly DependencyProperty PopupAnimationProperty =
            DependencyProperty.Register("PopupAnimation", typeof(PopupAnimation), typeof(PopupButton), new PropertyMetadata(PopupAnimation.Slide));
        /// <summary>
        /// Gets or sets the kind of animation that is played when Popup opens or closes.
        /// </summary>
        public PopupAnimation PopupAnimation
        {
            get { return (PopupAnimation)GetValue(PopupAnimationProperty); }
            set { SetValue(PopupAnimationProperty, value); }
        }

        /// <summary>
        /// Identifies the ShowGlyph dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowGlyphProperty =
            DependencyProperty.Register("ShowGlyph", typeof(bool), typeof(PopupButton), new PropertyMetadata(true));
        /// <summary>
        /// Shows or hides the popup glyph.
        /// </summary>
        [Description("Specifies whether to show the glyph."), System.ComponentModel.Category("PopupButton"), System.ComponentModel.Browsable(true)]
        public bool ShowGlyph
        {
            get { return (bool)GetValue(ShowGlyphProperty); }
            set { SetValue(ShowGlyphProperty, value); }
        }

        /// <summary>
        /// Identifies the StaysOpen dependency property.
        /// </summary>
        public static readonly DependencyProperty StaysOpenProperty =
            DependencyProperty.Register("StaysOpen", typeof(bool), typeof(PopupButton), new UIPropertyMetadata(false));
        /// <summary>
        /// Gets or sets whether the popup will stay open even when it looses focus.
        /// </summary>
        [Description("Determines whether the popup stays open when it looses focus."), System.ComponentModel.Browsable(true), System.ComponentModel.Category("PopupButton")]
        public bool StaysOpen
        {
            get { return (bool)GetValue(StaysOpenProperty); }
            set { SetCurrentValue(StaysOpenProperty, value); }
        }

        /// <summary>
        /// Identifies the ToggleButtonStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty ToggleButtonStyleProperty =
            DependencyProperty.Register("ToggleButtonStyle", typeof(Style), typeof(PopupButton));
        /// <summary>
        /// Gets or sets the style for the ToggleButton which is part of drop down button.
        /// </summary>
        [Description("Specifies a Style for the internal ToggleButton."), System.ComponentModel.Browsable(true), System.ComponentModel.Category("PopupButton")]
        public Style ToggleButtonStyle
        {
            get { return (Style)GetValue(ToggleButtonStyleProperty); }
            set { SetValue(ToggleButtonStyleProperty, value); }
        }

        /// <summary>
        /// Identifies the VerticalPopupAlignment dependency property.
        /// </summary>
        public static readonly DependencyProperty VerticalPopupAlignmentProperty =
            DependencyProperty.Register("VerticalPopupAlignment", typeof(VerticalAlignment), typeof(PopupButton), new PropertyMetadata(VerticalAlignment.Bottom));
        /// <summary>
        /// Gets or sets the vertical alignment of the popup in relationship to the button.
        /// </summary>
        public VerticalAlignment VerticalPopupAlignment
        {
            get { return (VerticalAlignment)GetValue(VerticalPopupAlignmentProperty); }
            set { SetValue(VerticalPopupAlignmentProperty, value); }
        }

        /// <summary>
        /// Identifies the VerticalPopupOffset dependency property.
        /// </summary>
        public static readonly DependencyProperty VerticalPopupOffsetProperty =
            DependencyProperty.Register("VerticalPopupOffset", typeof(double), typeof(PopupButton), new PropertyMetadata(0.0));
        /// <summary>
        /// Gets or sets the vertical offset of the popup.
        /// </summary>
        public double VerticalPopupOffset
        {
            get { return (double)GetValue(VerticalPopupOffsetProperty); }
            set { SetValue(VerticalPopupOffsetProperty, value); }
        }

        /// <summary>
        /// Identifies the WaitForMouseUpToClose dependency property.
        /// </summary>
        public static readonly DependencyProperty WaitForMouseUpToCloseProperty =
            DependencyProperty.Register("WaitForMouseUpToClose", typeof(bool), typeof(PopupButton), new PropertyMetadata(false));
        /// <summary>
        /// Gets or sets whether popup will close only on mouse-up rather then on mouse down.
        /// </summary>
        public bool WaitForMouseUpToClose
        {
            get { return (bool)GetValue(WaitForMouseUpToCloseProperty); }
            set { SetCurrentValue(WaitForMouseUpToCloseProperty, value); }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Builds the visual tree for the PopupButton when a new template is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // When IsOpen is toggled, we want the corresponding
            // popups to either open or close.
            _Popup = GetTemplateChild("Popup") as Popup;
            if (_Popup != null)
            {
                // The TwoWay binding keeps the two in sync: closing the Popup from outside, for
                // example by StaysOpen being false, flows back into IsOpen and its change
                // callback.
                _Popup.Bind(Popup.IsOpenProperty, this, "IsOpen", BindingMode.TwoWay);
                _Popup.Opened += (s, e) =>
                {
                    // Position is set after opening because the child's DesiredSize and
                    // ActualWidth are only reliable once it is shown and measured.
                    SetPopupPosition();
                    EnsureChildFocused();
                };
            }

            ToggleButton b = GetTemplateChild("ToggleButton") as ToggleButton;
            if (b != null)
            {
                // OnClick is the hook for subclasses; the base version makes the button the event
                // source.
                b.Click += (s, p) => OnClick(p);

                // Toggle the IsPressed of the PopupButton to the same value
                // as the ToggleButton when the ToggleButton is pressed.
                this.Bind(IsPressedProperty, b, "IsPressed", BindingMode.OneWay);

            }
            // Brings the visual state in line with IsOpen, which may have been set before the
            // template existed.
            GoToOpenState(IsOpen);
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            // The popup is aligned to the button's size, so it has to be placed again when the
            // button resizes while open.
            if (IsOpen && _Popup != null) { SetPopupPosition(); }
        }
        #endregion

        #region Internal implementation
        private Popup _Popup;

        /// <summary>
        /// Gets the instance of the Popup control.
        /// </summary>
        public Popup Popup
        {
            get { return _Popup; }
        }
        /// <summary>
        /// Raises PopupOpened event.
        /// </summary>
        protected virtual void OnPopupOpened()
        {
            RoutedEventArgs outArgs = new RoutedEventArgs(PopupButton.PopupOpenedEvent, this);
            RaiseEvent(outArgs);
        }
        /// <summary>
        /// Raises PopupClosed event.
        /// </summary>
        protected virtual void OnPopupClosed()
        {
            RoutedEventArgs outArgs = new RoutedEventArgs(PopupButton.PopupClosedEvent, this);
            RaiseEvent(outArgs);
        }
        /// <summary>
        /// Called when Click event is fired.
        /// </summary>
        /// <param name="args">Event arguments.</param>
        protected virtual void OnClick(RoutedEventArgs args)
        {
            args.Source = this;
        }

        private void HandleIsOpenChanged(bool isOpen)
        {
            // When IsOpen is toggled, we want the corresponding actions
            // to either open or close the drop down popup.
            FrameworkElement child;
            if (_Popup != null)
            {
                // Setting this again is harmless even when the change came from the Popup through
                // the binding, because it already holds the same value.
                _Popup.IsOpen = isOpen;
                child = _Popup.Child as FrameworkElement;
            }
            else
                child = null;

            if (isOpen)
            {
                if (child != null)
                    child.SizeChanged += PopupChild_SizeChanged;

                OnPopupOpened();
            }
            else
            {
                if (child != null)
                    child.SizeChanged -= PopupChild_SizeChanged;

                OnPopupClosed();
            }

            // The state transition runs on every change, after the opened or closed event has been
            // raised.
            GoToOpenState(isOpen);
        }
        private void GoToOpenState(bool isOpen)
        {
            VisualStateManager.GoToState(this, (isOpen ? "Open" : "Closed"), true);
        }

        private void SetPopupPosition()
        {
            // Offsets are reset to the configured values before adjusting, so repeated calls do
            // not add up.
            var child = _Popup.Child as FrameworkElement;
            if (child == null)
                return;

            _Popup.HorizontalOffset = HorizontalPopupOffset;
            _Popup.VerticalOffset = VerticalPopupOffset;

            if (PopupPlacement == PlacementMode.Bottom || PopupPlacement == PlacementMode.Top)
            {
                // A MinWidth the child sets itself wins; otherwise the popup is at least as wide
                // as the button, plus the child's right margin.
                if (FrameworkElement.MinWidthProperty.IsUnsetValue(child, true))
                    _Popup.MinWidth = ActualWidth + child.Margin.Right;

                if (HorizontalPopupAlignment == HorizontalAlignment.Left)
                {
                    // Left alignment shifts the popup left by the amount the child is wider than
                    // the button, so their right edges line up; e.g. a 200 wide child with no
                    // margin under an 80 wide button moves 120 left.
                    double offset = child.DesiredSize.Width - child.Margin.Left - child.Margin.Right - ActualWidth;
                    // If the child is narrower or the same width, it is left where it is.
                    if (offset > 0)
                        _Popup.HorizontalOffset -= offset;
                }
                else if (HorizontalPopupAlignment == HorizontalAlignment.Center)
                {
                    // Centers by half the width difference; e.g. button 100, child 60 gives +20,
                    // and a wider child gives a negative shift.
                    _Popup.HorizontalOffset += (ActualWidth - child.ActualWidth) / 2;
                }

            }
            else if (PopupPlacement == PlacementMode.Right || PopupPlacement == PlacementMode.Left)
            {
                // For side placement the popup height is at least the button height unless the
                // child sets its own MinHeight.
                if (FrameworkElement.MinHeightProperty.IsUnsetValue(child, true))
                    _Popup.MinHeight = ActualHeight;

                if (VerticalPopupAlignment == VerticalAlignment.Top)
                {
                    // Top alignment raises the popup by the amount the child is taller than the
                    // button, so the bottom edges line up.
                    double offset = child.DesiredSize.Height - child.Margin.Top - child.Margin.Bottom - ActualHeight;
                    if (offset > 0)
                        _Popup.VerticalOffset -= offset;
                }
                else if (VerticalPopupAlignment == VerticalAlignment.Center)
                {
                    _Popup.VerticalOffset += (ActualHeight - child.ActualHeight) / 2;
                }
            }
            else if (PopupPlacement == PlacementMode.Relative)
            {
                // Relative placement uses both sizing rules and applies horizontal and vertical
                // alignment together.
                if (FrameworkElement.MinHeightProperty.IsUnsetValue(child, true))
                    _Popup.MinHeight = ActualHeight;

                if (FrameworkElement.MinWidthProperty.IsUnsetValue(child, true))
                    _Popup.MinWidth = ActualWidth + child.Margin.Right;

                if (HorizontalPopupAlignment == HorizontalAlignment.Left)
                {
                    double offset = child.DesiredSize.Width - child.Margin.Left - child.Margin.Right - ActualWidth;
                    if (offset > 0)
                        _Popup.HorizontalOffset -= offset;
                }
                else if (HorizontalPopupAlignment == HorizontalAlignment.Center)
                {
                    _Popup.HorizontalOffset += (ActualWidth - child.ActualWidth) / 2;
                }

                if (VerticalPopupAlignment == VerticalAlignment.Top)
                {
                    double offset = child.DesiredSize.Height - child.Margin.Top - child.Margin.Bottom - ActualHeight;
                    if (offset > 0)
                        _Popup.VerticalOffset -= offset;
                }
                else if (VerticalPopupAlignment == VerticalAlignment.Center)
                {
                    _Popup.VerticalOffset += (ActualHeight - child.ActualHeight) / 2;
                }
            }
        }

        private void EnsureChildFocused()
        {
            // Focus is left alone if something inside the popup already holds it.
            if (Popup.Child == null || Popup.Child.IsKeyboardFocusWithin)
                return;
            // The first focusable element in visual order gets focus, so keyboard input goes to
            // the popup content once it opens.
            UIElement focusableChild = Popup.Child.Focusable ? Popup.Child : (Popup.Child.GetVisuals<FrameworkElement>(null).FirstOrDefault(c => c.Focusable));
            if (focusableChild != null)
                focusableChild.Focus();
        }

        private void PopupChild_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // When the content changes size while open, it is placed again so the alignment stays
            // correct.
            SetPopupPosition();
        }
        #endregion
    }
}

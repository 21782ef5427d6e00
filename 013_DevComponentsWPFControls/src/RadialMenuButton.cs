/*
 * A round WPF button that serves as a radial menu's center button. Clicking it either runs a back
 * command or toggles the menu open, and it can be dragged around inside its Canvas parent. Setting
 * RadialMenu registers the button as that menu's center button, applies the menu's color theme and
 * binds non-UIElement content to the menu's icon template. IsMenuOpen is pushed into the menu's
 * ContextMenu.IsOpen value. With drag-move on, Thumb drag events raised inside the button move it
 * through Canvas.Top/Left, and a drag start followed by a mouse-up with no movement counts as a
 * click.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

namespace DevComponents.WPF.Controls
{
	/// <summary>
	/// Radial menu button
	/// </summary>
	public class RadialMenuButton : Button
	{
		#region Fields

		internal static readonly DependencyProperty BackButtonVisibilityProperty;
		public static readonly DependencyProperty BackButtonIconProperty;
        public static readonly DependencyProperty ColorThemeProperty;
		public static readonly DependencyProperty IsDragMoveEnabledProperty;
		public static readonly DependencyProperty IsMenuOpenProperty;
		public static readonly DependencyProperty RadialMenuProperty;

        /// <summary>
        /// Set when a Thumb drag starts and cleared by any drag movement, mouse leave or mouse-up,
        /// so only a press and release without movement turns into a click.
        /// </summary>
        bool _DragStarted = false;

        #endregion

        #region Constructor

        static RadialMenuButton()
        {
            #region DependencyProperties Init

            // Each change moves the control to the matching back-button visual state, with
            // transitions.
            BackButtonVisibilityProperty =
                DependencyProperty.Register("BackButtonVisibility", typeof(Visibility), typeof(RadialMenuButton),
                    new PropertyMetadata(Visibility.Collapsed, (s, e) =>
                        VisualStateManager.GoToState((RadialMenuButton)s, (Visibility)e.NewValue == Visibility.Visible ? "BackButtonIsVisible" : "BackButtonIsNotVisible", true)));

            BackButtonIconProperty =
                DependencyProperty.Register("BackButtonIcon", typeof(object), typeof(RadialMenuButton),
                    new PropertyMetadata(null));

            // Shares RadialMenu's ColorTheme property through AddOwner; each change removes the
            // old theme before applying the new one.
            ColorThemeProperty =
                RadialMenu.ColorThemeProperty.AddOwner(typeof(RadialMenuButton),
                    new PropertyMetadata(RadialMenuColorTheme.Default, HandleColorThemeChanged));
            
            IsDragMoveEnabledProperty =
                DependencyProperty.Register("IsDragMoveEnabled", typeof(bool), typeof(RadialMenuButton),
                    new PropertyMetadata(false, (s, e) => ((RadialMenuButton)s).SetupDragMove((bool)e.NewValue)));
            
            // The value is forwarded to the attached menu's ContextMenu.IsOpen; with no menu it is
            // only stored, and HandleRadialMenuChanged copies it over once a menu is set.
            IsMenuOpenProperty =
				DependencyProperty.Register("IsMenuOpen", typeof(bool), typeof(RadialMenuButton),
					new PropertyMetadata(false, (s, e) =>
					{
						var radialMenu = (RadialMenu)s.GetValue(RadialMenuProperty);
						if (radialMenu != null)
							radialMenu.SetCurrentValue(ContextMenu.IsOpenProperty, (bool)e.NewValue);
					}));
            
            RadialMenuProperty =
				DependencyProperty.Register("RadialMenu", typeof(RadialMenu), typeof(RadialMenuButton),
					new PropertyMetadata(null, (s, e) => ((RadialMenuButton)s).HandleRadialMenuChanged((RadialMenu)e.OldValue, (RadialMenu)e.NewValue)));

			#endregion

			DefaultStyleKeyProperty.OverrideMetadata(typeof(RadialMenuButton), new FrameworkPropertyMetadata(typeof(RadialMenuButton)));

			// Width and height both default to 47, which gives the round clip a circular shape.
			WidthProperty.OverrideMetadata(typeof(RadialMenuButton), new FrameworkPropertyMetadata((double)47));
			HeightProperty.OverrideMetadata(typeof(RadialMenuButton), new FrameworkPropertyMetadata((double)47));
		}

		#endregion
        
 

		#region Internals

		internal ICommand BackButtonCommand { get; set; }

        internal Visibility BackButtonVisibility
		{
			get { return (Visibility)GetValue(BackButtonVisibilityProperty); }
			set { SetCurrentValue(BackButtonVisibilityProperty, value); }
		}

        #endregion

        #region Public properties
        public object BackButtonIcon
        {
            get { return GetValue(BackButtonIconProperty); }
            set { SetCurrentValue(BackButtonIconProperty, value); }
        }

        /// <summary>
        /// Gets or sets built-in color theme. Default value is <see cref="RadialMenuColorTheme.Default"/>.
        /// </summary>
        public RadialMenuColorTheme ColorTheme
        {
            get { return (RadialMenuColorTheme)GetValue(ColorThemeProperty); }
            set { SetCurrentValue(ColorThemeProperty, value); }
        }

        public bool IsDragMoveEnabled
        {
            get { return (bool)GetValue(IsDragMoveEnabledProperty); }
            set { SetCurrentValue(IsDragMoveEnabledProperty, value); }
        }

		public bool IsMenuOpen
		{
			get { return (bool)GetValue(IsMenuOpenProperty); }
			set { SetCurrentValue(IsMenuOpenProperty, value); }
		}

        /// <summary>
        /// Gets or sets RadialMenu instance this button belongs to. Normally you wont be setting this value yourself since <see cref="RadialMenu.CenterButton"/> handles that design.
        /// </summary>
		public RadialMenu RadialMenu
		{
			get { return (RadialMenu)GetValue(RadialMenuProperty); }
			set { SetCurrentValue(RadialMenuProperty, value); }
		}

		#endregion

		#region Event handler

		protected override void OnMouseLeave(MouseEventArgs e)
		{
			base.OnMouseLeave(e);
			_DragStarted = false;
		}

		/// <summary>
		/// Clips to an ellipse filling RenderSize and ignores layoutSlotSize; at 47x47 the centre
		/// is (23.5, 23.5) and both radii are 23.5.
		/// </summary>
		protected override Geometry GetLayoutClip(Size layoutSlotSize)
		{
			var actualSize = RenderSize;

			return new EllipseGeometry(new Point(actualSize.Width / 2, RenderSize.Height / 2), RenderSize.Width / 2, RenderSize.Height / 2);
		}

		protected override void OnContentChanged(object oldContent, object newContent)
		{
			// The template is chosen before the base handler runs, so the new content is shown
			// with a template that fits its type.
			EnsureContentTemplate(RadialMenu);
			base.OnContentChanged(oldContent, newContent);
		}

		protected override void OnClick()
		{
			// With the back button visible, a click runs BackButtonCommand instead of toggling the
			// menu; if CanExecute refuses, the early return also skips base.OnClick, so no Click
			// event is raised.
			if (BackButtonVisibility == Visibility.Visible)
			{
				if (!BackButtonCommand.CanExecute(this))
					return;
				BackButtonCommand.Execute(this);
			}
			else
				IsMenuOpen = !IsMenuOpen;
			base.OnClick();
		}

		internal void FireClick()
		{
			OnClick();
		}

		/// <summary>
		/// Keeps IsPressed in step with a common visual state set from outside; only "Pressed" sets
		/// it true.
		/// </summary>
		internal void GoToCommonState(string state)
		{
            VisualStateManager.GoToState(this, state, true);
			IsPressed = (state == "Pressed");
		}

		/// <summary>
		/// Registered with handledEventsToo, so it still runs when the Thumb has already handled
		/// the mouse-up.
		/// </summary>
		void HandleMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			IsPressed = false;
			if (_DragStarted)
			{
				OnClick();
			}
            _DragStarted = false;
		}

		void HandleDragStarted(object sender, DragStartedEventArgs e)
		{
		    _DragStarted = true;
            IsPressed = true;
        }

		/// <summary>
		/// Any movement clears the flag, so a real drag never ends in a click.
		/// </summary>
		void HandleThumbDragDelta(object sender, DragDeltaEventArgs e)
		{
			_DragStarted = false;

			// get the parent's Layout Slot
			var canvas = (FrameworkElement)VisualTreeHelper.GetParent(this);
			if (canvas == null)
				return;

			// The new position is clamped to the parent's layout slot; with a slot Bottom of 300
			// and a height of 47, newY is capped at 253.
			Rect parentSlot = LayoutInformation.GetLayoutSlot(canvas);

			// figure out where the top of the item should be according to the current drag
			double y = Canvas.GetTop(this);
			// An unset Canvas.Top reads as NaN and is treated as 0.
			if (double.IsNaN(y))
				y = 0d;
			double newY = y + e.VerticalChange;

			if (newY < 0)
				newY = 0;
			else if (newY > parentSlot.Bottom - RenderSize.Height)
				newY = parentSlot.Bottom - RenderSize.Height;

			var x = Canvas.GetLeft(this);
			if (double.IsNaN(x))
				x = 0d;

			var newX = x + e.HorizontalChange;

			if (newX < 0)
				newX = 0;
			else if (newX > parentSlot.Right - RenderSize.Width)
				newX = parentSlot.Right - RenderSize.Width;

			Canvas.SetTop(this, newY);
			Canvas.SetLeft(this, newX);
		}

		/// <summary>
		/// Adds or removes the three drag handlers; RemoveHandler matches delegates by target and
		/// method, so the fresh delegates remove the ones added earlier.
		/// </summary>
		void SetupDragMove(bool isDragMoveEnabled)
		{
			if (isDragMoveEnabled)
			{
				AddHandler(Thumb.DragStartedEvent, new DragStartedEventHandler(HandleDragStarted));
				AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(HandleThumbDragDelta));
                AddHandler(MouseLeftButtonUpEvent, new MouseButtonEventHandler(HandleMouseLeftButtonUp), true);
			}
			else
			{
				RemoveHandler(Thumb.DragStartedEvent, new DragStartedEventHandler(HandleDragStarted));
				RemoveHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(HandleThumbDragDelta));
				RemoveHandler(MouseLeftButtonUpEvent, new MouseButtonEventHandler(HandleMouseLeftButtonUp));
			}
		}

		void HandleRadialMenuChanged(RadialMenu oldMenu, RadialMenu newMenu)
		{
			// The old menu is detached only if it still points at this button; its template
			// binding and theme are then removed.
			if (oldMenu != null && oldMenu.CenterButton == this)
			{
				oldMenu.CenterButton = null;
				ClearValue(ContentTemplateProperty);
				RadialMenu.ApplyColorTheme(this, oldMenu.ColorTheme, true);
			}

			if (newMenu == null)
				return;

			// When the button is part of the new menu's own template, it is not registered as the
			// center button and gets no theme here, but its content template is still set.
			if (TemplatedParent != newMenu)
			{
				newMenu.CenterButton = this;
				RadialMenu.ApplyColorTheme(this, newMenu.ColorTheme, false);
				// Copies the button's stored open state into the newly attached menu.
				newMenu.IsOpen = IsMenuOpen;
			}
			EnsureContentTemplate(newMenu);
		}

		/// <summary>
		/// No menu, no content or UIElement content means no template is needed, so any value is
		/// cleared. Otherwise a one-way binding to the menu's IconTemplate is created only when
		/// ContentTemplate is reported unset.
		/// </summary>
		void EnsureContentTemplate(RadialMenu radialMenu)
		{
			if (radialMenu == null || Content == null || Content is UIElement)
			{
				ClearValue(ContentTemplateProperty);
				return;
			}

			if (DependencyExtensions.IsUnsetValue(ContentTemplateProperty, this, true))
			{
				BindingExtension.Bind(this, ContentTemplateProperty, radialMenu, RadialMenu.IconTemplateProperty,
					BindingMode.OneWay);
			}
		}

		/// <summary>
		/// Removes the previous theme from the button and then applies the new one.
		/// </summary>
		static void HandleColorThemeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			RadialMenuButton button = (RadialMenuButton)d;

            RadialMenu.ApplyColorTheme(button, (RadialMenuColorTheme)e.OldValue, true);
			RadialMenu.ApplyColorTheme(button, (RadialMenuColorTheme)e.NewValue, false);
        }

		#endregion
	}
}

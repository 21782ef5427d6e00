/*
 * A Button whose items live in a ContextMenu that is created on first need and shown below it by
 * default. The menu opens from a template part named PART_DropDown, or from the main click when
 * Mode is Dropdown. The placement and offset properties share ContextMenuService keys, and each
 * change handler creates the menu first and then copies the new value onto it. IsContextMenuOpen
 * is synced both ways: setting it opens or closes the menu, and the menu's Opened and Closed
 * handlers write it back. Opening and toggling do nothing while the menu has no items.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

namespace Common.WPF
{
	[DefaultProperty("Items")]
	[ContentProperty("Items")]
	[TemplatePart(Name = "PART_DropDown", Type = typeof(Button))]
	public class SplitButton : Button
	{
		static SplitButton()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(SplitButton), new FrameworkPropertyMetadata(typeof(SplitButton)));
		}

		/// <summary>
		/// Reading Items creates the menu if needed, so XAML content, routed here by
		/// ContentProperty, is added straight to the menu.
		/// </summary>
		public ItemCollection Items { get { EnsureContextMenu(); return ContextMenu.Items; } }

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			var dropDown = Template.FindName("PART_DropDown", this) as ButtonBase;
			// If the template has no such part, or it is not a ButtonBase, only Dropdown mode can
			// open the menu; Handled stops the part's Click from bubbling further up the tree.
			if (dropDown != null)
				dropDown.Click += (s, e) => { ToggleContextMenu(); e.Handled = true; };
		}

		protected override void OnClick()
		{
			// Split mode, the default, keeps normal button behaviour; Dropdown mode only toggles
			// the menu, so the Click event and Command are not raised.
			switch (Mode)
			{
				case SplitButtonMode.Dropdown:
					ToggleContextMenu();
					break;
				default:
					base.OnClick();
					break;
			}
		}

		public event EventHandler Opening;

		// Dependency Properties

		public static readonly DependencyProperty HorizontalOffsetProperty =
			ContextMenuService.HorizontalOffsetProperty.AddOwner(typeof(SplitButton), new FrameworkPropertyMetadata(0.0d, OnHorizontalOffsetChanged));

		public static readonly DependencyProperty IsContextMenuOpenProperty =
			DependencyProperty.Register("IsContextMenuOpen", typeof(bool), typeof(SplitButton), new FrameworkPropertyMetadata(false, OnIsContextMenuOpenChanged));

		public static readonly DependencyProperty PlacementProperty =
			ContextMenuService.PlacementProperty.AddOwner(typeof(SplitButton), new FrameworkPropertyMetadata(PlacementMode.Bottom, OnPlacementChanged));

		public static readonly DependencyProperty PlacementRectangleProperty =
			ContextMenuService.PlacementRectangleProperty.AddOwner(typeof(SplitButton), new FrameworkPropertyMetadata(Rect.Empty, OnPlacementRectangleChanged));

		public static readonly DependencyProperty VerticalOffsetProperty =
			ContextMenuService.VerticalOffsetProperty.AddOwner(typeof(SplitButton), new FrameworkPropertyMetadata(0.0d, OnVerticalOffsetChanged));

		public static readonly DependencyProperty ModeProperty =
			DependencyProperty.Register("Mode", typeof(SplitButtonMode), typeof(SplitButton), new FrameworkPropertyMetadata(SplitButtonMode.Split));

		// CLR Properties

		public System.Windows.Controls.Primitives.PlacementMode Placement
		{
			get { return (PlacementMode) GetValue(PlacementProperty); }
			set { SetValue(PlacementProperty, value); }
		}

		public Rect PlacementRectangle
		{
			get { return (Rect)GetValue(PlacementRectangleProperty); }
			set { SetValue(PlacementRectangleProperty, value); }
		}

		public double HorizontalOffset
		{
			get { return (double)GetValue(HorizontalOffsetProperty); }
			set { SetValue(HorizontalOffsetProperty, value); }
		}

		public double VerticalOffset
		{
			get { return (double)GetValue(VerticalOffsetProperty); }
			set { SetValue(VerticalOffsetProperty, value); }
		}

		public SplitButtonMode Mode
		{
			get { return (SplitButtonMode)GetValue(ModeProperty); }
			set { SetValue(ModeProperty, value); }
		}

		public bool IsContextMenuOpen
		{
			get { return (bool)GetValue(IsContextMenuOpenProperty); }
			set { SetValue(IsContextMenuOpenProperty, value); }
		}

		// Events

		private static void OnIsContextMenuOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var splitbutton = (SplitButton) d;

			splitbutton.EnsureContextMenu();

			// An empty menu is neither opened nor closed here.
			if (!splitbutton.ContextMenu.HasItems)
				return;

			var oNewValue = (bool) e.NewValue;

			// Checking IsOpen avoids re-setting the same state: when the menu opens, Opened sets
			// this property to true, the callback runs again and finds the menu already open.
			if (oNewValue && !splitbutton.ContextMenu.IsOpen)
				splitbutton.ContextMenu.IsOpen = true;
			else if (!oNewValue && splitbutton.ContextMenu.IsOpen)
				splitbutton.ContextMenu.IsOpen = false;
		}

		static void OnPlacementChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var splitbutton = d as SplitButton;
			if (splitbutton == null)
				return;

			splitbutton.EnsureContextMenu();
			splitbutton.ContextMenu.Placement = (PlacementMode)e.NewValue;
		}

		static void OnPlacementRectangleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var splitbutton = d as SplitButton;
			if (splitbutton == null)
				return;

			splitbutton.EnsureContextMenu();
			splitbutton.ContextMenu.PlacementRectangle = (Rect)e.NewValue;
		}

		static void OnHorizontalOffsetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var splitbutton = d as SplitButton;
			if (splitbutton == null)
				return;

			splitbutton.EnsureContextMenu();
			splitbutton.ContextMenu.HorizontalOffset = (double)e.NewValue;
		}

		static void OnVerticalOffsetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var splitbutton = d as SplitButton;
			if (splitbutton == null)
				return;

			splitbutton.EnsureContextMenu();
			splitbutton.ContextMenu.VerticalOffset = (double)e.NewValue;
		}

		public SplitButton()
		{
		}

		private void EnsureContextMenu()
		{
			if (ContextMenu == null)
			{
				ContextMenu = new ContextMenu();
				// Menu placement is computed relative to this button.
				ContextMenu.PlacementTarget = this;
				// Only Placement is copied at creation; the rectangle and offsets reach the menu
				// through their change handlers.
				ContextMenu.Placement = Placement;
				// Opening is raised after the menu has already opened, whether it opened by
				// toggle, by the property or by other means.
				ContextMenu.Opened += (s, e) => { IsContextMenuOpen = true; OnOpening(); };
				// Any close, including clicking elsewhere, resets the property to false.
				ContextMenu.Closed += (s, e) => { IsContextMenuOpen = false; };
			}
		}

		private void OnOpening()
		{
			// The handler is copied to a local so it cannot become null between the check and the
			// call.
			var ev = Opening;
			if (ev != null) ev(this, EventArgs.Empty);
		}

		private void ToggleContextMenu()
		{
			EnsureContextMenu();

			if (!ContextMenu.HasItems)
				return;

			// The toggle is based on IsContextMenuOpen: when it is true, IsOpen is set false,
			// Closed fires and resets the property.
			ContextMenu.IsOpen = !IsContextMenuOpen;
		}
	}
}

/*
 * Implements a radial context menu whose items sit in a ring around a center button, and which
 * runs in one of two modes. When the center button sits inside the menu's own visual tree
 * (ContextMenu mode), the popup opens centered on the mouse and the ring gets a hole cut out to
 * fit the button. When the button lives elsewhere (Button mode), the popup is centered over that
 * button and takes its DataContext. Mouse presses inside InnerRadius are routed to the center
 * button, and submenu open and close events from items update CurrentSubmenuParent, the back
 * button and SubmenuContextChanged. Closing is two-step: CoerceIsOpen turns a close request back
 * to true until OpenState is Closed, and HandleOpenStateChanged then sets IsOpen to false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace DevComponents.WPF.Controls
{
    public class RadialMenu : ContextMenu
    {
        #region Resource Keys
        public static readonly ComponentResourceKey BackgroundKey;
        public static readonly ComponentResourceKey BorderBrushKey;
        public static readonly ComponentResourceKey CenterButtonFillKey;
        public static readonly ComponentResourceKey CenterButtonStrokeKey;
        public static readonly ComponentResourceKey CenterButtonHoverFillKey;
        public static readonly ComponentResourceKey CenterButtonPressedFillKey;
        public static readonly ComponentResourceKey BlueThemeDictionaryKey;
        public static readonly ComponentResourceKey GreenThemeDictionaryKey;
        public static readonly ComponentResourceKey RedThemeDictionaryKey;
        public static readonly ComponentResourceKey YellowThemeDictionaryKey;
        public static readonly ComponentResourceKey PurpleThemeDictionaryKey;
        public static readonly ComponentResourceKey OrangeThemeDictionaryKey;
        public static readonly ComponentResourceKey ToolTipStyleKey;
        #endregion

        /// <summary>
        /// Lower bound on the number of ring segments; the setter clamps it to at least 2.
        /// </summary>
        private int _MinimumSegmentCount = 6;
        /// <summary>
        /// Single ToolTip taken from the "CustomToolTip" template part on first use; its content is
        /// swapped as the pointer moves between items.
        /// </summary>
        private ToolTip _CustomToolTip;
        private RadialMenuButton _CenterButton;
        public static readonly RoutedEvent ClosingEvent;
        public static readonly RoutedEvent SubmenuContextChangedEvent;
        /// <summary>
        /// Cached segment count, where 0 means it has not been computed yet.
        /// </summary>
        private int _SegmentCount;
        public static readonly DependencyProperty CenterIconProperty;
        public static readonly DependencyProperty ColorThemeProperty;
        public static readonly DependencyProperty IconTemplateProperty;
        public static readonly DependencyProperty InnerRadiusProperty;
        public static readonly DependencyProperty RadiusProperty;
        public static readonly DependencyProperty UseCustomToolTipHandlingProperty;
        internal static readonly DependencyProperty OpenStateProperty;

        /// <summary>
        /// Static constructor
        /// </summary>
        static RadialMenu()
        {
            BackgroundKey = new ComponentResourceKey(typeof(RadialMenu), "BackgroundKey");
            BorderBrushKey = new ComponentResourceKey(typeof(RadialMenu), "BorderBrushKey");
            CenterButtonFillKey = new ComponentResourceKey(typeof(RadialMenu), "CenterButtonFillKey");
            CenterButtonStrokeKey = new ComponentResourceKey(typeof(RadialMenu), "CenterButtonStrokeKey");
            CenterButtonHoverFillKey = new ComponentResourceKey(typeof(RadialMenu), "CenterButtonHoverFillKey");
            CenterButtonPressedFillKey = new ComponentResourceKey(typeof(RadialMenu), "CenterButtonPressedFillKey");
            BlueThemeDictionaryKey = new ComponentResourceKey(typeof(RadialMenu), "BlueThemeDictionaryKey");
            GreenThemeDictionaryKey = new ComponentResourceKey(typeof(RadialMenu), "GreenThemeDictionaryKey");
            RedThemeDictionaryKey = new ComponentResourceKey(typeof(RadialMenu), "RedThemeDictionaryKey");
            YellowThemeDictionaryKey = new ComponentResourceKey(typeof(RadialMenu), "YellowThemeDictionaryKey");
            PurpleThemeDictionaryKey = new ComponentResourceKey(typeof(RadialMenu), "PurpleThemeDictionaryKey");
            OrangeThemeDictionaryKey = new ComponentResourceKey(typeof(RadialMenu), "OrangeThemeDictionaryKey");
            ToolTipStyleKey = new ComponentResourceKey(typeof(RadialMenu), "ToolTipStyleKey");
            // Both events bubble, so handlers on ancestors of the menu also receive them.
            ClosingEvent = EventManager.RegisterRoutedEvent("Closing", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RadialMenu));
            SubmenuContextChangedEvent = EventManager.RegisterRoutedEvent("SubmenuContextChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RadialMenu));
            CenterIconProperty = DependencyProperty.Register("CenterIcon", typeof(object), typeof(RadialMenu), new FrameworkPropertyMetadata(null));
            // The theme value is inherited down the tree; each change swaps the merged theme
            // dictionary through HandleColorThemeChanged.
            ColorThemeProperty = DependencyProperty.Register("ColorTheme", typeof(RadialMenuColorTheme), typeof(RadialMenu), new FrameworkPropertyMetadata(RadialMenuColorTheme.Default, FrameworkPropertyMetadataOptions.Inherits, (s, e) =>
            {
                ((RadialMenu)s).HandleColorThemeChanged((RadialMenuColorTheme)e.OldValue, (RadialMenuColorTheme)e.NewValue);
            }));
            IconTemplateProperty = DependencyProperty.Register("IconTemplate", typeof(DataTemplate), typeof(RadialMenu), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
            // The defaults give a 35-unit inner hole and a 134-unit outer radius, which makes the
            // menu 268 units square once OnApplyTemplate binds the size.
            InnerRadiusProperty = DependencyProperty.Register("InnerRadius", typeof(double), typeof(RadialMenu), new PropertyMetadata(35d));
            RadiusProperty = DependencyProperty.Register("Radius", typeof(double), typeof(RadialMenu), new PropertyMetadata(134d));
            UseCustomToolTipHandlingProperty = DependencyProperty.Register("UseCustomToolTipHandling", typeof(bool), typeof(RadialMenu), new PropertyMetadata(true));
            // Changes in OpenState drive the visual states and the final switch of IsOpen to
            // false.
            OpenStateProperty = DependencyProperty.Register("OpenState", typeof(AnimatableIsOpenState), typeof(RadialMenu), new PropertyMetadata(AnimatableIsOpenState.Closed, (s, e) =>
            {
                ((RadialMenu)s).HandleOpenStateChanged((AnimatableIsOpenState)e.NewValue);
            }));
            // Class handlers catch item clicks and submenu changes that bubble up from any
            // RadialMenuItem inside this menu.
            EventManager.RegisterClassHandler(typeof(RadialMenu), RadialMenuItem.ClickEvent, new RoutedEventHandler(HandleMenuItemClick));
            EventManager.RegisterClassHandler(typeof(RadialMenu), RadialMenuItem.SubmenuOpenedEvent, new RoutedEventHandler(HandleSubmenuOpened));
            EventManager.RegisterClassHandler(typeof(RadialMenu), RadialMenuItem.SubmenuClosedEvent, new RoutedEventHandler(HandleSubmenuClosed));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RadialMenu), new FrameworkPropertyMetadata(typeof(RadialMenu)));
            // The coercion lets CoerceIsOpen delay a close while the center button is held down or
            // the closing animation is still running.
            ContextMenu.IsOpenProperty.OverrideMetadata(typeof(RadialMenu), new FrameworkPropertyMetadata(false, null, (s, v) => ((RadialMenu)s).CoerceIsOpen((bool)v)));
            // Once the placement read from the element is Custom, any proposed placement is
            // coerced back to Custom; otherwise the proposed value passes through unchanged.
            ContextMenu.PlacementProperty.OverrideMetadata(typeof(RadialMenu), new FrameworkPropertyMetadata(PlacementMode.Center, null, (s, v) => { return (PlacementMode)s.GetValue(PlacementProperty) != PlacementMode.Custom ? v : PlacementMode.Custom; }));
        }
        public event RoutedEventHandler Closing
        {
            add { AddHandler(ClosingEvent, value); }
            remove { RemoveHandler(ClosingEvent, value); }
        }

        /// <summary>Occurs when the context of the currently shown submenu gets changed.</summary>
        /// <remarks>Use the <see cref="RadialMenu.CurrentSubmenuParent"/> property to get the submenu that is shown.</remarks>
        public event RoutedEventHandler SubmenuContextChanged
        {
            add { AddHandler(SubmenuContextChangedEvent, value); }
            remove { RemoveHandler(SubmenuContextChangedEvent, value); }
        }

        /// <summary>Gets the currently opened submenu. Returns null if no submenus are opened.</summary>
        /// <returns>The currently opened <see cref="RadialMenuItem"/> or null.</returns>
        public RadialMenuItem CurrentSubmenuParent { get; private set; }
        /// <summary>
        /// Values below 2 are raised to 2, so setting 1 stores 2.
        /// </summary>
        public int MinimumSegmentCount { get { return _MinimumSegmentCount; } set { if (value < 2) value = 2; _MinimumSegmentCount = value; } }
        public RadialMenuButton CenterButton
        {
            get { return _CenterButton; }
            internal set
            {
                if (value == _CenterButton)
                    return;

                var oldButton = _CenterButton;
                // A null value falls back to the "CenterButton" template part, which may itself be
                // null.
                _CenterButton = value ?? GetTemplateChild("CenterButton") as RadialMenuButton;
                HandleCenterButtonChanged(oldButton, _CenterButton);
            }
        }
        public IEnumerable<RadialMenuItem> MenuItems { get { return RadialMenuItem.GetMenuItems(this, false); } }
        /// <summary>
        /// Takes the larger of the item count and MinimumSegmentCount; for example, 4 items with
        /// the default minimum of 6 give 6 segments. The result is cached on first read.
        /// </summary>
        internal int SegmentCount { get { if (_SegmentCount == 0) { _SegmentCount = Math.Max(EnumerableExtensions.Count(RadialMenuItem.GetMenuItems(this, true)), MinimumSegmentCount); } return _SegmentCount; } }

        internal RadialMenuMode Mode
        {
            get
            {
                // A menu with no center button, or one whose button is part of its own visual
                // tree, counts as a context menu; only an external button gives Button mode.
                if (CenterButton == null || CenterButton.IsVisualDescendentOf(this))
                    return RadialMenuMode.ContextMenu;

                return RadialMenuMode.Button;
            }
        }

        /// <summary>
        /// SetCurrentValue changes the value without replacing a binding or style set on the
        /// property.
        /// </summary>
        public object CenterIcon { get { return GetValue(CenterIconProperty); } set { this.SetCurrentValue(CenterIconProperty, value); } }
        public RadialMenuColorTheme ColorTheme { get { return (RadialMenuColorTheme)GetValue(ColorThemeProperty); } set { SetValue(ColorThemeProperty, value); } }
        public DataTemplate IconTemplate { get { return (DataTemplate)GetValue(IconTemplateProperty); } set { this.SetCurrentValue(IconTemplateProperty, value); } }
        public double InnerRadius { get { return (double)GetValue(InnerRadiusProperty); } set { SetValue(InnerRadiusProperty, value); } }
        public double Radius { get { return (double)GetValue(RadiusProperty); } set { SetValue(RadiusProperty, value); } }

        /// <summary>Gets or sets a value indicating whether the RadialMenu should use a custom <see cref="ToolTip"/>.</summary>
        /// <returns>True if the RadialMenu should use a custom <see cref="ToolTip"/>; otherwise false.  The default is true.</returns>
        /// <remarks>
        /// Setting this property to true -- its default value -- will cause the RadialMenu to open up a single
        /// ToolTip that will transition from one item's ToolTip content to another.  You may also customize
        /// this behavior by overwriting the Style that is keyed to the RadialMenu.ToolTipStyleKey resource.
        /// </remarks>
        public bool UseCustomToolTipHandling { get { return (bool)GetValue(UseCustomToolTipHandlingProperty); } set { this.SetCurrentValue(UseCustomToolTipHandlingProperty, value); } }
        /// <summary>
        /// Read-only here, because a change goes through the OpenStateProperty callback to
        /// HandleOpenStateChanged.
        /// </summary>
        internal AnimatableIsOpenState OpenState { get { return (AnimatableIsOpenState)GetValue(OpenStateProperty); } }

        /// <summary>
        /// Gets called after the ControlTemplate is applied. Use this method to ensure the Control has all the required 
        /// dependencies set.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The size is read before the bindings below take over Width and Height, so an
            // explicit size can still set the radius.
            var width = Width;
            var height = Height;

            if (!double.IsNaN(width) && !double.IsNaN(height))
            {
                // For example, a 300 by 200 menu gets a Radius of 100 and then becomes 200 by 200
                // through the bindings.
                Radius = Math.Min(width, height) / 2;
            }

            // Bind the Width and Height properties of the whole RadialMenu to Radius property.
            this.Bind(WidthProperty, this, RadiusProperty, mode: BindingMode.TwoWay, converter: ValueConverterBase<MultiplicationConverter>.Default, converterParameter: 2);
            // MultiplicationConverter with parameter 2 makes each side twice the Radius, and the
            // two-way binding feeds a later change to Width or Height back into Radius.
            this.Bind(HeightProperty, this, RadiusProperty, mode: BindingMode.TwoWay, converter: ValueConverterBase<MultiplicationConverter>.Default, converterParameter: 2);

            if (CenterButton == null)
            {
                CenterButton = GetTemplateChild("CenterButton") as RadialMenuButton;
            }

            // The center button is known by now, so the ring hole can be sized to match it.
            EnsureCenterButtonCutout();

            // Only Button mode borrows the DataContext, because an external button usually sits in
            // the data scope the menu items expect.
            if (DataContextProperty.IsUnsetValue(this, true) && Mode == RadialMenuMode.Button)
            {
                // If we don't have a DataContext set we'll inherit it from the CenterButton.
                this.Bind(DataContextProperty, CenterButton, DataContextProperty, BindingMode.OneWay);
            }
        }

        protected override void OnOpened(RoutedEventArgs e)
        {
            // Keeps the button's IsMenuOpen flag in step with the popup so it can show the open
            // state.
            if (CenterButton != null)
            {
                CenterButton.IsMenuOpen = true;
            }

            base.OnOpened(e);
        }

        protected override void OnClosed(RoutedEventArgs e)
        {
            if (CenterButton != null)
            {
                CenterButton.IsMenuOpen = false;
            }

            base.OnClosed(e);
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            // The hole depends on the button's size and the menu's render size, so it is checked
            // again after a resize.
            EnsureCenterButtonCutout();

            base.OnRenderSizeChanged(sizeInfo);
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // A RadialMenuItem is used directly; any other item is wrapped in a new RadialMenuItem
            // by GetContainerForItemOverride.
            return item is RadialMenuItem;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new RadialMenuItem();
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            // ParentMenu is what HandleMenuItemClick later uses to close the whole menu from a
            // clicked item.
            base.PrepareContainerForItemOverride(element, item);
            ((RadialMenuItem)element).ParentMenu = this;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (CenterButton == null)
            {
                return;
            }

            var position = e.GetPosition(this);
            // Hover uses InnerRadius minus 1 for a slightly tighter circle, while press and
            // release use the full InnerRadius.
            var isInsideInnerRadius = IsInsideCircle(position, InnerRadius - 1, this.RenderSize);
            // Inside the circle with the left button up gives "MouseOver", inside with it down
            // gives "Pressed", and outside gives "Normal".
            var state = isInsideInnerRadius ? e.LeftButton == MouseButtonState.Released ? "MouseOver" : "Pressed" : "Normal";

            CenterButton.GoToCommonState(state);

            if (!UseCustomToolTipHandling)
                return;

            object toolTipContent = null;

            // We need to find potential ToolTips that should be visible.
            var element = new HitTestHelper<RadialMenuItem>().FindOne(this, e.GetPosition(this));

            if (element != null)
                toolTipContent = element.ToolTip;

            ShowCustomToolTip(toolTipContent);
        }

        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDown(e);

            if (CenterButton == null)
            {
                return;
            }

            // Only presses inside the inner circle are taken over; presses elsewhere reach the
            // items as usual.
            if (!IsInsideCircle(e.GetPosition(this), InnerRadius, this.RenderSize))
                return;

            CenterButton.GoToCommonState("Pressed");
            // Marking the tunneling preview event handled keeps the press from reaching elements
            // under the center area.
            e.Handled = true;
        }

        protected override void OnPreviewMouseUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseUp(e);

            if (CenterButton == null)
            {
                return;
            }

            var position = e.GetPosition(this);
            if (!IsInsideCircle(position, InnerRadius, this.RenderSize))
                return;

            // A release inside the inner circle counts as a click of the center button, whichever
            // mode the menu is in.
            CenterButton.FireClick();
            e.Handled = true;
        }

        /// <summary>
        /// Called from CoerceIsOpen when a close begins while the menu is Open or Opening, before
        /// IsOpen actually becomes false.
        /// </summary>
        protected virtual void OnClosing()
        {
            ShowCustomToolTip(null);
            RaiseEvent(new RoutedEventArgs(RadialMenu.ClosingEvent, this));
            // Submenu context resets, so the next opening starts at the top level with the back
            // button hidden.
            this.CurrentSubmenuParent = null;

            if (CenterButton != null)
            {
                CenterButton.BackButtonVisibility = Visibility.Collapsed;
            }
        }

        private static void HandleMenuItemClick(object sender, RoutedEventArgs e)
        {
            var menuItem = (RadialMenuItem)e.OriginalSource;

            // Nothing leaves the menu as it is. CloseSubmenu closes only the parent item's
            // submenu, and does nothing for a top-level item. Every other action closes the whole
            // menu.
            switch (menuItem.ClickAction)
            {
                case MenuItemClickAction.Nothing:
                    return;
                case MenuItemClickAction.CloseSubmenu:
                    if (menuItem.IsSubmenuItem)
                    {
                        menuItem.ParentMenuItem.IsSubmenuOpen = false;
                    }
                    break;
                default:
                    menuItem.ParentMenu.IsOpen = false;
                    break;
            }
        }

        /// <summary>
        /// Opening and closing both go to ChangeSubmenuContext, which reads the item's
        /// IsSubmenuOpen to tell them apart.
        /// </summary>
        private static void HandleSubmenuClosed(object sender, RoutedEventArgs e)
        {
            ((RadialMenu)sender).ChangeSubmenuContext((RadialMenuItem)e.OriginalSource);
        }

        private static void HandleSubmenuOpened(object sender, RoutedEventArgs e)
        {
            ((RadialMenu)sender).ChangeSubmenuContext((RadialMenuItem)e.OriginalSource);
        }

        private static bool BackButtonCommandCanExecute(object obj)
        {
            return true;
        }

        private void BackButtonCommandExecuted(object obj)
        {
            // Closing the current submenu steps the menu back one level.
            if (this.CurrentSubmenuParent != null)
            {
                this.CurrentSubmenuParent.IsSubmenuOpen = false;
            }
        }

        internal void ShowCustomToolTip(object toolTipContent)
        {
            // With custom handling off, any cached ToolTip is closed and dropped, so it is fetched
            // again if the feature is turned back on.
            if (!UseCustomToolTipHandling)
            {
                if (_CustomToolTip != null)
                {
                    _CustomToolTip.IsOpen = false;
                    _CustomToolTip = null;
                }

                return;
            }

            if (toolTipContent != null)
            {
                if (_CustomToolTip == null)
                {
                    // Fetched lazily because the template may not have been applied at
                    // construction; if the template has no such part, nothing is shown.
                    _CustomToolTip = GetTemplateChild("CustomToolTip") as ToolTip;

                    if (_CustomToolTip == null)
                        return;
                }

                _CustomToolTip.Content = toolTipContent;
                _CustomToolTip.IsOpen = true;
            }
            else if (_CustomToolTip != null)
            {
                // On null content the ToolTip is closed but kept, so the same instance is reused
                // for the next item.
                _CustomToolTip.IsOpen = false;
            }
        }

        private void HandleCenterButtonChanged(RadialMenuButton oldButton, RadialMenuButton newButton)
        {
            if (oldButton == newButton)
                return;

            if (oldButton != null)
            {
                // Clears the DataContext, placement target and placement that were set for the old
                // button, so none of them stay tied to it.
                ClearValue(DataContextProperty);
                ClearValue(PlacementTargetProperty);
                ClearValue(PlacementProperty);
                oldButton.SizeChanged -= CenterButton_SizeChanged;

                if (oldButton.IsVisualDescendentOf(this))
                {
                    // Only a button that belongs to the menu's own tree is hidden; an external
                    // button stays under its owner's control.
                    oldButton.Visibility = Visibility.Collapsed;
                }
            }

            if (newButton == null)
                return;

            if (newButton.IsVisualDescendentOf(this))
            {
                // The button is part of your visual tree and you own it! 
                // We'll have to handle a few things for you.
                newButton.RadialMenu = this;
                newButton.Visibility = Visibility.Visible;
                // An internal button means ContextMenu mode, where the popup is placed at the
                // mouse through the custom callback.
                Placement = PlacementMode.Custom;
                CustomPopupPlacementCallback = new CustomPopupPlacementCallback(ContextMenuModePopupPlacementCallback);
                // IsMenuOpen is synced immediately because the new button may be attached while
                // the menu is already open.
                newButton.IsMenuOpen = IsOpen;
            }
            else
            {
                // In Button mode the popup is centered over the external button.
                Placement = PlacementMode.Center;
                PlacementTarget = newButton;
            }

            // The menu's CenterIcon only fills the button's Content when the button has no content
            // of its own.
            if (ContentControl.ContentProperty.IsUnsetValue(newButton, true))
            {
                // Inherit the Content of the RadialMenu to the button if the current content isn't set.
                newButton.Bind(ContentControl.ContentProperty, this, CenterIconProperty, BindingMode.OneWay);
            }

            newButton.BackButtonCommand = new RelayCommand(BackButtonCommandExecuted, BackButtonCommandCanExecute);
            // Follows the button's size so the hole and InnerRadius track it.
            newButton.SizeChanged += CenterButton_SizeChanged;
            EnsureCenterButtonCutout();
        }

        private void CenterButton_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            EnsureCenterButtonCutout();
        }

        private void EnsureCenterButtonCutout()
        {
            // Only ContextMenu mode cuts a hole, because only there does the button sit inside the
            // ring.
            if (this.Mode != RadialMenuMode.ContextMenu || CenterButton == null)
                return;

            // Check if the RadialMenu has a custom InnerRadius set.
            var centerRadius = Math.Min(CenterButton.RenderSize.Width, CenterButton.RenderSize.Height) / 2;

            // InnerRadius is only ever raised here, never lowered; for example, an 80 by 70 button
            // gives 35, so an InnerRadius of 30 becomes 35.
            if (InnerRadius < centerRadius)
            {
                InnerRadius = centerRadius;
            }

            var ellipseGrid = GetTemplateChild("EllipseGrid") as FrameworkElement;

            if (ellipseGrid != null)
            {
                // The clip uses the button's diameter, 70 in that example, and not InnerRadius; a
                // template without "EllipseGrid" gets no clip.
                CircularClipBehavior.SetInnerClipDiameter(ellipseGrid, 2 * centerRadius);
            }
        }

        private bool CoerceIsOpen(bool proposedIsOpen)
        {
            // Opening is never blocked.
            if (proposedIsOpen)
                return true;

            // A close that arrives while the left button is held over the center button is
            // refused, so pressing the button does not dismiss the menu.
            if (Mouse.LeftButton == MouseButtonState.Pressed && CenterButton != null)
            {
                var hitTestResult = VisualTreeHelper.HitTest(CenterButton, Mouse.GetPosition(CenterButton));

                if (hitTestResult != null)
                    return true;
            }

            var openState = this.OpenState;

            // Only once the closing animation has reached Closed is a close allowed to go through.
            if (openState == AnimatableIsOpenState.Closed)
                return false;

            // The first close request during Open or Opening runs OnClosing; during Closing it
            // just keeps the menu open without repeating OnClosing.
            if (openState == AnimatableIsOpenState.Open || openState == AnimatableIsOpenState.Opening)
            {
                OnClosing();
            }

            return true;
        }

        private void HandleColorThemeChanged(RadialMenuColorTheme oldColorTheme, RadialMenuColorTheme newColorTheme)
        {
            // The old theme's dictionary is removed before the new one is added, so the two never
            // stay merged together.
            ApplyColorTheme(this, oldColorTheme, true);
            ApplyColorTheme(this, newColorTheme, false);

            // An internal center button follows the menu's theme; an external one keeps its own.
            if (this.Mode == RadialMenuMode.ContextMenu && CenterButton != null)
            {
                CenterButton.ColorTheme = newColorTheme;
            }
        }

        internal static void ApplyColorTheme(FrameworkElement element, RadialMenuColorTheme theme, bool remove)
        {
            // Default has no dictionary, so there is nothing to add or remove.
            if (theme == RadialMenuColorTheme.Default)
                return;

            // TryFindResource searches the element and its ancestors and the application
            // resources, and returns null when the key is not found.
            var dictionary = element.TryFindResource(GetKeyForTheme(theme)) as ResourceDictionary;

            if (dictionary == null)
                return;

            if (remove)
            {
                element.Resources.MergedDictionaries.Remove(dictionary);
            }
            else
            {
                element.Resources.MergedDictionaries.Add(dictionary);
            }
        }

        /// <summary>
        /// Maps each named theme to its dictionary key; Default and any other value give null.
        /// </summary>
        private static ComponentResourceKey GetKeyForTheme(RadialMenuColorTheme theme)
        {
            switch (theme)
            {
                case RadialMenuColorTheme.Blue:
                    return BlueThemeDictionaryKey;
                case RadialMenuColorTheme.Green:
                    return GreenThemeDictionaryKey;
                case RadialMenuColorTheme.Red:
                    return RedThemeDictionaryKey;
                case RadialMenuColorTheme.Orange:
                    return OrangeThemeDictionaryKey;
                case RadialMenuColorTheme.Purple:
                    return PurpleThemeDictionaryKey;
                case RadialMenuColorTheme.Yellow:
                    return YellowThemeDictionaryKey;
                default:
                    return null;
            }
        }

        private void HandleOpenStateChanged(AnimatableIsOpenState openState)
        {
            // Reaching Closed is what finally lets IsOpen become false, because CoerceIsOpen now
            // accepts the close.
            if (openState == AnimatableIsOpenState.Closed)
            {
                IsOpen = false;
            }

            GoToOpenState(openState);
        }

        private void GoToOpenState(AnimatableIsOpenState openState)
        {
            // The enum name is used as the visual state name, for example "Opening", so the
            // template must define states with those names.
            VisualStateManager.GoToState(this, openState.ToString(), true);
        }

        private void ChangeSubmenuContext(RadialMenuItem changingMenuItem)
        {
            // Submenu changes while the menu is closed are ignored, so they do not affect the next
            // opening.
            if (!IsOpen)
                return;

            ShowCustomToolTip(null);

            // An item whose submenu opened becomes the current one. When a nested submenu closes,
            // its parent item becomes current; when a top-level one closes, the context returns to
            // null, hiding the back button.
            if (changingMenuItem.IsSubmenuOpen)
                CurrentSubmenuParent = changingMenuItem;
            else
                CurrentSubmenuParent = changingMenuItem.IsSubmenuItem ? changingMenuItem.ParentMenuItem : null;

            if (CenterButton != null && IsOpen)
                CenterButton.BackButtonVisibility = CurrentSubmenuParent == null ? Visibility.Collapsed : Visibility.Visible;

            // Notify that the context has changed
            RaiseEvent(new RoutedEventArgs(RadialMenu.SubmenuContextChangedEvent, this));
        }

        /// <summary>
        /// Measures from the center of the render size, and the edge counts as inside.
        /// </summary>
        private static bool IsInsideCircle(Point point, double radius, Size renderSize)
        {
            var x = point.X - renderSize.Width / 2;
            var y = point.Y - renderSize.Height / 2;

            // For example, with a 268 by 268 size and radius 35, the point (134, 169) lies at
            // distance 35, so it is inside.
            var distance = Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2));

            return distance <= radius;
        }

        /// <summary>
        /// Custom popup placement callback that places the popup where the mouse is at.
        /// Used when a RadialMenu is in ContextMenu mode.
        /// </summary>
        private CustomPopupPlacement[] ContextMenuModePopupPlacementCallback(Size popupSize, Size targetSize, Point offset)
        {
            // Subtracting half the popup size centers the popup on the pointer; for example, a 268
            // by 268 popup with the mouse at (300, 200) is placed at (166, 66).
            var point = Mouse.GetPosition(this.PlacementTarget);
            point.X -= popupSize.Width / 2;
            point.Y -= popupSize.Height / 2;

            return new[]
            {
                new CustomPopupPlacement(point, PopupPrimaryAxis.None)
            };
        }
    }
}

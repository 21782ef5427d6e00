using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;

namespace DevComponents.WPF.Controls
{
  /// <summary>
  /// Provides a number of useful attached properties for Popup
  /// </summary>
  public static class PopupBehavior
  {
    #region Public Fields and Events (Attached Properties)
    /// <summary>
    /// Enter key can close the popup
    /// </summary>
    public static readonly DependencyProperty CloseOnEnterKeyProperty = DependencyProperty.RegisterAttached("CloseOnEnterKey", typeof(bool), typeof(PopupBehavior), new UIPropertyMetadata(false, (s, e) =>
    {
      // Setting the property on anything other than a Popup has no effect.
      var popup = s as Popup;
      if (popup == null)
        return;

      var value = (bool)e.NewValue;
      PopupToggleButtonHelper helper = GetHelperFor(popup, value);
      if (helper != null)
        helper.CloseOnEnterKey = value;
    }));

    /// <summary>
    /// Escape key can close the popup
    /// </summary>
    public static readonly DependencyProperty CloseOnEscapeKeyProperty = DependencyProperty.RegisterAttached("CloseOnEscapeKey", typeof(bool), typeof(PopupBehavior), new UIPropertyMetadata(false, (s, e) =>
    {
      var popup = s as Popup;
      if (popup == null)
        return;

      var value = (bool)e.NewValue;
      PopupToggleButtonHelper helper = GetHelperFor(popup, value);
      if (helper != null)
        helper.CloseOnEscapeKey = value;
    }));

    /// <summary>
    /// Prevent popup to be closed when descendant element is clicked (useful for elements that take longer time to update/load data)
    /// </summary>
    public static readonly DependencyProperty SuppressCloseOnClickForProperty = DependencyProperty.RegisterAttached("SuppressCloseOnClickFor", typeof(bool), typeof(PopupBehavior), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

    /// <summary>
    /// Close the popup on click of child element
    /// </summary>
    public static readonly DependencyProperty CloseOnInternalClickProperty = DependencyProperty.RegisterAttached("CloseOnInternalClick", typeof(bool), typeof(PopupBehavior), new UIPropertyMetadata(false, (s, e) =>
    {
      var popup = s as Popup;
      if (popup == null)
        return;

      var value = (bool)e.NewValue;
      PopupToggleButtonHelper helper = GetHelperFor(popup, value);
      if (helper != null)
        helper.CloseOnClick = value;
    }));
    /// <summary>
    /// Popup toggle button
    /// </summary>
    public static readonly DependencyProperty ToggleButtonProperty = DependencyProperty.RegisterAttached("ToggleButton", typeof(UIElement), typeof(PopupBehavior),
        new UIPropertyMetadata(null, (s, e) =>
        {
          var popup = s as Popup;
          if (popup == null)
            return;

          var toggleButton = e.NewValue as UIElement;
          // A helper is created only when a non-null toggle button is set. Clearing the button on
          // a popup without a helper does nothing.
          PopupToggleButtonHelper helper = GetHelperFor(popup, toggleButton != null);
          if (helper != null)
            helper.ToggleButton = toggleButton;
        }));

    /// <summary>
    /// Mouse up is needed to close the popup (on mouse down away from popup, it stays opened and visible until mouse up).
    /// The value set using this property takes precedence to the StaysOpen property value.
    /// </summary>
    public static readonly DependencyProperty WaitForMouseUpToCloseProperty = DependencyProperty.RegisterAttached("WaitForMouseUpToClose", typeof(bool), typeof(PopupBehavior),
        new PropertyMetadata(false, (s, e) =>
        {
          var popup = s as Popup;
          if (popup == null)
            return;

          var value = (bool)e.NewValue;
          PopupToggleButtonHelper helper = GetHelperFor(popup, value);
          if (helper != null)
            helper.WaitForMouseUpToClose = value;
        }));

    /// <summary>
    /// By default focus is moved to Popup.Child when popup is opened by code-behind.
    /// If you do not wish this to happen set the property to true.
    /// </summary>
    public static readonly DependencyProperty DontSetFocusOnOpenedProperty = DependencyProperty.RegisterAttached("DontSetFocusOnOpened", typeof(bool), typeof(PopupBehavior), new PropertyMetadata(false));
    #endregion

    #region DependencyProperty Get/Set Implementations

    /// <summary>
    /// Enter key can close the popup
    /// </summary>
    public static bool GetCloseOnEnterKey(Popup obj)
    {
      return (bool)obj.GetValue(CloseOnEnterKeyProperty);
    }
    /// <summary>
    /// Enter key can close the popup
    /// </summary>
    public static void SetCloseOnEnterKey(Popup obj, bool value)
    {
      obj.SetValue(CloseOnEnterKeyProperty, value);
    }

    /// <summary>
    /// Escape key can close the popup
    /// </summary>
    public static bool GetCloseOnEscapeKey(Popup obj)
    {
      return (bool)obj.GetValue(CloseOnEscapeKeyProperty);
    }
    /// <summary>
    /// Escape key can close the popup
    /// </summary>
    public static void SetCloseOnEscapeKey(Popup obj, bool value)
    {
      obj.SetValue(CloseOnEscapeKeyProperty, value);
    }

    /// <summary>
    /// Prevent popup to be closed when descendant element is clicked (useful for elements that take longer time to update/load data)
    /// </summary>
    public static bool GetSuppressCloseOnClickFor(DependencyObject obj)
    {
      return (bool)obj.GetValue(SuppressCloseOnClickForProperty);
    }
    /// <summary>
    /// Prevent popup to be closed when descendant element is clicked (useful for elements that take longer time to update/load data)
    /// </summary>
    public static void SetSuppressCloseOnClickFor(DependencyObject obj, bool value)
    {
      obj.SetValue(SuppressCloseOnClickForProperty, value);
    }

    /// <summary>
    /// Close the popup on click of child element
    /// </summary>
    public static bool GetCloseOnInternalClick(Popup obj)
    {
      return (bool)obj.GetValue(CloseOnInternalClickProperty);
    }
    /// <summary>
    /// Close the popup on click of child element
    /// </summary>
    public static void SetCloseOnInternalClick(Popup obj, bool value)
    {
      obj.SetValue(CloseOnInternalClickProperty, value);
    }
    /// <summary>
    /// Popup toggle button
    /// </summary>
    public static UIElement GetToggleButton(Popup obj)
    {
      return (UIElement)obj.GetValue(ToggleButtonProperty);
    }
    /// <summary>
    /// Popup toggle button
    /// </summary>
    public static void SetToggleButton(Popup obj, UIElement value)
    {
      obj.SetValue(ToggleButtonProperty, value);
    }

    /// <summary>
    /// Mouse up is needed to close the popup (on mouse down away from popup, it stays opened and visible until mouse up).
    /// The value set using this property takes precedence to the StaysOpen property value.
    /// </summary>
    public static bool GetWaitForMouseUpToClose(Popup obj)
    {
      return (bool)obj.GetValue(WaitForMouseUpToCloseProperty);
    }
    /// <summary>
    /// Mouse up is needed to close the popup (on mouse down away from popup, it stays opened and visible until mouse up).
    /// The value set using this property takes precedence to the StaysOpen property value.
    /// </summary>
    public static void SetWaitForMouseUpToClose(Popup obj, bool value)
    {
      obj.SetValue(WaitForMouseUpToCloseProperty, value);
    }

    /// <summary>
    /// By default focus is moved to Popup.Child when popup is opened by code-behind. If you do not
    /// wish this to happen set the property to true.
    /// </summary>
    public static bool GetDontSetFocusOnOpened(DependencyObject obj)
    {
      return (bool)obj.GetValue(DontSetFocusOnOpenedProperty);
    }
    /// <summary>
    /// By default focus is moved to Popup.Child when popup is set open from code-behind. If you do not
    /// wish this to happen set the property to true.
    /// </summary>
    public static void SetDontSetFocusOnOpened(DependencyObject obj, bool value)
    {
      obj.SetValue(DontSetFocusOnOpenedProperty, value);
    }
    #endregion

    #region GetHelperFor
    /// <summary>
    /// Gets or creates and gets helper object for ToggleButton
    /// </summary>
    /// <param name="create">Create if missing</param>
    private static PopupToggleButtonHelper GetHelperFor(Popup popup, bool create)
    {
      // Scans from the end so that removing dead weak references during the loop does not skip
      // entries. A helper is only matched by reference equality with its Popup, and a freed helper
      // has a null Popup, so it is never matched again.
      PopupToggleButtonHelper helper = null;
      for (int index = _Helpers.Count - 1; index >= 0; index--)
      {
        var weakReference = _Helpers[index];
        if (weakReference.IsAlive)
        {
          var existingHelper = (PopupToggleButtonHelper)weakReference.Target;
          if (existingHelper.Popup == popup)
          {
            helper = existingHelper;
          }
        }
        else
        {
          _Helpers.Remove(weakReference);
        }
      }

      // Callers pass create=false when a property is switched off. Turning a behaviour off on a
      // popup that never had a helper therefore allocates nothing.
      if (helper == null && create)
      {
        helper = new PopupToggleButtonHelper(popup);
        _Helpers.Add(new WeakReference(helper));
      }
      return helper;
    }
    #endregion

    /// <summary>
    /// The list holds weak references, so it does not keep helpers alive on its own. Each helper
    /// stays reachable through its subscriptions to the popup's Opened and Closed events.
    /// </summary>
    private static readonly List<WeakReference> _Helpers = new List<WeakReference>();

    /// <summary>
    /// Provices support for basic Popup behaviors
    /// </summary>
    private class PopupToggleButtonHelper
    {
      #region Fields
      private UIElement _ToggleButton;
      private PopupToggleButtonHelper _ChildPopupHelper;
      private PopupToggleButtonHelper _ParentPopupHelper;
      private bool _CloseOnEscapeKey;
      private bool _CloseOnEnterKey;
      private bool _CloseOnClick;
      private bool _WaitForMouseUpToCloseInternal;
      private bool _ShouldFocusToggleButtonOnClose;
      private bool _IsPreparedForPopupOpened;
      private bool _LastMouseDownInsidePopupChild;
      #endregion

      #region Constructor
      public PopupToggleButtonHelper(Popup popup)
      {
        Popup = popup;
        Popup.Closed += Popup_Closed;
        Popup.Opened += Popup_Opened;
      }
      #endregion

      #region Public
      public Popup Popup { get; private set; }

      public UIElement ToggleButton
      {
        get { return _ToggleButton; }
        set
        {
          if (value == _ToggleButton)
            return;

          if (_ToggleButton != null)
          {
            // Handlers on the previous button are removed first, so a replaced button no longer
            // drives this popup.
            _ToggleButton.RemoveHandler(System.Windows.Controls.Primitives.ToggleButton.CheckedEvent, new RoutedEventHandler(ToggleButton_Checked));
            _ToggleButton.RemoveHandler(System.Windows.Controls.Primitives.ToggleButton.UncheckedEvent, new RoutedEventHandler(ToggleButton_Unchecked));
          }

          _ToggleButton = value;

          if (_ToggleButton == null)
            return;

          _ToggleButton.AddHandler(System.Windows.Controls.Primitives.ToggleButton.CheckedEvent, new RoutedEventHandler(ToggleButton_Checked));
          _ToggleButton.AddHandler(System.Windows.Controls.Primitives.ToggleButton.UncheckedEvent, new RoutedEventHandler(ToggleButton_Unchecked));

          // Attaching a toggle button that is already checked opens the popup right away.
          if (IsToggleButtonChecked == true)
            OpenPopup();
        }
      }

      private bool? IsToggleButtonChecked { get { return (bool?)_ToggleButton.GetValue(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty); } }

      private ClickMode ToggleButtonClickMode { get { return (ClickMode)_ToggleButton.GetValue(ButtonBase.ClickModeProperty); } }

      public bool CloseOnEnterKey
      {
        get { return _CloseOnEnterKey; }
        set
        {
          if (value == _CloseOnEnterKey)
            return;

          _CloseOnEnterKey = value;
          if (!_CloseOnEnterKey)
            FreeIfNotNeeded();
        }
      }
      public bool CloseOnEscapeKey
      {
        get { return _CloseOnEscapeKey; }
        set
        {
          if (value == _CloseOnEscapeKey)
            return;

          _CloseOnEscapeKey = value;
          if (!_CloseOnEscapeKey)
            FreeIfNotNeeded();
        }
      }
      public bool CloseOnClick
      {
        get { return _CloseOnClick; }
        set
        {
          if (value == _CloseOnClick)
            return;

          _CloseOnClick = value;
          if (!_CloseOnClick)
            FreeIfNotNeeded();
        }
      }
      public bool WaitForMouseUpToClose { get; set; }

      #endregion

      #region FreeIfNotNeeded
      private void FreeIfNotNeeded()
      {
        // The helper detaches only when every behaviour is off. Once Popup is null, GetHelperFor
        // can no longer match it, and setting a property again creates a fresh helper.
        if (ToggleButton == null && !CloseOnClick && !CloseOnEnterKey && !CloseOnEscapeKey && !WaitForMouseUpToClose)
        {
          CleanUpForPopupClosed();
          RemoveEventHandlers();
          Popup = null;
        }
      }

      private void RemoveEventHandlers()
      {
        if (Popup != null)
        {
          Popup.Closed -= Popup_Closed;
          Popup.Opened -= Popup_Opened;
        }
        if (_ToggleButton != null)
        {
          _ToggleButton.RemoveHandler(System.Windows.Controls.Primitives.ToggleButton.CheckedEvent, new RoutedEventHandler(ToggleButton_Checked));
          _ToggleButton.RemoveHandler(System.Windows.Controls.Primitives.ToggleButton.UncheckedEvent, new RoutedEventHandler(ToggleButton_Unchecked));
        }
      }
      #endregion

      #region ToggleButton_Checked, ToggleButton_Unchecked
      private void ToggleButton_Checked(object sender, RoutedEventArgs e)
      {
        if (!Popup.IsOpen)
        {
          OpenPopup();
        }
      }

      private void ToggleButton_Unchecked(object sender, RoutedEventArgs e)
      {
        if (Popup.IsOpen)
        {
          ClosePopup();
        }
      }
      #endregion

      #region OpenPopup, ClosePopup
      private void OpenPopup()
      {
        // A popup without a Child is never opened from here, and Popup_Opened ignores it. All the
        // later handling assumes Child is not null.
        if (Popup.Child == null)
          return;

        Popup.IsOpen = true;
      }

      private void ClosePopup()
      {
        // Setting IsOpen to false raises Closed, which runs the cleanup. If the popup is already
        // closed, Closed will not fire, so the cleanup is run directly.
        if (Popup.IsOpen)
        {
          Popup.IsOpen = false;
        }
        else
        {
          CleanUpForPopupClosed();
        }
      }
      #endregion

      #region Popup.Closed
      private void Popup_Closed(object sender, EventArgs e)
      {
        // Cleanup runs first, so the toggle button is unchecked before focus returns to it.
        CleanUpForPopupClosed();

        if (!_ShouldFocusToggleButtonOnClose)
          return;

        // Runs at ContextIdle so that the focus changes caused by closing have settled first.
        // Focus is moved only when it has fallen back to the Window itself, meaning no element
        // inside the window holds it.
        _ToggleButton.Dispatcher.BeginInvoke((Action)(() =>
        {
          // If about to lose keyboard focus
          if (!(Keyboard.FocusedElement is Window))
            return;

          // If the toggle button cannot take focus, focus goes to the element before it in tab
          // order.
          if (!_ToggleButton.Focus())
          {
            // ToggleButton did not gain focus, attempt to focus previous element (which should have focus)
            _ToggleButton.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
          }
        }), DispatcherPriority.ContextIdle);
      }
      #endregion
      #region Popup.Opened
      private void Popup_Opened(object sender, EventArgs e)
      {
        if (Popup.Child == null)
          return;

        // Handlers are prepared before focus moves, so keys pressed in the newly focused child are
        // already seen.
        PrepareForPopupOpened();

        // Try to move focus to some element within Popup, only if Child is not already focused
        if (PopupBehavior.GetDontSetFocusOnOpened(Popup) || Popup.Child.IsKeyboardFocusWithin)
          return;

        // Let PresentationSource layout elements and measure focus rect
        Popup.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Func<UIElement, UIElement>(UIElementExtensions.FocusOn), Popup.Child);
      }
      #endregion

      #region PrepareForPopupOpened
      private void PrepareForPopupOpened()
      {
        // Opened can fire again while the popup is already prepared. The flag stops handlers from
        // being attached twice, and CleanUpForPopupClosed resets it.
        if (_IsPreparedForPopupOpened)
          return;

        _IsPreparedForPopupOpened = true;

        Window window = Window.GetWindow(Popup);

        // Without a host window no key or mouse handlers are attached. The prepared flag is still
        // set, so cleanup runs once on close.
        if (window == null)
          return;

        Popup.Child.AddHandler(UIElement.KeyDownEvent, new KeyEventHandler(PopupChild_KeyDown), true);

        // WaitForMouseUpToClose only has an effect when the popup would otherwise close on an
        // outside click. StaysOpen is then forced to true with SetCurrentValue, which keeps any
        // local value or binding in place. Closing is left to the mouse-up handler instead.
        _WaitForMouseUpToCloseInternal = WaitForMouseUpToClose && !Popup.StaysOpen;
        if (_WaitForMouseUpToCloseInternal)
          Popup.SetCurrentValue(Popup.StaysOpenProperty, true);

        // This handles the case where _ToggleButton clickmode is On Press (On Release is handled in Window_MouseDown_Popup_Open)
        if (!Popup.StaysOpen && _ToggleButton != null && ToggleButtonClickMode == ClickMode.Press)
          window.AddHandler(UIElement.PreviewMouseLeftButtonUpEvent, new MouseButtonEventHandler(Window_ClickModePress_PreviewMouseUp), true);

        // Only the outermost popup listens to the window's mouse-down. A nested popup registers
        // itself with its parent and receives mouse events through ProcessMouseDownEvent and
        // ProcessMouseUpEvent down the chain.
        Popup parentPopup = Popup.GetVisualParent<Popup>(null, true, false);
        _ParentPopupHelper = parentPopup != null ? GetHelperFor(parentPopup, false) : null;
        if (_ParentPopupHelper == null)
        {
          window.AddHandler(UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(Window_MouseDown_PopupOpen), true);
          // Resize and deactivation only need handling when StaysOpen is true. A popup with
          // StaysOpen false already closes itself when focus or the mouse leaves it.
          if (Popup.StaysOpen)
          {
            window.SizeChanged += Window_SizeChanged;
            window.Deactivated += Window_Deactivated;
          }
        }
        else
        {
          _ParentPopupHelper._ChildPopupHelper = this;
        }

        // The location fix applies to every popup that stays open, nested ones included.
        if (Popup.StaysOpen)
          window.LocationChanged += Window_LocationChanged;

        if (_ToggleButton != null)
        {
          // Keeps the toggle button checked whenever the popup opens, even when it was opened from
          // code. SetCurrentValue leaves bindings on IsChecked intact.
          if (IsToggleButtonChecked != true)
            _ToggleButton.SetCurrentValue(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, true);

          // Focus is remembered here and given back to the toggle button in Popup_Closed only if
          // the button held it when the popup opened.
          _ShouldFocusToggleButtonOnClose = _ToggleButton.IsKeyboardFocusWithin;
        }
      }

      /// <summary>
      /// [OnButtonRelease => ClickMode="Press"] => KeepPopupOpenMomentarily
      /// </summary>
      private void Window_ClickModePress_PreviewMouseUp(object sender, MouseButtonEventArgs e)
      {
        ((Window)sender).RemoveHandler(UIElement.PreviewMouseLeftButtonUpEvent, new MouseButtonEventHandler(Window_ClickModePress_PreviewMouseUp));

        KeepPopupOpenMomentarily();
      }

      private void CleanUpForPopupClosed()
      {
        if (!_IsPreparedForPopupOpened)
          return;

        _IsPreparedForPopupOpened = false;

        // Closing a parent popup closes its open child first, so nested popups never outlive their
        // parent.
        if (_ChildPopupHelper != null)
          _ChildPopupHelper.ClosePopup();

        // The chained assignment clears both links: the parent's reference to this child and this
        // helper's reference to the parent.
        if (_ParentPopupHelper != null)
          _ParentPopupHelper = _ParentPopupHelper._ChildPopupHelper = null;

        // Popup.Child is assumed non-null here. The popup only becomes prepared after Opened
        // checks that Child exists.
        Popup.Child.RemoveHandler(UIElement.KeyDownEvent, new KeyEventHandler(PopupChild_KeyDown));

        if (_WaitForMouseUpToCloseInternal)
        {
          // The forced StaysOpen is restored only if it is still a current value. If something has
          // since set a local value, that value is left untouched.
          if (DependencyPropertyHelper.GetValueSource(Popup, Popup.StaysOpenProperty).IsCurrent)
            Popup.InvalidateProperty(Popup.StaysOpenProperty);
        }

        // Unchecks the toggle button so it stays in step with the closed popup. Its Unchecked
        // handler finds IsOpen false and does not close again.
        if (_ToggleButton != null)
        {
          if (IsToggleButtonChecked == true)
            _ToggleButton.SetCurrentValue(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, false);
        }

        Window window = Window.GetWindow(Popup);
        if (window == null)
          return;
        window.RemoveHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(Window_MouseUp_PopupOpen));
        window.RemoveHandler(UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(Window_MouseDown_PopupOpen));

        window.LocationChanged -= Window_LocationChanged;
        window.SizeChanged -= Window_SizeChanged;
        window.Deactivated -= Window_Deactivated;
      }

      private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
      {
        ClosePopup();
      }

      /// <summary>
      /// Position is not updated if place=bottom and window size changed then user moves it<para/>
      /// => force update of popup location
      /// </summary>
      private void Window_LocationChanged(object sender, EventArgs e)
      {
        // Nudging HorizontalOffset up and back makes WPF recompute the popup placement, so the
        // popup follows the moved window. The net offset is unchanged.
        Popup.HorizontalOffset += 0.1;
        Popup.HorizontalOffset -= 0.1;
      }

      private void Window_Deactivated(object sender, EventArgs e)
      {
        ClosePopup();
      }

      #endregion

      #region PopupChild_KeyDown
      private void PopupChild_KeyDown(object sender, KeyEventArgs e)
      {
        bool closePopup =
            CloseOnEnterKey && (e.Key == Key.Enter || e.Key == Key.Return) ||
            CloseOnEscapeKey && e.Key == Key.Escape;

        // A key that the child already handled does not close the popup. The exception is a
        // TextBox without AcceptsReturn, which handles Return without using it.
        if (closePopup && e.Handled)
        {
          // If TextBox has AcceptsReturn=False, it handles Return key event but doesn't call e.Handled = True
          var textBox = e.OriginalSource as TextBox;
          if (textBox != null)
            closePopup = !textBox.AcceptsReturn;
        }

        if (closePopup)
        {
          // The key is marked handled now, but closing is posted to the dispatcher so the child
          // finishes processing the key before the popup goes away.
          e.Handled = true;

          // Let the key event be processed by Popup child
          Popup.Dispatcher.BeginInvoke((Action)ClosePopup);
        }
        else if (e.Handled && !Popup.StaysOpen)
        {
          // A key handled inside a popup with StaysOpen false may move focus or the mouse capture
          // and cause an unwanted close. The popup is held open briefly to prevent that.
          KeepPopupOpenMomentarily();
        }
      }
      #endregion

      #region Window_MouseDown_Popup_Open
      /// <summary>
      /// Window MouseDown event handler (popup opened)<para />
      /// => prepare logic to close popup on mouse up event (WaitForMouseUpToClose, Window_MouseUp_Popup_Open($4))<para />
      /// => close popup (!StaysOpen,!IsMouseCaptureWithin)
      /// </summary>
      private void Window_MouseDown_PopupOpen(object sender, MouseButtonEventArgs e)
      {
        ProcessMouseDownEvent(e);

        // The mouse-up handler is added only when a mouse-up can decide the close. It is
        // registered with handledEventsToo and removes itself on the first release.
        if (_WaitForMouseUpToCloseInternal || _LastMouseDownInsidePopupChild)
        {
          ((Window)sender).AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(Window_MouseUp_PopupOpen), true);
        }
        else if (!Popup.StaysOpen && !Popup.IsMouseCaptureWithin)
        {
          // A press on the toggle button is left to the button, which unchecks and so closes the
          // popup. Closing here as well would make the button reopen it.
          if (_ToggleButton == null || !_ToggleButton.IsPointWithin(e.GetPosition(_ToggleButton)))
            ClosePopup();
        }
      }

      private void ProcessMouseDownEvent(MouseButtonEventArgs e)
      {
        if (_ChildPopupHelper != null)
        {
          _ChildPopupHelper.ProcessMouseDownEvent(e);
          // When the child popup reached the same inside/outside verdict as this one, the child's
          // result stands and this popup's flag is not recomputed.
          if (_LastMouseDownInsidePopupChild == _ChildPopupHelper._LastMouseDownInsidePopupChild)
            return;
        }

        // With a Release-mode toggle button under the cursor, the press is treated as outside the
        // child and the popup is kept open briefly. That way the button's own click can close it,
        // rather than it closing and reopening.
        if (_ToggleButton != null && ToggleButtonClickMode == ClickMode.Release && !Popup.StaysOpen && _ToggleButton.IsPointWithin(_ToggleButton.TrueCursorPosition()))
        {
          // Mouse up event will detect if mouse is within Popup child or not
          _LastMouseDownInsidePopupChild = false;

          // The logic below will keep popup open momentarily
          // so the Button.Click event will not be invoked (even with WPF 4 MouseConverter is used, it's still too late)
          KeepPopupOpenMomentarily();
        }
        else
        {
          // Opacity check excludes invisible popups (some ComboBoxes use fade animation for invisible popups)
          _LastMouseDownInsidePopupChild = Popup.Child.Opacity > 0.005 && Popup.Child.IsPointWithin(Popup.Child.TrueCursorPosition());
        }
      }
      #endregion
      #region Window_MouseUp_Popup_Open
      /// <summary>
      /// Window MouseUp event handler (popup opened)<para />
      /// => close popup (ShouldClosePopupOnChildMouseUp($4.1))
      /// </summary>
      private void Window_MouseUp_PopupOpen(object sender, MouseButtonEventArgs e)
      {
        ((Window)sender).RemoveHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(Window_MouseUp_PopupOpen));

        bool isMouseUpInChild = false;
        // The out value is only needed inside the nested-popup recursion.
        if (ProcessMouseUpEvent((DependencyObject)e.OriginalSource, e.Handled, out isMouseUpInChild))
          ClosePopup();
      }

      private bool ProcessMouseUpEvent(DependencyObject originalSource, bool handled, out bool isSourceInChild)
      {
        if (_ChildPopupHelper != null)
        {
          bool isMouseUpInChild = false;
          // If a nested child popup refuses to close, this popup stays open too. Otherwise the
          // child is closed first. A release inside the child closes the whole chain.
          if (!_ChildPopupHelper.ProcessMouseUpEvent(originalSource, handled, out isMouseUpInChild))
          {
            isSourceInChild = false;
            return false;
          }

          _ChildPopupHelper.ClosePopup();

          if (isMouseUpInChild)
          {
            isSourceInChild = true;
            return true;
          }
        }

        // Opacity check excludes invisible popups (ComboBoxes use fade animation for invisible popups)
        isSourceInChild = Popup.Child.Opacity > 0.005 && Popup.Child.IsPointWithin(Popup.Child.TrueCursorPosition());

        // A click closes the popup only when the press and the release land on the same side, both
        // inside the child or both outside it. A drag from inside to outside, or the reverse,
        // leaves it open.
        if (isSourceInChild != _LastMouseDownInsidePopupChild)
          return false;

        if (isSourceInChild)
        {
          // An element marked with SuppressCloseOnClickFor, or anything under it, keeps the popup
          // open when clicked inside.
          if (PopupBehavior.GetSuppressCloseOnClickFor(originalSource))
            return false;

          return CloseOnClick && ShouldClosePopupOnChildMouseUp(originalSource, handled, Popup);
        }

        // A release on the control whose template hosts the popup, such as the owning button, does
        // not close it, so that control can handle its own click.
        var popupParent = Popup.TemplatedParent as FrameworkElement;
        if (popupParent != null && popupParent.IsAncestorOf(originalSource))
          return false;

        // A release on CustomChrome window chrome, other than on one of its buttons, leaves the
        // popup open. That covers dragging or resizing the window.
        if (originalSource.GetVisualParent<CustomChrome>(null, true, false) != null && originalSource.GetVisualParent<ButtonBase>(true) == null)
          return false;

        return true;
      }

      private void KeepPopupOpenMomentarily()
      {
        // If StaysOpen is already true, nothing is done. StaysOpen is held true only until
        // ContextIdle, so the button's Click or the child's MouseUp still sees the popup open.
        if (Popup.StaysOpen)
          return;

        // Set Popup.StaysOpen=true momentarily
        // $Issue: on mouse up, Popup won't close if last mouse down was outside and mouse up is not captured
        Popup.SetCurrentValue(Popup.StaysOpenProperty, true);

        // Popup.Click or PopupChild.MouseUp event is raised first and it needs to know original StaysOpen value
        Popup.Dispatcher.BeginInvoke((Action)(() => Popup.InvalidateProperty(Popup.StaysOpenProperty)), DispatcherPriority.ContextIdle); // Low is too late, SizeChanged can occur
      }

      #region ShouldClosePopupOnChildMouseUp
      /// <returns>
      /// True if:<para />
      /// 1) Conditions are not met for excluded cases.
      /// </returns>
      private static bool ShouldClosePopupOnChildMouseUp(DependencyObject element, bool handled, Popup popup)
      {
        // A click closes the popup when the element handled the mouse-up, or when it is one of the
        // listed elements that act on a click without marking it handled.
        bool result = handled;

        if (!result)
        {
          // These familiar elements need to be checked, as they don't set e.Handled = True
          if (element.IsVisualDescendentOf(true, typeof(MenuItem), typeof(ListBoxItem))) result = true;
          else if (element.IsVisualDescendentOf(true, "DevComponents.WpfEditors.ColorItem")) result = true;
        }
        else
        {
          // ComboBoxItem reacts to MouseUp event as the popup is attached to the same visual tree (so popup MouseUp event is raised) and it doesn't change handled value (e.Handled)
          // ListBox in ComboBox/AutoCompleteBox reacts to MouseUp event as the popup is attached to the same visual tree (so popup MouseUp event is raised) and it doesn't change handled value(e.Handled)
          var comboBox = element.GetVisualParent<ComboBox>(null, true, false);
          // A ComboBox inside this popup marks the mouse-up handled when it opens its own list, so
          // that click must not close the outer popup.
          if (comboBox != null && element.GetVisualParent<Popup>(null, true, false) == popup) result = false;
          // ListBox, RichTextBox, TextBox has built-in scrolling functionality via mouse wheel/thumb jog dragging, so it doesn't change handled value (e.Handled)
          else if (element.GetVisualParent<ScrollBar>(null, true, false) != null) result = false;
          else if (element is TextBox) result = false;
          else if (element is Thumb) result = false;
          // Calendar needs to check for modes, as clicking header button/title switches from one mode to another
          else if (element.GetVisualParent<Calendar>(null, true, false) != null && element.GetVisualParent<CalendarDayButton>(null, true, false) == null)
            result = false;
        }

        return result;
      }
      #endregion
      #endregion
    }
  }
}

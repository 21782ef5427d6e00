/*
 * Draws a custom window title bar as an ItemsControl whose items sit in the chrome, and drives the
 * host Window from it. OnApplyTemplate caches the host Window and wires the template's icon and
 * drag thumb. The drag handlers move the window, restore a maximized window under the cursor, and
 * maximize it when a drag ends at the monitor's top edge. The mouse handlers toggle maximize on a
 * caption double-click, open the context menu from the icon, and close the window on an icon
 * double-click. ChromeStyle swaps in a merged resource dictionary for the chosen look.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Interop;

namespace DevComponents.WPF.Controls
{
  public class CustomChrome : ItemsControl
  {
    public static readonly ComponentResourceKey Windows10StyleResourcesKey = new ComponentResourceKey( typeof( CustomChrome ), "Windows10StyleResourcesKey" );
    public static readonly ComponentResourceKey Office2013StyleResourcesKey = new ComponentResourceKey( typeof( CustomChrome ), "Office2013StyleResourcesKey" );
    public static readonly ComponentResourceKey CustomButtonStyleKey = new ComponentResourceKey( typeof( CustomChrome ), "CustomButtonStyleKey" );
    public static readonly ComponentResourceKey SeparatorStyleKey = new ComponentResourceKey( typeof( CustomChrome ), "SeparatorStyleKey" );
    public static readonly ComponentResourceKey SystemButtonStyleKey = new ComponentResourceKey( typeof( CustomChrome ), "SystemButtonStyleKey" );
    public static readonly ComponentResourceKey SystemCloseButtonStyleKey = new ComponentResourceKey( typeof( CustomChrome ), "SystemCloseButtonStyleKey" );
    public static readonly ComponentResourceKey SystemCloseButtonGlyphTemplateKey = new ComponentResourceKey( typeof( CustomChrome ), "SystemCloseButtonGlyphTemplateKey" );
    public static readonly ComponentResourceKey SystemMinimizeButtonGlyphTemplateKey = new ComponentResourceKey( typeof( CustomChrome ), "SystemMinimizeButtonGlyphTemplateKey" );
    public static readonly ComponentResourceKey SystemMaximizeButtonGlyphTemplateKey = new ComponentResourceKey( typeof( CustomChrome ), "SystemMaximizeButtonGlyphTemplateKey" );
    public static readonly ComponentResourceKey SystemRestoreButtonGlyphTemplateKey = new ComponentResourceKey( typeof( CustomChrome ), "SystemRestoreButtonGlyphTemplateKey" );
    public static readonly ComponentResourceKey SystemFullScreenButtonGlyphTemplateKey = new ComponentResourceKey( typeof( CustomChrome ), "SystemFullScreenButtonGlyphTemplateKey" );
    public static readonly ComponentResourceKey SystemExitFullScreenButtonGlyphTemplateKey = new ComponentResourceKey( typeof( CustomChrome ), "SystemExitFullScreenButtonGlyphTemplateKey" );
    public static readonly ComponentResourceKey BackgroundBrushKey = new ComponentResourceKey( typeof( CustomChrome ), "BackgroundBrushKey" );
    public static readonly ComponentResourceKey ForegroundBrushKey = new ComponentResourceKey( typeof( CustomChrome ), "ForegroundBrushKey" );
    public static readonly ComponentResourceKey InactiveForegroundBrushKey = new ComponentResourceKey( typeof( CustomChrome ), "InactiveForegroundBrushKey" );
    public static readonly ComponentResourceKey InactiveBackgroundBrushKey = new ComponentResourceKey( typeof( CustomChrome ), "InactiveBackgroundBrushKey" );
    public static readonly ComponentResourceKey ContextMenuKey = new ComponentResourceKey( typeof( CustomChrome ), "ContextMenuKey" );
    /// <summary>
    /// DateTime ticks of the last single click on the window icon. It starts at 0, so the first
    /// click can never count as a double click.
    /// </summary>
    private long _IconMouseDownTicks;
    /// <summary>
    /// True while the menu opened from the icon is showing. It stops a second click from opening
    /// the menu again and attaching a second Closed handler.
    /// </summary>
    private bool _IsContextMenuOpen;
    /// <summary>
    /// Host window captured in OnApplyTemplate and used by the mouse and drag handlers. The drag
    /// handlers are attached only when a window was found.
    /// </summary>
    private Window _Window;

    /// <summary>
    /// Changing ChromeStyle swaps the old style's merged dictionary for the new one. The setter
    /// uses SetCurrentValue, so a binding or style value on the property is kept.
    /// </summary>
    public static readonly DependencyProperty ChromeStyleProperty = DependencyProperty.Register( "ChromeStyle", typeof( CustomChromeStyle ), typeof( CustomChrome ), new PropertyMetadata( CustomChromeStyle.Default, ( s, e ) => ( ( CustomChrome ) s ).EnsureCustomChromeStyle( ( CustomChromeStyle ) e.OldValue, ( CustomChromeStyle ) e.NewValue ) ) );
    /// <summary>
    /// Turning this on also forces HideMinimizeMaximizeButtons on. Turning it off leaves
    /// HideMinimizeMaximizeButtons as it is.
    /// </summary>
    public static readonly DependencyProperty HideSystemButtonsProperty = DependencyProperty.Register( "HideSystemButtons", typeof( bool ), typeof( CustomChrome ), new PropertyMetadata( false, ( s, e ) =>
    {
      if( ( bool ) e.NewValue ) // if HideSystemButtons is true...
        s.SetValue( HideMinimizeMaximizeButtonsProperty, true ); // ...also HideMinimizeMaximizeButtons must be true.
    } ) );
    public static readonly DependencyProperty HideMinimizeMaximizeButtonsProperty = DependencyProperty.Register( "HideMinimizeMaximizeButtons", typeof( bool ), typeof( CustomChrome ), new FrameworkPropertyMetadata( false ) );
    public static readonly DependencyProperty HideWindowIconProperty = DependencyProperty.Register( "HideWindowIcon", typeof( bool ), typeof( CustomChrome ), new PropertyMetadata( false ) );
    public static readonly DependencyProperty HideWindowTitleProperty = DependencyProperty.Register( "HideWindowTitle", typeof( bool ), typeof( CustomChrome ), new PropertyMetadata( false ) );
    public static readonly DependencyProperty InactiveBackgroundProperty = DependencyProperty.Register( "InactiveBackground", typeof( Brush ), typeof( CustomChrome ), new PropertyMetadata( null ) );
    public static readonly DependencyProperty InactiveForegroundProperty = DependencyProperty.Register( "InactiveForeground", typeof( Brush ), typeof( CustomChrome ), new PropertyMetadata( null ) );
    public static readonly DependencyProperty ShowFullScreenButtonProperty = DependencyProperty.Register( "ShowFullScreenButton", typeof( bool ), typeof( CustomChrome ), new PropertyMetadata( false ) );
    /// <summary>
    /// When false, both the icon-click menu and the caption context menu are suppressed.
    /// </summary>
    public static readonly DependencyProperty ShowSystemMenuProperty = DependencyProperty.Register( "ShowSystemMenu", typeof( bool ), typeof( CustomChrome ), new UIPropertyMetadata( true ) );
    public static readonly DependencyProperty TitleTemplateProperty = DependencyProperty.Register( "TitleTemplate", typeof( DataTemplate ), typeof( CustomChrome ), new PropertyMetadata( null ) );
    /// <summary>
    /// Extra horizontal shift computed when a drag restores a maximized window. It is added to each
    /// horizontal drag step and cleared when the drag completes.
    /// </summary>
    private double _TempLeft;

    static CustomChrome()
    {
      // Makes the theme style keyed by this type the default look for the control.
      DefaultStyleKeyProperty.OverrideMetadata( typeof( CustomChrome ), new FrameworkPropertyMetadata( typeof( CustomChrome ) ) );
    }

    public CustomChromeStyle ChromeStyle
    {
      get
      {
        return ( CustomChromeStyle ) GetValue( CustomChrome.ChromeStyleProperty );
      }
      set
      {
        SetCurrentValue( CustomChrome.ChromeStyleProperty, value );
      }
    }
    
    public bool HideSystemButtons
    {
      get
      {
        return ( bool ) GetValue( HideSystemButtonsProperty );
      }
      set
      {
        SetValue( HideSystemButtonsProperty, value );
      }
    }
    
    public bool HideMinimizeMaximizeButtons
    {
      get
      {
        return ( bool ) GetValue( HideMinimizeMaximizeButtonsProperty );
      }
      set
      {
        SetValue( HideMinimizeMaximizeButtonsProperty, value );
      }
    }

    public bool HideWindowIcon
    {
      get
      {
        return ( bool ) GetValue( HideWindowIconProperty );
      }
      set
      {
        SetValue( HideWindowIconProperty, value );
      }
    }

    public bool HideWindowTitle
    {
      get
      {
        return ( bool ) GetValue( HideWindowTitleProperty );
      }
      set
      {
        SetValue( HideWindowTitleProperty, value );
      }
    }

    public Brush InactiveBackground
    {
      get
      {
        return ( Brush ) GetValue( InactiveBackgroundProperty );
      }
      set
      {
        SetValue( InactiveBackgroundProperty, value );
      }
    }

    public Brush InactiveForeground
    {
      get
      {
        return ( Brush ) GetValue( InactiveForegroundProperty );
      }
      set
      {
        SetValue( InactiveForegroundProperty, value );
      }
    }

    public bool ShowFullScreenButton
    {
      get
      {
        return ( bool ) GetValue( CustomChrome.ShowFullScreenButtonProperty );
      }
      set
      {
        SetCurrentValue( CustomChrome.ShowFullScreenButtonProperty, value );
      }
    }

    [Category( "Metro" )]
    [Description( "Determies whether the System menu is shown." )]
    [Browsable( true )]
    public bool ShowSystemMenu
    {
      get
      {
        return ( bool ) GetValue( CustomChrome.ShowSystemMenuProperty );
      }
      set
      {
        SetCurrentValue( CustomChrome.ShowSystemMenuProperty, value );
      }
    }

    public DataTemplate TitleTemplate
    {
      get
      {
        return ( DataTemplate ) GetValue( TitleTemplateProperty );
      }
      set
      {
        SetValue( TitleTemplateProperty, value );
      }
    }

    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();
      // GetWindow returns null when the chrome is not inside a Window, and then the drag thumb is
      // left unwired.
      _Window = Window.GetWindow( this );
      var windowIcon = GetTemplateChild( "WindowIcon" ) as FrameworkElement;
      if( windowIcon != null )
        windowIcon.MouseLeftButtonDown += this.HandleIconMouseLeftButtonDown;
      var dragThumb = GetTemplateChild( "DragThumb" ) as Thumb;
      if( dragThumb != null && _Window != null )
      {
        dragThumb.DragDelta += Thumb_DragDelta;
        dragThumb.DragCompleted += Thumb_DragCompleted;
      }
      // Passing Default as the old style maps to no dictionary, so this call only adds the current
      // style's resources. Any style change made before initialization was skipped and is applied
      // here.
      EnsureCustomChromeStyle( CustomChromeStyle.Default, ChromeStyle );
    }

    protected override bool IsItemItsOwnContainerOverride(object item)
    {
      // UIElements act as their own containers. Any other item is stored in the shared helper, so
      // the GetContainerForItemOverride call that the generator makes next can choose a container
      // for it.
      if( item is UIElement )
        return true;
      ImpliedItemContainerHelper.Default.CurrentItem = item;
      return false;
    }

    protected override DependencyObject GetContainerForItemOverride()
    {
      // Falls back to a plain ContentPresenter when the helper supplies no implied container.
      return ImpliedItemContainerHelper.Default.GetImpliedContainerForCurrentItem( this, Type.EmptyTypes ) ?? new ContentPresenter();
    }

    protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
    {
      // Containers the helper recognizes are prepared by it; all others get the standard
      // ItemsControl preparation.
      if( !ImpliedItemContainerHelper.Default.PrepareContainerForItem( this, element, item ) )
        base.PrepareContainerForItemOverride( element, item );
      // Only containers whose Style is reported as unset get a default style, so a style set on
      // the item wins. Resource references let the style follow a change of the chrome's
      // resources, such as a ChromeStyle swap.
      if( !DependencyExtensions.IsUnsetValue( FrameworkElement.StyleProperty, element, false ) )
        return;
      var buttonBase = element as ButtonBase;
      if( buttonBase != null )
      {
        buttonBase.SetResourceReference( FrameworkElement.StyleProperty, CustomChrome.CustomButtonStyleKey );
        return;
      }
      var separator = element as Separator;
      if( separator != null )
        separator.SetResourceReference( FrameworkElement.StyleProperty, CustomChrome.SeparatorStyleKey );
    }

    protected override void OnMouseEnter( MouseEventArgs e )
    {
      base.OnMouseEnter( e );
      bool isFullScreen = ChromelessWindowBehavior.GetIsFullScreen( _Window );
      // In full screen, entering the chrome shows it and leaving hides it. Otherwise the state
      // stays NotFullScreen.
      VisualStateManager.GoToState( this, isFullScreen ? "FullScreenShowing" : "NotFullScreen", true );
    }

    protected override void OnMouseLeave( MouseEventArgs e )
    {
      base.OnMouseLeave( e );
      bool isFullScreen = ChromelessWindowBehavior.GetIsFullScreen( _Window );
      VisualStateManager.GoToState( this, isFullScreen ? "FullScreenHiding" : "NotFullScreen", true );
    }

    protected override void OnContextMenuOpening( ContextMenuEventArgs e )
    {
      // Walks up from the click source to the nearest element that has a context menu. The chrome
      // steps in only when that owner is the chrome itself, so child elements' own menus open
      // normally.
      var originalSource = e.OriginalSource as FrameworkElement;
      if( originalSource == null )
        return;
      var contextMenu = originalSource.ContextMenu;
      while( contextMenu == null && originalSource != this )
      {
        originalSource = VisualTreeHelper.GetParent( originalSource ) as FrameworkElement;
        if( originalSource == null )
          break;
        contextMenu = originalSource.ContextMenu;
      }
      if( contextMenu == null || originalSource != this )
        return;
      // Marking the event handled cancels the menu. It is cancelled when ShowSystemMenu is off, or
      // when the click lands over a focusable element rather than the caption.
      e.Handled = !ShowSystemMenu;
      if( e.Handled ) 
        return;
      var position = ( ( UIElement ) e.OriginalSource ).TranslatePoint( new Point( e.CursorLeft, e.CursorTop ), this );
      e.Handled = !this.IsCaption( position );
    }

    protected override void OnMouseDoubleClick( MouseButtonEventArgs e )
    {
      // Toggles between Maximized and Normal. A minimized window goes to Maximized, since any
      // state other than Maximized does.
      if( this.CanMaximize() && this.IsCaption( e.GetPosition( this ) ) )
        _Window.WindowState = _Window.WindowState != WindowState.Maximized ? WindowState.Maximized : WindowState.Normal;
    }

    /// <summary>
    /// A point counts as caption when the hit test, filtered to focusable FrameworkElements,
    /// returns nothing there. This keeps buttons and other focusable content from acting as title
    /// bar.
    /// </summary>
    protected bool IsCaption( Point position )
    {
      return VisualTreeExtensions.HitTestForOne<FrameworkElement>( this, position, ( p => p.Focusable ) ) == null;
    }

    private bool CanMaximize()
    {
      // Browser-hosted apps, and windows whose ResizeMode is NoResize or CanMinimize, are not
      // maximized by a double-click.
      return !BrowserInteropHelper.IsBrowserHosted && ( _Window.ResizeMode == ResizeMode.CanResize || _Window.ResizeMode == ResizeMode.CanResizeWithGrip );
    }

    private void EnsureCustomChromeStyle( CustomChromeStyle oldStyle, CustomChromeStyle newStyle )
    {
      // Resources are left alone before initialization; OnApplyTemplate applies the style later.
      if( !this.IsInitialized )
        return;
      // The old dictionary is removed first so both styles' resources do not stay merged. Default
      // has no dictionary, so switching to Default only removes and switching from Default only
      // adds.
      ResourceDictionary oldResources = GetResourceDictionaryForStyle( oldStyle );
      if( oldResources != null )
        Resources.MergedDictionaries.Remove( oldResources );
      ResourceDictionary newResources = GetResourceDictionaryForStyle( newStyle );
      if( newResources != null )
        Resources.MergedDictionaries.Add( newResources );
    }

    private ResourceDictionary GetResourceDictionaryForStyle( CustomChromeStyle style )
    {
      ComponentResourceKey key;
      switch( style )
      {
        case CustomChromeStyle.Windows10:
          key = CustomChrome.Windows10StyleResourcesKey;
          break;
        case CustomChromeStyle.Office2013:
          key = CustomChrome.Office2013StyleResourcesKey;
          break;
        default:
          return null;
      }
      // Returns null when the key is not found or does not hold a ResourceDictionary, and the
      // caller then skips that merge step.
      return TryFindResource( key ) as ResourceDictionary;
    }


    private void HandleIconMouseLeftButtonDown( object sender, MouseButtonEventArgs e )
    {
      // With the system menu off, the click passes on unhandled.
      if( !ShowSystemMenu )
        return;
      // A second click within the system double-click time closes the window, if the close command
      // can run. Otherwise the click counts as a new first click and opens the menu.
      if( IsDoubleClick( _IconMouseDownTicks ) && WindowCommands.CloseCommand.CanExecute( null, this ) )
      {
        CloseParentWindow();
        return;
      }
      // The time is recorded only for single clicks. Marking the click handled keeps it from
      // routing further.
      _IconMouseDownTicks = DateTime.Now.Ticks;
      OpenContextMenuFromIcon();
      e.Handled = true;
    }
    
    /// <summary>
    /// Closes the <see cref="Window"/> that hosts this chrome.
    /// </summary>
    private void CloseParentWindow()
    {
       var parent = Window.GetWindow( this );
       if( parent != null )
          parent.Close();
    }

    /// <summary>
    /// Win32 call that returns the user's double-click interval in milliseconds.
    /// </summary>
    [DllImport( "User32" )]
    private static extern int GetDoubleClickTime();

    /// <summary>
    /// Checks whether the most recent mouse click was quick enough to count as a double click.
    /// </summary>
    private static bool IsDoubleClick( long ticksStart )
    {
      // Ticks are 100 ns units, so a gap of 3,000,000 ticks is 300 ms, which is a double click
      // against a 500 ms setting. A start of 0 gives a huge gap and so returns false.
      TimeSpan elapsed = TimeSpan.FromTicks( DateTime.Now.Ticks - ticksStart );
      return elapsed.TotalMilliseconds < GetDoubleClickTime();
    }

    /// <summary>
    /// Opens the <see cref="ContextMenu"/> of this chrome below it.
    /// </summary>
    private void OpenContextMenuFromIcon()
    {
      // Returns without action while the menu is already open, so the menu is not reopened and
      // Closed is not subscribed twice.
      if( _IsContextMenuOpen )
        return;
      var contextMenu = ContextMenu;
      if( contextMenu == null )
        return;
      // Anchors the menu below the whole chrome rather than at the cursor.
      contextMenu.PlacementTarget = this;
      contextMenu.Placement = PlacementMode.Bottom;
      _IsContextMenuOpen = contextMenu.IsOpen = true;
      contextMenu.Closed += ContextMenu_Closed;
    }

    private void ContextMenu_Closed( object sender, RoutedEventArgs e )
    {
      var menu = ( ContextMenu ) sender;
      // Unsubscribes so the next opening attaches exactly one handler.
      menu.Closed -= ContextMenu_Closed;
      _IsContextMenuOpen = false;
    }

    private void Thumb_DragCompleted( object sender, DragCompletedEventArgs e )
    {
      // Clears the restore shift so it does not carry into the next drag.
      _TempLeft = 0;

      if( _Window.WindowState == WindowState.Maximized )
        return;

      // Releasing the drag with the cursor at or above the top of its monitor maximizes the
      // window. A window that is already maximized is left alone.
      var pt = MousePositionExtension.TrueCursorPositionRelativeToNearestMonitor( _Window );
      if( pt.Y <= 0 )
      {
        _Window.WindowState = WindowState.Maximized;
      }
    }

    private void Thumb_DragDelta( object sender, DragDeltaEventArgs e )
    {
      // In Normal state the window follows the drag. A ChromelessWindow host is told of the move
      // before it is applied.
      if( _Window.WindowState == WindowState.Normal )
      {
        var chromelessParent = _Window as ChromelessWindow;
        if( chromelessParent != null )
          chromelessParent.FireLocationChanging( e.HorizontalChange + _TempLeft, e.VerticalChange );

        _Window.Left += e.HorizontalChange + _TempLeft;
        _Window.Top += e.VerticalChange;
      }
      else if( _Window.WindowState == WindowState.Maximized && e.VerticalChange >= 1 )
      {
        // Dragging a maximized window down by at least one unit restores it under the cursor. The
        // restored window is placed so the cursor sits at the same fraction across it as across
        // the monitor. The cursor is also kept at least a margin from either window edge; the
        // margin is at most 200 and is capped by the cursor's distance to each monitor edge and by
        // half the window width.
        Rect monitor;
        var tp = MousePositionExtension.TrueCursorPositionRelativeToNearestMonitor( _Window, out monitor );

        _Window.Top = e.VerticalChange;//set top first

        var supposedwidth = _Window.RestoreBounds.Width;
        var leftrightmargin = Math.Min( 200, tp.X ); //currently the margin is 200px at most
        if( leftrightmargin > ( monitor.Width - tp.X ) )
          leftrightmargin = ( monitor.Width - tp.X );
        if( leftrightmargin > supposedwidth / 2 )
          leftrightmargin = supposedwidth / 2;

        // Example: monitor 1920 wide, restore width 960, cursor X 480. The shift is 480 × 0.5 =
        // 240 and the margin is 200; both edge checks pass, so the cursor sits 240 into the
        // window, a quarter of the way across, just as on the monitor.
        _TempLeft = tp.X * ( 1 - supposedwidth / monitor.Width );

        // Example with cursor X 50: the margin is 50 and the shift is 25, leaving only 25 to the
        // left edge. The shift therefore becomes 0 and the cursor sits 50 in.
        if( tp.X - _TempLeft < leftrightmargin )
        {
          _TempLeft = tp.X - leftrightmargin;
        }
        else if( _TempLeft + supposedwidth - tp.X < leftrightmargin )
        {
          _TempLeft = leftrightmargin + tp.X - supposedwidth;
        }
        // Adding monitor.Left turns the monitor-relative shift into a screen position. _TempLeft
        // stays set and is added to later horizontal steps until DragCompleted clears it.
        _Window.Left = _TempLeft + monitor.Left;

        // The state is changed only after Left and Top are set.
        _Window.WindowState = WindowState.Normal;
      }
    }
  }
}

/*
 * Makes a WPF Window chromeless while keeping its native window behaviour. Setting the
 * IsChromeless attached property creates one behavior per window and stores it in a private
 * attached property. Attach binds the window commands, sets WindowStyle to None and hooks the
 * window procedure once a handle exists. The hook handles non-client messages itself: the whole
 * window is treated as client area, resize hit-tests come from ResizeBorderThickness or a
 * ResizeGrip, and a maximized window is sized to the monitor work area, or to the whole monitor
 * for full screen or HidesTaskbarWhenMaximized. Commands and full-screen changes post
 * WM_SYSCOMMAND, so they pass through the same hook, and Detatch, run on Closed or when
 * IsChromeless turns false, removes the bindings and the hook.
 */
namespace DevComponents.WPF.Controls
{
	using System;
	using System.Runtime.InteropServices;
	using System.Windows;
	using System.Windows.Controls.Primitives;
	using System.Windows.Input;
	using System.Windows.Interop;
	using System.Linq;

	public class ChromelessWindowBehavior
	{
		#region Fields

		/// <summary>
		/// Frame-change flags only: size, position, z-order and activation are all kept, so
		/// SetWindowPos with these flags just makes Windows re-evaluate the frame against the
		/// changed style bits.
		/// </summary>
		private const SWP _SwpFlags = SWP.NOSIZE | SWP.NOMOVE | SWP.NOZORDER | SWP.NOOWNERZORDER |
		                              SWP.NOACTIVATE | SWP.DRAWFRAME;

		private readonly Window _Window;
		/// <summary>
		/// Window handle, set by SetupInterop and reset to zero by Detatch; every posted system
		/// command targets it.
		/// </summary>
		private IntPtr _Hwnd;

		/// <summary>
		/// Source the WinProc hook is added to; kept so Detatch can remove exactly that hook.
		/// </summary>
		private HwndSource _HwndSource;
		private CommandBinding[] _CommandBindings;
		/// <summary>
		/// First ResizeGrip returned by GetVisuals, either at Attach or, if none was found before
		/// load, at Loaded; null disables grip hit-testing.
		/// </summary>
		private FrameworkElement _ResizeGrip;

		/// <summary>
		/// Bubbling event raised on the window whenever a non-client left button press reaches the
		/// hook, with the behavior as source.
		/// </summary>
		public static readonly RoutedEvent ResizeBorderClickEvent =
			EventManager.RegisterRoutedEvent("ResizeBorderClick", RoutingStrategy.Bubble,
			                                 typeof (RoutedEventHandler), typeof (ChromelessWindowBehavior));

		/// <summary>
		/// Private attached slot that holds the single behavior instance per window, so later
		/// IsChromeless changes reuse it instead of creating another.
		/// </summary>
		private static readonly DependencyProperty _ChromelessBehaviorProperty =
			DependencyProperty.RegisterAttached("_ChromelessBehavior", typeof (ChromelessWindowBehavior),
			                                    typeof (ChromelessWindowBehavior),
			                                    new FrameworkPropertyMetadata(null));

		public static readonly DependencyProperty IsChromelessProperty =
			DependencyProperty.RegisterAttached("IsChromeless", typeof (bool), typeof (ChromelessWindowBehavior),
			                                    new FrameworkPropertyMetadata(false,
			                                                                  (s, e) =>
			                                                                	{
			                                                                		// The callback runs only when the value actually
			                                                                		// changes. The first true creates and attaches a
			                                                                		// behavior, a later true re-attaches the stored one,
			                                                                		// and false detaches it but keeps the instance for
			                                                                		// reuse; a non-Window target fails the cast.
			                                                                		var newValue = (bool) e.NewValue;
			                                                                		var behavior =
			                                                                			(ChromelessWindowBehavior)
			                                                                			s.GetValue(_ChromelessBehaviorProperty);

			                                                                		if (newValue)
			                                                                		{
			                                                                			if (behavior == null)
			                                                                			{
			                                                                				behavior = new ChromelessWindowBehavior((Window) s);
			                                                                				s.SetValue(_ChromelessBehaviorProperty, behavior);
			                                                                			}
			                                                                			else
			                                                                				behavior.Attach();
			                                                                		}
			                                                                		else if (behavior != null)
			                                                                		{
			                                                                			behavior.Detatch();
			                                                                		}
			                                                                	}));

		public static readonly DependencyProperty IsFullScreenProperty =
			DependencyProperty.RegisterAttached("IsFullScreen", typeof (bool), typeof (ChromelessWindowBehavior),
			                                    new PropertyMetadata(false,
			                                                         (s, e) =>
			                                                         	{
			                                                         		// Turning full screen on first forces IsChromeless
			                                                         		// on, so a behavior exists and has a hook before
			                                                         		// HandleIsFullScreenChanged posts its commands.
			                                                         		// Turning it off leaves the window chromeless.
			                                                         		var isFullScreen = (bool) e.NewValue;

			                                                         		if (isFullScreen)
			                                                         			SetIsChromeless((Window) s, true);

			                                                         		var behavior = (ChromelessWindowBehavior) s.GetValue(_ChromelessBehaviorProperty);
			                                                         		
                                                                            if (behavior != null)
			                                                         			behavior.HandleIsFullScreenChanged(isFullScreen);
			                                                         	}));

		/// <summary>
		/// Read by DwmExtendGlassFrame; false skips extending the DWM frame into the client area.
		/// </summary>
		public static readonly DependencyProperty HasDropShadowProperty =
			DependencyProperty.RegisterAttached("HasDropShadow", typeof (bool), typeof (ChromelessWindowBehavior),
			                                    new FrameworkPropertyMetadata(true));

		public static readonly DependencyProperty HidesTaskbarWhenMaximizedProperty =
			DependencyProperty.RegisterAttached("HidesTaskbarWhenMaximized", typeof (bool),
			                                    typeof (ChromelessWindowBehavior), new PropertyMetadata(false));

		/// <summary>
		/// Width of the invisible resize band inside each window edge, in the units of the window's
		/// own coordinates; default 5 on every side.
		/// </summary>
		public static readonly DependencyProperty ResizeBorderThicknessProperty =
			DependencyProperty.RegisterAttached("ResizeBorderThickness", typeof (Thickness), typeof (ChromelessWindowBehavior),
			                                    new FrameworkPropertyMetadata(new Thickness(5)));

		/// <summary>
		/// Whether the window was maximized when full screen began, so leaving full screen can
		/// maximize it again.
		/// </summary>
		private bool _ExitFullScreenToMaximized;

		#endregion

		#region Constructor

		static ChromelessWindowBehavior()
		{
			// Runs once, on first use of the type, so every window bound to CloseCommand also
			// closes on Alt+F4.
			WindowCommands.CloseCommand.InputGestures.Add(new KeyGesture(Key.F4, ModifierKeys.Alt));
		}

		public ChromelessWindowBehavior(Window window, bool attach = true)
		{
			_Window = window;

			// Passing false lets a caller build the behavior and call Attach later.
			if (attach)
				Attach();
		}

		#endregion

		#region Methods

		#region Public

		/// <summary>
		/// Attach must survive being called before the window has a handle or a visual tree:
		/// interop and grip lookup fall back to SourceInitialized and Loaded handlers that
		/// unsubscribe themselves after one run.
		/// </summary>
		public void Attach()
		{
			// map commands
			_CommandBindings = new[]
			{
				new CommandBinding(WindowCommands.MinimizeCommand, MinimizeCommandExecuted, MinimizeCommandCanExecute),
				new CommandBinding(WindowCommands.MaximizeCommand, MaximizeCommandExecuted, MaximizeCommandCanExecute),
				new CommandBinding(WindowCommands.RestoreCommand, RestoreCommandExecuted, RestoreCommandCanExecute),
				new CommandBinding(WindowCommands.MoveCommand, MoveCommandExecuted, MoveCommandCanExecute),
				new CommandBinding(WindowCommands.SizeCommand, SizeCommandExecuted, SizeCommandCanExecute),
				new CommandBinding(WindowCommands.CloseCommand, CloseCommandExecuted),
				new CommandBinding(WindowCommands.ToggleFullScreenCommand, ToggleFullScreenCommandExecuted, ToggleFullScreenCommandCanExecute),
				new CommandBinding(ApplicationCommands.Close, CloseCommandExecuted)
			};
			foreach (var binding in _CommandBindings)
				_Window.CommandBindings.Add(binding);

			// Removing WPF's own chrome is the first half; the hook in SetupInterop handles the
			// native frame.
			_Window.WindowStyle = WindowStyle.None;

			if (!SetupInterop())
				_Window.SourceInitialized += HandleWindowSourceInitialized;

			// If the window is already loaded and has no grip, no Loaded handler is added and grip
			// hit-testing stays off.
			_ResizeGrip = _Window.GetVisuals<ResizeGrip>().FirstOrDefault();

			if (_ResizeGrip == null && !_Window.IsLoaded)
				_Window.Loaded += HandleWindowLoaded;

			_Window.Closed += HandleWindowClosed;
			// CanExecute of most window commands depends on WindowState, so state changes must
			// trigger a requery.
			_Window.StateChanged += HandleWindowStateChanged;
		}

		public void Detatch()
		{
			// The null check lets Detatch run twice, once from Closed and once from
			// IsChromeless=false, without removing the hook twice.
			if (_HwndSource != null)
			{
				_HwndSource.RemoveHook(WinProc);
				_HwndSource = null;
			}

			// Clearing the handle after the hook is gone means later posted commands go to a null
			// window instead of the old one.
			_Hwnd = IntPtr.Zero;

			// Clearing the local value lets WindowStyle fall back to a style or its default rather
			// than forcing SingleBorderWindow.
			_Window.ClearValue(Window.WindowStyleProperty);

			// The bindings added by Attach are removed by reference; a fresh equal binding would not be found.
			if (_CommandBindings != null)
				foreach (var binding in _CommandBindings)
					_Window.CommandBindings.Remove(binding);

			_Window.Closed -= HandleWindowClosed;
			_Window.StateChanged -= HandleWindowStateChanged;
			// Removing a handler that was never added is harmless, so Loaded can be unsubscribed
			// unconditionally.
			_Window.Loaded -= HandleWindowLoaded;
		}

		#endregion

		#region Events

		/// <summary>
		/// Handlers are stored on the window itself, so they are found by routing from any element
		/// raising the event there.
		/// </summary>
		public event RoutedEventHandler ResizeBorderClick
		{
			add { _Window.AddHandler(ResizeBorderClickEvent, value); }
			remove { _Window.RemoveHandler(ResizeBorderClickEvent, value); }
		}

		#endregion

		#region Properties

		#region IsChromeless

		public static bool GetIsChromeless(Window obj)
		{
			return (bool) obj.GetValue(IsChromelessProperty);
		}

		public static void SetIsChromeless(Window obj, bool value)
		{
			obj.SetValue(IsChromelessProperty, value);
		}

		#endregion

		#region IsFullScreen

		public static bool GetIsFullScreen(DependencyObject obj)
		{
			return (bool) obj.GetValue(IsFullScreenProperty);
		}

		public static void SetIsFullScreen(DependencyObject obj, bool value)
		{
			obj.SetValue(IsFullScreenProperty, value);
		}

		#endregion

		#region HasDropShadow

		public static bool GetHasDropShadow(Window obj)
		{
			return (bool) obj.GetValue(HasDropShadowProperty);
		}

		public static void SetHasDropShadow(Window obj, bool value)
		{
			obj.SetValue(HasDropShadowProperty, value);
		}

		public bool HasDropShadow
		{
			get { return (bool) _Window.GetValue(HasDropShadowProperty); }
			// SetCurrentValue changes the value without replacing a binding or style setter on the
			// window.
			set { _Window.SetCurrentValue(HasDropShadowProperty, value); }
		}

		#endregion

		#region HidesTaskbarWhenMaximized

		public static bool GetHidesTaskbarWhenMaximized(DependencyObject obj)
		{
			return (bool) obj.GetValue(HidesTaskbarWhenMaximizedProperty);
		}

		public static void SetHidesTaskbarWhenMaximized(DependencyObject obj, bool value)
		{
			obj.SetValue(HidesTaskbarWhenMaximizedProperty, value);
		}

		#endregion

		#region ResizeBorderThickness

		public static Thickness GetResizeBorderThickness(Window obj)
		{
			return (Thickness) obj.GetValue(ResizeBorderThicknessProperty);
		}

		public static void SetResizeBorderThickness(Window obj, Thickness value)
		{
			obj.SetValue(ResizeBorderThicknessProperty, value);
		}

		public Thickness ResizeBorderThickness
		{
			get { return (Thickness) _Window.GetValue(ResizeBorderThicknessProperty); }
			set { _Window.SetCurrentValue(ResizeBorderThicknessProperty, value); }
		}

		#endregion

		#endregion
		
		#region Command Handlers

		private void SizeCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// Sizing is offered only for a normal (not minimized or maximized) window whose
			// ResizeMode allows resizing.
			e.CanExecute = _Window.WindowState == WindowState.Normal && (_Window.ResizeMode == ResizeMode.CanResize ||
			                                                             _Window.ResizeMode ==
			                                                             ResizeMode.CanResizeWithGrip);
		}

		private void SizeCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			// Posting SC_SIZE hands control to the system's own sizing mode, the same one reached
			// from the system menu.
			NativeMethods.PostMessage(_Hwnd, WM.SYSCOMMAND, SC.SIZE, 0);
		}

		private void MoveCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// Moving is offered only in the normal state, since a maximized or minimized window
			// has no free position.
			e.CanExecute = _Window.WindowState == WindowState.Normal;
		}

		private void MoveCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			NativeMethods.PostMessage(_Hwnd, WM.SYSCOMMAND, SC.MOVE, 0);
		}

		private void RestoreCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// Restore applies to both minimized and maximized windows.
			e.CanExecute = _Window.WindowState != WindowState.Normal;
		}

		private void RestoreCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			NativeMethods.PostMessage(_Hwnd, WM.SYSCOMMAND, SC.RESTORE, 0);
		}

		/// <summary>
		/// Close has no CanExecute handler, so it is always enabled; closing via the posted command
		/// lets the usual Closing and Closed events run.
		/// </summary>
		private void CloseCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			NativeMethods.PostMessage(_Hwnd, WM.SYSCOMMAND, SC.CLOSE, 0);
		}

		private void MinimizeCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			NativeMethods.PostMessage(_Hwnd, WM.SYSCOMMAND, SC.MINIMIZE, 0);
		}

		private void MinimizeCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// Minimize is refused for NoResize windows and for windows already minimized.
			e.CanExecute = _Window.ResizeMode != ResizeMode.NoResize && _Window.WindowState != WindowState.Minimized;
		}

		private void MaximizeCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			NativeMethods.PostMessage(_Hwnd, WM.SYSCOMMAND, SC.MAXIMIZE, 0);
		}

		private void MaximizeCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// Both NoResize and CanMinimize rule out maximizing.
			e.CanExecute = _Window.ResizeMode != ResizeMode.NoResize &&
			               _Window.ResizeMode != ResizeMode.CanMinimize &&
			               _Window.WindowState != WindowState.Maximized;
		}

		private void ToggleFullScreenCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			// Flipping the attached property runs its change callback, which does the actual
			// restore/maximize sequence.
			SetIsFullScreen(_Window, !GetIsFullScreen(_Window));
		}

		private void ToggleFullScreenCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// Full screen is built on maximizing, so it follows the same ResizeMode rule as
			// Maximize.
			e.CanExecute = _Window.ResizeMode != ResizeMode.NoResize && _Window.ResizeMode != ResizeMode.CanMinimize;
		}

		#endregion

		#region Event Handlers

		private void HandleWindowSourceInitialized(object sender, EventArgs e)
		{
			// Unsubscribing first keeps the handler to a single run; if SetupInterop still fails
			// here, interop is not retried.
			_Window.SourceInitialized -= HandleWindowSourceInitialized;
			SetupInterop();
		}

		private void HandleWindowClosed(object sender, EventArgs e)
		{
			// Detatch unsubscribes Closed too; doing it here first keeps the order safe if Detatch
			// changes.
			_Window.Closed -= HandleWindowClosed;
			Detatch();
		}

		private void HandleWindowLoaded(object sender, EventArgs e)
		{
			_Window.Loaded -= HandleWindowLoaded;
			// By Loaded the template has been applied, so a grip defined in it can now be found.
			_ResizeGrip = _Window.GetVisuals<ResizeGrip>().FirstOrDefault();
		}

		private void HandleWindowStateChanged(object sender, EventArgs e)
		{
			CommandManager.InvalidateRequerySuggested();
		}

		private void HandleIsFullScreenChanged(bool isFullScreen)
		{
			if (isFullScreen)
			{
				// Example: a maximized window going full screen posts RESTORE then MAXIMIZE; the
				// second maximize asks GETMINMAXINFO again, and since IsFullScreen is now true it
				// gets the whole monitor. A normal window only gets MAXIMIZE.
				_ExitFullScreenToMaximized = _Window.WindowState == WindowState.Maximized;

				if (_ExitFullScreenToMaximized)
					NativeMethods.PostMessage(_Hwnd, WM.SYSCOMMAND, SC.RESTORE, 0);

				NativeMethods.PostMessage(_Hwnd, WM.SYSCOMMAND, SC.MAXIMIZE, 0);
			}
			else
			{
				// The posted messages are processed in order, so RESTORE drops full-screen bounds
				// before any second MAXIMIZE reapplies the work-area bounds.
				NativeMethods.PostMessage(_Hwnd, WM.SYSCOMMAND, SC.RESTORE, 0);

				if (_ExitFullScreenToMaximized)
					NativeMethods.PostMessage(_Hwnd, WM.SYSCOMMAND, SC.MAXIMIZE, 0);
			}
		}

		#endregion

		#region Helpers

		/// <summary>
		/// Returns false while the window has no handle or source, letting Attach retry at
		/// SourceInitialized. Order matters: the hook must be in place before SetWindowPos, so the
		/// WM_NCCALCSIZE it triggers is answered by HandleWM_NCCalcSize.
		/// </summary>
		private bool SetupInterop()
		{
			_Hwnd = new WindowInteropHelper(_Window).Handle;

			if (_Hwnd == IntPtr.Zero)
				return false;

			_HwndSource = HwndSource.FromHwnd(_Hwnd);

			if (_HwndSource == null)
				return false;

			_HwndSource.AddHook(WinProc);


			ModifyStyle(WS.CAPTION, WS.OVERLAPPED);
			// Manual sizing keeps the source from resizing the window to its content after the
			// frame is removed.
			_HwndSource.SizeToContent = SizeToContent.Manual;

			NativeMethods.SetWindowPos(_Hwnd, IntPtr.Zero, 0, 0, 0, 0, _SwpFlags);

			if (NativeMethods.DwmIsCompositionEnabled())
				DwmExtendGlassFrame();

			return true;
		}

		/// <summary>
		/// Cases that return delegate to a handler that decides handled; cases that break only
		/// adjust the style and leave the message to default processing.
		/// </summary>
		private IntPtr WinProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
		{
			var uMsg = (WM) msg;

			switch (uMsg)
			{
				case WM.NCLBUTTONDOWN:
					return HandleWM_NCLButtonDown(out handled);

				case WM.NCCALCSIZE:
					return HandleWM_NCCalcSize(out handled);

				case WM.NCHITTEST:
					return HandleWM_NCHitTest(lParam, out handled);

				case WM.NCACTIVATE:
					return HandleWM_NCActivate(wParam, out handled);

				case WM.DWMCOMPOSITIONCHANGED:
					return HandleWM_DwmCompositionChanged(out handled);

				case WM.SETICON:
					return HandleWM_SetTextOrIcon(uMsg, wParam, lParam, out handled);

				case WM.SETTEXT:
					return HandleWM_SetTextOrIcon(uMsg, wParam, lParam, out handled);

				case WM.GETMINMAXINFO:
					return HandleWM_GetMinMaxInfo(lParam, out handled);

				case WM.SYSCOMMAND:
					// The caption style is put back only for restore, maximize and minimize system
					// commands and is stripped again on the next WINDOWPOSCHANGING, so it exists
					// just for the span of those commands.
					if ((int) wParam == (int) SC.RESTORE || (int) wParam == (int) SC.MAXIMIZE || (int) wParam == (int) SC.MINIMIZE)
						ModifyStyle(WS.OVERLAPPED, WS.CAPTION);
					break;

				case WM.WINDOWPOSCHANGING:
					ModifyStyle(WS.CAPTION, WS.OVERLAPPED);
					break;
			}

			handled = false;
			return IntPtr.Zero;
		}

		private IntPtr HandleWM_NCLButtonDown(out bool handled)
		{
			// handled stays false so the default non-client handling, such as starting a
			// drag-resize, still runs after the event.
			var args = new RoutedEventArgs(ResizeBorderClickEvent, this);
			_Window.RaiseEvent(args);

			handled = false;

			return IntPtr.Zero;
		}

		private IntPtr HandleWM_GetMinMaxInfo(IntPtr lParam, out bool handled)
		{
			// The system supplies a MINMAXINFO by pointer; it is read, adjusted and written back,
			// and if no monitor is found it is written back unchanged.
			var mmi = (MINMAXINFO) Marshal.PtrToStructure(lParam, typeof (MINMAXINFO));

			// Adjust the MaxiumTrackedSize and MaximizedSize.

			var monitor = NativeMethods.MonitorFromWindow(_Hwnd, (uint) MonitorFromWindowFlags.DEFAULTTONEAREST);

			if (monitor != IntPtr.Zero)
			{
				var windowBorder = _Window.BorderThickness;
				var monitorInfo = NativeMethods.GetMonitorInfo(monitor);
				var monitorWorkArea = monitorInfo.rcWork;
				var monitorScreenArea = monitorInfo.rcMonitor;

				// Full screen always uses the whole monitor, even when HidesTaskbarWhenMaximized
				// is false.
				var hidesTaskbarWhenMaximized = GetHidesTaskbarWhenMaximized(_Window) || GetIsFullScreen(_Window);

				if (hidesTaskbarWhenMaximized)
				{
					mmi.ptMaxPosition.x = 0;
					mmi.ptMaxPosition.y = 0;
					mmi.ptMaxSize.x = Math.Abs(monitorScreenArea.Right - monitorScreenArea.Left);
					mmi.ptMaxSize.y = Math.Abs(monitorScreenArea.Bottom - monitorScreenArea.Top);
				}
				else
				{
					// Example: a 1920x1080 monitor with a 40-pixel bottom taskbar has rcWork
					// (0,0,1920,1040), giving max position (0,0) and size 1920x1040.
					mmi.ptMaxPosition.x = Math.Abs(monitorWorkArea.Left - monitorScreenArea.Left);
					mmi.ptMaxPosition.y = Math.Abs(monitorWorkArea.Top - monitorScreenArea.Top);
					mmi.ptMaxSize.x = Math.Abs(monitorWorkArea.Right - monitorWorkArea.Left);
					mmi.ptMaxSize.y = Math.Abs(monitorWorkArea.Bottom - monitorWorkArea.Top);
				}

				// Deflate the max position/size for the WindowBorder on the left and top.
				mmi.ptMaxPosition.x -= (int) Math.Ceiling(windowBorder.Left);
				// With a BorderThickness of 1 on every side, the example above becomes position
				// (-1,-1) and size 1922x1042, pushing the window border just past the visible
				// area.
				mmi.ptMaxPosition.y -= (int) Math.Ceiling(windowBorder.Top);
				mmi.ptMaxSize.x += (int)Math.Ceiling(windowBorder.Right + windowBorder.Left);
				mmi.ptMaxSize.y += (int)Math.Ceiling(windowBorder.Top + windowBorder.Bottom);
				
				// The minimum tracking size follows MinWidth and MinHeight, rounded to whole
				// pixels.
				mmi.ptMinTrackSize.x = (int) Math.Round(_Window.MinWidth);
				mmi.ptMinTrackSize.y = (int) Math.Round(_Window.MinHeight);

				// The auto-hide adjustment is skipped when the window covers the whole monitor
				// anyway.
				if (!hidesTaskbarWhenMaximized)
					mmi = AdjustMinMaxInfoForAutoHide(_Hwnd, monitor, mmi);
			}

			Marshal.StructureToPtr(mmi, lParam, true);
			handled = false;

			return IntPtr.Zero;
		}

		private IntPtr HandleWM_SetTextOrIcon(WM uMsg, IntPtr wParam, IntPtr lParam, out bool handled)
		{
			// While default processing of WM_SETTEXT or WM_SETICON runs, the window is briefly
			// flagged invisible so that processing does not paint a caption; the flag is restored
			// only if it was actually removed.
			var modified = ModifyStyle(WS.VISIBLE, WS.OVERLAPPED);
			NativeMethods.DefWindowProc(_Hwnd, uMsg, wParam, lParam);

			if (modified)
				ModifyStyle(WS.OVERLAPPED, WS.VISIBLE);

			handled = true;

			return IntPtr.Zero;
		}

		private IntPtr HandleWM_NCActivate(IntPtr wParam, out bool handled)
		{
			handled = true;
			// An lParam of -1 makes DefWindowProc skip repainting the non-client area while still
			// tracking the active state.
			return NativeMethods.DefWindowProc(_Hwnd, WM.NCACTIVATE, wParam, new IntPtr(-1));
		}

		private IntPtr HandleWM_NCCalcSize(out bool handled)
		{
			// The proposed rectangle is left as it is, so the client area covers the whole window
			// and no standard frame is drawn.
			handled = true;
			// WVR_HREDRAW | WVR_VREDRAW
			return new IntPtr(0x300);
		}

		private IntPtr HandleWM_DwmCompositionChanged(out bool handled)
		{
			// The frame extension is lost when composition turns off, so it is reapplied when
			// composition comes back.
			if (NativeMethods.DwmIsCompositionEnabled())
				DwmExtendGlassFrame();

			handled = false;
			return IntPtr.Zero;
		}

		private IntPtr HandleWM_NCHitTest(IntPtr lParam, out bool handled)
		{
			// Handled even on early returns, so the system never computes its own hit-test for a
			// frame it does not show.
			handled = true;

			if (_Window.ResizeMode == ResizeMode.NoResize || _Window.ResizeMode == ResizeMode.CanMinimize)
				return new IntPtr((int) HT.CLIENT);

			// Example: lParam 0xFFF60064 yields x 100 and y -10; the signed word split keeps
			// coordinates on monitors left of or above the primary one.
			var position = new Point(LOWORD(unchecked((int) lParam.ToInt64())), HIWORD(unchecked((int) lParam.ToInt64())));
			var translatePoint = _Window.PointFromScreen(position);

			var borders = ResizeBorderThickness;

			var hr = HT.CLIENT;

			// A maximized window cannot be resized, so it is all client area.
			if (_Window.WindowState == WindowState.Maximized)
				return new IntPtr((int) hr);

			if (_ResizeGrip != null)
			{
				// The grip wins over the border bands; its alignment, not the point, decides which
				// edge it resizes.
				var gripPoint = _Window.TranslatePoint(translatePoint, _ResizeGrip);
				if (gripPoint.X >= 0 &&
				    gripPoint.Y >= 0 &&
				    gripPoint.X <= _ResizeGrip.ActualWidth &&
				    gripPoint.Y <= _ResizeGrip.ActualHeight)
				{
					hr = GetNCHitTestResult(_ResizeGrip);
				}
			}

			if (hr == HT.CLIENT)
			{
				var top = false;
				var bottom = false;
				var left = false;
				var right = false;
				const int topOffset = 0;

				// Example: with the default thickness of 5 on an 800x600 window, point (2,300)
				// gives left only, so HT.LEFT; point (798,598) is at or past 795 and 595, so
				// HT.BOTTOMRIGHT.
				if (translatePoint.Y < topOffset + borders.Top) // top
				{
					top = true;
				}
				else if (translatePoint.Y >= _Window.ActualHeight - borders.Bottom) // bottom
				{
					bottom = true;
				}

				if (translatePoint.X < borders.Left) // left
				{
					left = true;
				}
				else if (translatePoint.X >= _Window.ActualWidth - borders.Right) // right
				{
					right = true;
				}

				hr = GetNCHitTestResult(left, top, right, bottom);
			}

			return new IntPtr((int) hr);
		}

		/// <summary>
		/// Alignments are mirrored for right-to-left windows, where a right-aligned grip sits on
		/// the left: a Right/Bottom grip gives BOTTOMRIGHT left-to-right but BOTTOMLEFT
		/// right-to-left. A horizontally stretched or centred grip maps to TOP, BOTTOM or CLIENT.
		/// </summary>
		private HT GetNCHitTestResult(FrameworkElement grip)
		{
			HT hr;

			var flowDirection = _Window.FlowDirection;

			if ((flowDirection == FlowDirection.LeftToRight &&
			     grip.HorizontalAlignment == HorizontalAlignment.Right) ||
			    (flowDirection == FlowDirection.RightToLeft && grip.HorizontalAlignment == HorizontalAlignment.Left))
			{
				if (grip.VerticalAlignment == VerticalAlignment.Bottom)
					hr = HT.BOTTOMRIGHT;
				else if (grip.VerticalAlignment == VerticalAlignment.Top)
					hr = HT.TOPRIGHT;
				else
					hr = HT.RIGHT;
			}
			else if ((flowDirection == FlowDirection.LeftToRight &&
			          grip.HorizontalAlignment == HorizontalAlignment.Left) ||
			         (flowDirection == FlowDirection.RightToLeft && grip.HorizontalAlignment == HorizontalAlignment.Right))
			{
				if (grip.VerticalAlignment == VerticalAlignment.Bottom)
					hr = HT.BOTTOMLEFT;
				else if (grip.VerticalAlignment == VerticalAlignment.Top)
					hr = HT.TOPLEFT;
				else
					hr = HT.LEFT;
			}
			else if (grip.VerticalAlignment == VerticalAlignment.Top)
				hr = HT.TOP;
			else if (grip.VerticalAlignment == VerticalAlignment.Bottom)
				hr = HT.BOTTOM;
			else
				hr = HT.CLIENT;
			return hr;
		}

		/// <summary>
		/// Top and bottom are tested first, so a corner combines them with left or right; no flags
		/// means client area.
		/// </summary>
		private HT GetNCHitTestResult(bool left, bool top, bool right, bool bottom)
		{
			if (top)
			{
				if (left)
					return HT.TOPLEFT;

				if (right)
					return HT.TOPRIGHT;

				return HT.TOP;
			}

			if (bottom)
			{
				if (left)
					return HT.BOTTOMLEFT;

				if (right)
					return HT.BOTTOMRIGHT;

				return HT.BOTTOM;
			}

			if (left)
				return HT.LEFT;

			if (right)
				return HT.RIGHT;

			return HT.CLIENT;
		}

		/// <summary>
		/// Reads the style, clears removeStyle bits and sets addStyle bits. Returns false without
		/// writing when nothing changes, which HandleWM_SetTextOrIcon relies on to know whether to
		/// undo.
		/// </summary>
		private bool ModifyStyle(WS removeStyle, WS addStyle)
		{
			var dwStyle = (WS) (uint) NativeMethods.GetWindowLongPtr(_Hwnd, GWL.STYLE).ToInt32();
			var newStyle = (uint) dwStyle & ~(uint) removeStyle | (uint) addStyle;

			if (dwStyle == (WS) newStyle)
				return false;

			NativeMethods.SetWindowLongPtr(_Hwnd, GWL.STYLE, new IntPtr((int) newStyle));
			return true;
		}

		private void DwmExtendGlassFrame()
		{
			if (!HasDropShadow || !NativeMethods.DwmIsCompositionEnabled())
				return;

			// A one-pixel bottom margin extends the DWM frame into the client area; it is skipped
			// whenever HasDropShadow is false.
			var margins = new MARGINS {Left = 0, Top = 0, Right = 0, Bottom = 1};
			NativeMethods.DwmExtendFrameIntoClientArea(_Hwnd, ref margins);
		}

		/// <summary>
		/// The caller's variable is zeroed before deletion, so calling again with the same variable
		/// does nothing.
		/// </summary>
		public static void SafeDeleteObject(ref IntPtr gdiObject)
		{
			IntPtr hObject = gdiObject;
			gdiObject = IntPtr.Zero;

			if (IntPtr.Zero != hObject)
				NativeMethods.DeleteObject(hObject);
		}

		/// <summary>
		/// Returns mmi unchanged unless the taskbar state query reports auto-hide and the two
		/// monitor handles are equal.
		/// </summary>
		private static MINMAXINFO AdjustMinMaxInfoForAutoHide(IntPtr hwnd, IntPtr monitorContainingApplication, MINMAXINFO mmi)
		{
			IntPtr monitorContainingTaskbar = NativeMethods.MonitorFromWindow(hwnd, (uint)MonitorFromWindowFlags.DEFAULTTONEAREST);

			if (!monitorContainingApplication.Equals(monitorContainingTaskbar))
			{
				return mmi;
			}

			var abd = new APPBARDATA();
			abd.cbSize = Marshal.SizeOf(typeof(APPBARDATA));
			abd.hWnd = hwnd;
			NativeMethods.SHAppBarMessage((int)ABM.GETTASKBARPOS, ref abd);

			bool autoHide = Convert.ToBoolean(NativeMethods.SHAppBarMessage((int)ABM.GETSTATE, ref abd));

			if (!autoHide)
			{
				return mmi;
			}
			// Example: a left taskbar moves the max position from 0 to 2 and shrinks width 1920 to
			// 1918, leaving a 2-pixel strip on that edge uncovered; right and bottom edges only
			// shrink the size.
			var edge = GetTaskBarEdge(abd.rc);
			switch (edge)
			{
				case (int)ABE.LEFT:
					mmi.ptMaxPosition.x += 2;
					mmi.ptMaxTrackSize.x -= 2;
					mmi.ptMaxSize.x -= 2;
					break;
				case (int)ABE.RIGHT:
					mmi.ptMaxSize.x -= 2;
					mmi.ptMaxTrackSize.x -= 2;
					break;
				case (int)ABE.TOP:
					mmi.ptMaxPosition.y += 2;
					mmi.ptMaxTrackSize.y -= 2;
					mmi.ptMaxSize.y -= 2;
					break;
				case (int)ABE.BOTTOM:
					mmi.ptMaxSize.y -= 2;
					mmi.ptMaxTrackSize.y -= 2;
					break;

				default:
					return mmi;
			}
			return mmi;
		}

		/// <summary>
		/// Guesses the edge from the taskbar rectangle: with Top equal to Left (both zero at a
		/// corner), taller than wide means left, wider means top. Example: rc (0,1040,1920,1080)
		/// has Top 1040 &gt; Left 0, so bottom; rc (1880,0,1920,1080) gives right.
		/// </summary>
		private static int GetTaskBarEdge(RECT rc)
		{
			if (rc.Top == rc.Left && rc.Bottom > rc.Right)
				return (int)ABE.LEFT;
			if (rc.Top == rc.Left && rc.Bottom < rc.Right)
				return (int)ABE.TOP;

			return rc.Top > rc.Left ? (int)ABE.BOTTOM : (int)ABE.RIGHT;
		}

		private static int HIWORD(int i)
		{
			// The cast to short keeps the word's sign, so packed negative screen coordinates come
			// out negative.
			return (short) (i >> 16);
		}

		private static int LOWORD(int i)
		{
			return (short) (i & 0xFFFF);
		}

		#endregion

		#endregion
	}
}

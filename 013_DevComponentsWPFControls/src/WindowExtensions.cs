using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Interop;
using System.Windows.Controls.Primitives;

namespace DevComponents.WPF.Controls
{
	/// <summary>
	/// Provides extension methods to the Window class.
	/// </summary>
	public static class WindowExtensions
	{
		/// <summary>
		/// Uses the DwmExtendFrameIntoClientArea method to extend the glass frame
		/// into the client area of the window.
		/// </summary>
		/// <param name="window">the window whose glass will be shown.</param>
		/// <param name="margin">the margin to use to extend the ClientArea into the GlassArea</param>
		public static void ExtendFrameIntoClientArea(this Window window, Thickness margin)
		{
			// Without desktop composition the glass cannot be extended, so the window is left
			// untouched, background included.
			if (!NativeMethods.DwmIsCompositionEnabled()) return;

			// The handle is zero until the native window exists, for example before
			// SourceInitialized; the call then does nothing.
			IntPtr hwnd = new WindowInteropHelper(window).Handle;

			if (hwnd == IntPtr.Zero)
				return;

			HwndSource mainWindowSrc = HwndSource.FromHwnd(hwnd);

			if ((mainWindowSrc == null) || (mainWindowSrc.CompositionTarget == null))
				return;

			// set the window to transparent background
			window.Background = Brushes.Transparent;
			// Both the WPF background and the composition target must be transparent, or their
			// opaque fill covers the extended glass.
			mainWindowSrc.CompositionTarget.BackgroundColor = System.Windows.Media.Colors.Transparent;

            // set up the margins to cover the entire surface
            double scaleX = mainWindowSrc.CompositionTarget.TransformToDevice.M11;
            // DWM margins are in device pixels, but Thickness is in device-independent units. At
            // 144 DPI, M11 is 1.5, so a left margin of 10 becomes 15; the int cast truncates
            // fractions.
            double scaleY = mainWindowSrc.CompositionTarget.TransformToDevice.M22;

			var margins = new MARGINS()
			{
				Left = (int)(margin.Left * scaleX),
				Top = (int)(margin.Top*scaleY),
				Right = (int)(margin.Right*scaleX),
				Bottom = (int)(margin.Bottom * scaleY)
			};

			NativeMethods.DwmExtendFrameIntoClientArea(mainWindowSrc.Handle, ref margins);
		}

		/// <summary>
		/// Uses the SetWindowThemeAttribute method to hide the title and icon of the window.
		/// </summary>
		/// <param name="window">the window whose theme will be modified</param>
		/// <param name="hideIcon">true to remove the window icon; false to leave the icon visible.</param>
		/// <param name="hideTitle">true to remove the title; false to leave the title visible.</param>
		public static void HideWindowIconAndTitle(this Window window, bool hideIcon = true, bool hideTitle = true)
		{
			IntPtr hwnd = new WindowInteropHelper(window).Handle;

			// The same flags go into dwFlags and dwMask, so only the selected attributes change.
			// With both arguments false, the mask is empty and nothing changes.
			WTNCA attributes = 0;
			if (hideIcon) attributes = WTNCA.NODRAWICON;

			if (hideTitle)
			{
				attributes |= WTNCA.NODRAWCAPTION;
			}

			WTA_OPTIONS options = new WTA_OPTIONS()
			{
				dwFlags = attributes,
				dwMask = attributes
			};

			// The size argument must match the marshalled size of WTA_OPTIONS.
			NativeMethods.SetWindowThemeAttribute(hwnd, WindowThemeAttributeType.NonClient, ref options, (uint)Marshal.SizeOf(typeof(WTA_OPTIONS)));
		}

		/// <summary>
		/// Removes the minimize and maximize buttons from the windows frame.
		/// </summary>
		/// <param name="window">the window whose minimize and maximize buttons will be removed.</param>
		public static void RemoveMaximizeAndMinimizeButtons(this Window window)
		{
			IntPtr hwnd = new WindowInteropHelper(window).Handle;

			// Reads the current style and clears only the two button bits, keeping every other
			// style bit.
			NativeMethods.SetWindowLong(hwnd, GWL.STYLE, NativeMethods.GetWindowLong(hwnd, GWL.STYLE) & ~(int)WS.MINIMIZEBOX & ~(int)WS.MAXIMIZEBOX);
		}

		/// <summary>
		/// Gets the WPF window at the current mouse position.  Note that this will not return
		/// the owner of a popup element.
		/// </summary>
		/// <returns>the window under the mouse.</returns>
		public static Window GetWindowAtMousePosition()
		{
			// during drags the mouse get captured by the control being moved. 
			// This can cause unexpected behavior. A workaround is to temporarily set the mouse
			// grab to null by calling MousePositionExtension.TrueCursorPosition() which
			// returns the true mouse position.
			var screenMousePoint = MousePositionExtension.TrueCursorPosition();
			
			var windowHandle = NativeMethods.WindowFromPoint((int)screenMousePoint.X, (int)screenMousePoint.Y);

			// A zero handle means no window lies under the point.
			if (windowHandle == IntPtr.Zero)
				return null;

			// FromHwnd returns null for windows not hosted by WPF, such as windows of other
			// processes.
			var source = HwndSource.FromHwnd(windowHandle);

			if (source == null)
				return null;

			// Roots that are not a Window, such as popups, give null here.
			return source.RootVisual as Window;
		}

		/// <summary>
		/// Gets the WPF window or popup at the current mouse position.  This does not include
		/// a parent window when the popup is part of another window.
		/// </summary>
		/// <returns>the window under the mouse.</returns>
		public static Visual GetWindowOrPopupAtMousePosition()
		{
			// during drags the mouse get captured by the control being moved. 
			// This can cause unexpected behavior. A workaround is to temporarily set the mouse
			// grab to null by calling MousePositionExtension.TrueCursorPosition() which
			// returns the true mouse position.
			var screenMousePoint = MousePositionExtension.TrueCursorPosition();

			var windowHandle = NativeMethods.WindowFromPoint((int)screenMousePoint.X, (int)screenMousePoint.Y);

			if (Equals(windowHandle.ToInt32(), 0))
				return null;

			var source = HwndSource.FromHwnd(windowHandle);

			if (source == null)
				return null;

			if (source.RootVisual is Window)
				return source.RootVisual;
			else
				return source.RootVisual.GetVisualParent<Popup>(null, true, false);
		}
	}
}

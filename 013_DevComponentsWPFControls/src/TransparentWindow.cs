/*
 * A borderless, see-through window that, once its native handle exists, adds one flag to the
 * handle's extended style, on top of the flags already set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Interop;

namespace DevComponents.WPF.Controls
{
    public class TransparentWindow : Window
    {
        #region Constructor

        public TransparentWindow()
        {
            // WPF accepts a transparent window only with WindowStyle None, which the constructor
            // also sets.
            this.AllowsTransparency = true;
            this.Background = Brushes.Transparent;

            // Get rid of the system chrome and window border
            this.WindowStyle = WindowStyle.None;
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Make the window click-through.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            // The handle exists only from OnSourceInitialized onward, which is why the style is
            // changed here, after the base call.
            IntPtr windowHandle = new WindowInteropHelper(this).Handle;
            long currentStyle = NativeMethods.GetWindowLongPtr(windowHandle, GWL.EXSTYLE).ToInt64();
            NativeMethods.SetWindowLongPtr(windowHandle, GWL.EXSTYLE, new IntPtr(currentStyle | 0x20));
        }

        #endregion
    }
}

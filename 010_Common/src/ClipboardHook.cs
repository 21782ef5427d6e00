namespace Common
{
    using System;
    using System.Windows;
    using System.Windows.Interop;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Notifies when the clipboard is changed
    /// </summary>
    /// <remarks>
    /// http://social.msdn.microsoft.com/Forums/is/csharpgeneral/thread/4f19a835-c914-45d3-82f9-2ce4fbd90a10
    /// http://msdn.microsoft.com/en-us/library/windows/desktop/ms649021(v=vs.85).aspx
    /// </remarks>
    public sealed class ClipboardHook
    {
        /// <summary>Window of application</summary>
        private readonly Window window;

        /// <summary>Next viewer in the clipboard chain</summary>
        private IntPtr nextClipboardViewer;

        /// <summary>Removes a window from the clipboard viewer chain</summary>
        [DllImport("user32.dll")]
        private static extern bool ChangeClipboardChain(IntPtr hWndRemove, IntPtr hWndNewNext);

        /// <summary>Called when the clipboard is changed</summary>
        private EventHandler clipboardChange;

        /// <summary>
        /// Occurs when the clipboard is changed
        /// </summary>
        public event EventHandler ClipboardChange
        {
            add { this.clipboardChange += value; }
            remove { this.clipboardChange -= value; }
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="ClipboardHook"/> class
        /// </summary>
        /// <param name="window">Window of application</param>
        public ClipboardHook(Window window)
        {
            this.window = window;
            this.InstanceClipboardChanged();
        }

        /// <summary>
        /// Instances the clipboard changed
        /// </summary>
        private void InstanceClipboardChanged()
        {
            // Existing window handle
            IntPtr handleWindow = new WindowInteropHelper(this.window).Handle;

            // Window source
            HwndSource hsource = HwndSource.FromHwnd(handleWindow);

            // FromHwnd returns null when the window has no source yet, which holds until the
            // window has been shown or its handle created.
            if (hsource == null)
                throw new InvalidOperationException(Properties.Resources.IntPtrDifferentToZero);

            // Call method OnWindowsMessage on messages
            hsource.AddHook(this.OnWindowsMessage);

            // Get the hadle of next viewer and also set as a viewer
            // itself.
            this.nextClipboardViewer = (IntPtr)User32.SetClipboardViewer((int)handleWindow);
        }

        /// <summary>
        /// Windows message
        /// </summary>
        /// <param name="hwnd">Handle to the window</param>
        /// <param name="msg">Message</param>
        /// <param name="wParam">Word parameter</param>
        /// <param name="lParam">Long parameter</param>
        /// <param name="handled">Handled</param>
        /// <returns>NullPointer</returns>
        private IntPtr OnWindowsMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                // Clipboard content has been changed
                case 0x308:
                    // Subscribers are notified before the message is forwarded to the next viewer
                    // in the chain.
                    this.OnClipboardChange();
                    User32.SendMessage(this.nextClipboardViewer, msg, wParam, lParam);
                    break;

                // Window is being destroyed: leave the chain and remove the hook
                case 0x0002:
                    ChangeClipboardChain(hwnd, this.nextClipboardViewer);
                    HwndSource.FromHwnd(hwnd)?.RemoveHook(this.OnWindowsMessage);
                    break;

                // Change the next viewer
                case 0x30D:
                    // When the viewer being removed is our direct successor, the chain is relinked
                    // to its successor in lParam instead of forwarding the message.
                    if (wParam == this.nextClipboardViewer)
                        this.nextClipboardViewer = lParam;

                    else
                        User32.SendMessage(this.nextClipboardViewer, msg, wParam, lParam);
                    
                    break;
            }

            // Handled is left false and zero is returned for every message, so WPF's own
            // processing still runs.
            return IntPtr.Zero;
        }

        /// <summary>
        /// Raises the ClipboardChange event
        /// </summary>
        private void OnClipboardChange()
        {
            if(!(this.clipboardChange is null))
                this.clipboardChange(this, EventArgs.Empty);
        }
    }
}

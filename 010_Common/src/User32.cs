namespace Common
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Functions of user32.dll used by <see cref="ClipboardHook"/>.
    /// </summary>
    internal static class User32
    {
        /// <summary>Adds the window to the chain of clipboard viewers; returns the next viewer.</summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SetClipboardViewer(int hWndNewViewer);

        /// <summary>Sends the message to the window.</summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
    }
}

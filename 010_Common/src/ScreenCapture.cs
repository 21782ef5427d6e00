using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Common
{
    /// <summary>
    /// Takes pictures of the screen.
    /// </summary>
    public sealed class ScreenCapture
    {
        /// <summary>
        /// Captures the whole virtual screen (all monitors).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image CaptureScreen()
        {
            int left = (int)SystemParameters.VirtualScreenLeft;
            int top = (int)SystemParameters.VirtualScreenTop;
            var bitmap = new Bitmap((int)SystemParameters.VirtualScreenWidth, (int)SystemParameters.VirtualScreenHeight);
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.CopyFromScreen(left, top, 0, 0, bitmap.Size);
            }
            return bitmap;
        }
    }
}

using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using Screen = System.Windows.Forms.Screen;

namespace Prirodor
{
    /// <summary>
    /// The screen a window is on, with its working area in the window's device-independent units.
    /// </summary>
    internal sealed class WpfScreen
    {
        private readonly Screen screen;
        private readonly Matrix fromDevice;

        private WpfScreen(Screen screen, Matrix fromDevice)
        {
            this.screen = screen;
            this.fromDevice = fromDevice;
        }

        public static WpfScreen GetScreenFrom(Window window)
        {
            var handle = new WindowInteropHelper(window).Handle;
            var source = PresentationSource.FromVisual(window);
            var fromDevice = source?.CompositionTarget != null ? source.CompositionTarget.TransformFromDevice : Matrix.Identity;
            return new WpfScreen(Screen.FromHandle(handle), fromDevice);
        }

        public Rect WorkingArea
        {
            get
            {
                var area = screen.WorkingArea;
                var rect = new Rect(area.X, area.Y, area.Width, area.Height);
                rect.Transform(fromDevice);
                return rect;
            }
        }
    }
}

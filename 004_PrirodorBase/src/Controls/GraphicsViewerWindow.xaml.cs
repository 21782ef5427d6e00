/*
 * A window that hosts a graphics viewer; Open creates it, sets its title, registers it with the
 * application hub taken from the service locator, shows it modelessly and returns the viewer.
 */
using System.Windows;
using Prirodor.Base.App;
using Prirodor.Base.Dialogs;
using Common;

namespace Prirodor.Base.Controls
{
    /// <summary>
    /// Interaction logic for GraphicsViewerWindow.xaml
    /// </summary>
    public partial class GraphicsViewerWindow : WindowBase
    {
        public GraphicsViewerWindow()
        {
            InitializeComponent();
        }

        public static GraphicsViewer Open(string title)
        {
            GraphicsViewerWindow win = new GraphicsViewerWindow();
            win.Title = title;
            Locator.Instance.GetInstance<IAppHub>().RegisterWindow(win);
            win.Show();
            // Callers draw through the returned viewer while the window remains open.
            return win._viewer;
        }
    }
}

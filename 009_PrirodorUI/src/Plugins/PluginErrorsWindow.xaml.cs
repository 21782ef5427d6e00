/*
 * Displays the plug-ins manager's Errors collection in a grid. It also routes global tool tips to
 * the window's status bar. Open keeps a single instance: if the app hub reports one already open,
 * it only activates it. Otherwise Open creates, registers and shows a new one.
 */
using Prirodor.Base.Dialogs;
using Prirodor.Libraries.Interfaces;
using Common;
using Common.WPF;

namespace Prirodor.UI.Plugins
{
    /// <summary>
    /// Interaction logic for PluginErrorsWindow.xaml
    /// </summary>
    public partial class PluginErrorsWindow : IToolTipsHandler
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PluginErrorsWindow"/> class.
        /// </summary>
        public PluginErrorsWindow()
        {
            InitializeComponent();

            // The grid is bound to the manager's collection itself, not to a copy made here.
            _dataGrid.ItemsSource = Locator.Instance.GetInstance<IPluginsManager>().Errors;
        }

        /// <summary>
        /// Opens the window.
        /// </summary>
        public static void Open()
        {
            // Only one error window exists at a time. A second call just brings the open one
            // forward.
            if (Locator.Instance.GetInstance<Base.App.IAppHub>().IsOpen(typeof(PluginErrorsWindow)))
            {
                Locator.Instance.GetInstance<Base.App.IAppHub>().Activate(typeof(PluginErrorsWindow));
                return;
            }

            var dlg = new PluginErrorsWindow();
            Locator.Instance.GetInstance<Base.App.IAppHub>().RegisterWindow(dlg);
            // Show, not ShowDialog, so the caller is not blocked while the errors are displayed.
            dlg.Show();
        }

        #region Implementation of IToolTipsHandler

        /// <inheritdoc />
        public void OnToolTip(GlobalToolTipEventArgs e)
        {
            _statusBar.Handle(e);
        }

        #endregion Implementation of IToolTipsHandler
    }
}

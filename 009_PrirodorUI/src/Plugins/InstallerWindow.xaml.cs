/*
 * Shows a modal window for one plug-in package and, once the user confirms, installs that package
 * from a file path. The static Install method checks its arguments, builds the window with the
 * path and package, and shows it modally. The Install button may first require the package's EULA
 * to be accepted, then calls the plug-ins manager and reports success or failure in a dialog. Any
 * close without a true DialogResult, whether through Cancel, a declined EULA or the window frame,
 * shows an "installation canceled" notification.
 */
using Prirodor.Base.UI;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Plugins;
using Common;
using Common.Res;
using System;
using System.Windows;

namespace Prirodor.UI.Plugins
{
    /// <summary>
    /// Interaction logic for InstallerWindow.xaml
    /// </summary>
    public partial class InstallerWindow
    {
        /// <summary>
        /// The the package dependency property.
        /// </summary>
        public static readonly DependencyProperty PackageProperty =
            DependencyProperty.Register(nameof(Package), typeof(PluginPackage), typeof(InstallerWindow));

        /// <summary>
        /// Path of the package file. It is set only by Install and passed to the plug-ins manager
        /// when the user clicks Install.
        /// </summary>
        private string _packageFile;
        private readonly IPluginsManager _pluginsManager;
        private readonly IDialogHelper _dialogHelper;

        /// <summary>
        /// Gets or sets the package.
        /// </summary>
        /// <value>The package.</value>
        public PluginPackage Package
        {
            get { return GetValue(PackageProperty) as PluginPackage; }
            set { SetValue(PackageProperty, value); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallerWindow"/> class.
        /// </summary>
        public InstallerWindow()
        {
            // Both services are resolved before InitializeComponent, so they are ready before any
            // handler can run.
            _pluginsManager = Locator.Instance.GetInstance<IPluginsManager>();
            _dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();

            InitializeComponent();

            Closed += (sender, e) =>
                      {
                          // DialogResult is null for a plain Close(). Only the successful install
                          // path sets it to true, so every other way of closing counts as a
                          // cancellation.
                          if (DialogResult != true)
                          {
                              AppHub.ShowNotification(CommonResources.Notification_InstallationCanceled);
                          }
                      };
        }

        /// <summary>
        /// Installs the specified path.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="package">The package.</param>
        /// <exception cref="System.ArgumentNullException">
        /// path
        /// or
        /// package</exception>
        /// <exception cref="Common.ArgumentNullOrEmptyException">path</exception>
        public static void Install(
            string path,
            PluginPackage package,
            PluginPackage installedPackage)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullOrEmptyException(nameof(path));
            }

            if (package == null)
            {
                throw new ArgumentNullException(nameof(package));
            }
            // The object initializer can set the private _packageFile field because it runs inside
            // the class itself.
            var dlg = new InstallerWindow
                      {
                          _packageFile = path,
                          Package = package
                      };
            // A non-null installedPackage only changes the button caption to "Reinstall".
            // Installation itself goes the same way.
            if (installedPackage != null)
            {
                dlg._installButton.Content = CommonResources.Title_Reinstall;
            }

            // The window is registered with the app hub before ShowDialog, because ShowDialog
            // blocks until the window closes.
            Locator.Instance.GetInstance<Base.App.IAppHub>().RegisterWindow(dlg);
             dlg.ShowDialog();
        }

        #region Handlers

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void InstallButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The EULA dialog appears only when the package details carry a EULA. If the user
                // declines, the window closes with no DialogResult, which triggers the
                // cancellation notification.
                if ((Package.Details?.Eula != null) &&
                    !PluginEulaDialog.IsAccepted(this, Package.Details.Eula))
                {
                    Close();
                    return;
                }

                var package = _pluginsManager.InstallPackage(_packageFile);
                // DialogResult is set before Close() so the Closed handler sees true and skips the
                // cancellation notification.
                DialogResult = true;
                Close();
                // The success message is shown after the window has closed and uses the title of
                // the package the manager returns.
                _dialogHelper.ShowInfo(
                    TextHelper.StringFormat(CommonResources.DialogText_PackageInstalled, package.Title),
                    CommonResources.Title_PluginPackageInstallation);
            }
            catch (Exception ex)
            {
                // Any exception, whether from the EULA dialog or from InstallPackage, closes the
                // window first. Its message is then shown in the error dialog.
                Close();
                _dialogHelper.ShowError(
                    TextHelper.StringFormat(CommonResources.DialogText_PackageInstallFailed, ex.Message),
                    CommonResources.Title_PluginPackageInstallation);
            }
        }

        #endregion Handlers
    }
}

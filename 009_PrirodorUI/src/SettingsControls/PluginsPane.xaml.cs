/*
 * Lists the installed plugin packages and lets the user install a package from a chosen file,
 * uninstall one, or open the plugin errors window. The list is rebuilt by RefreshPackages on first
 * load, on every change to the manager's Errors collection and on every PackagesChanged event. The
 * two manager subscriptions are made in the constructor and removed in Panel_Closing. An install
 * picks a file, loads the package, stops and shows any load errors, asks before reinstalling the
 * same version, then hands off to InstallerWindow.
 */
namespace Prirodor.UI.SettingsControls
{
    using Prirodor.Base.IO;
    using Prirodor.Base.Model;
    using Prirodor.Base.UI;
    using Prirodor.Libraries.Interfaces;
    using Prirodor.UI.Plugins;
    using Common;
    using Common.Res;
    using System;
    using System.Collections.Specialized;
    using System.Windows;

    public partial class PluginsPane : ContentPane
    {
        private readonly IFileManager _fileManager;
        private readonly IPluginsManager _pluginsManager;
        private readonly IDialogHelper _dialogHelper;

        public PluginsPane()
        {
            _fileManager = Locator.Instance.GetInstance<IFileManager>();
            _pluginsManager = Locator.Instance.GetInstance<IPluginsManager>();
            _dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();

            InitializeComponent();
            VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto;
            Padding = new Thickness(0);

            LoadedFirstTime += OnLoadedFirstTime;
            // These handlers keep the pane referenced by the manager until Panel_Closing removes
            // them.
            _pluginsManager.Errors.CollectionChanged += OnErrorsChanged;
            _pluginsManager.PackagesChanged += OnPackagesChanged;
        }

        private void OnLoadedFirstTime(object sender, EventArgs e)
        {
            RefreshPackages();
        }

        private void RefreshPackages()
        {
            // Each refresh replaces ItemsSource with a fresh array, and the node count comes from
            // that array's length.
            var packages = _pluginsManager.GetInstalledPackages();
            _itemsControl.ItemsSource = packages;
            Node.SetCount(packages.Length);
        }

        protected override void Panel_Closing(object sender, NodeClosingEventArgs e)
        {
            // Unsubscribing stops the manager from calling back into a closed pane.
            _pluginsManager.Errors.CollectionChanged -= OnErrorsChanged;
            _pluginsManager.PackagesChanged -= OnPackagesChanged;
        }

        private void OnPackagesChanged(object sender, EventArgs e)
        {
            RefreshPackages();
        }

        private void OnErrorsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any change to the errors collection reloads the whole list, whatever the action was.
            RefreshPackages();
        }

        private void InstallButton_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            string path;

            // If the user cancels the file dialog, nothing else happens.
            if (!_fileManager.OpenFile(LocationGroup.Plugins, CommonResources.FileDialog_ChoosePluginsPackage, DialogFilters.OpenPluginPackage, out path))
            {
                return;
            }

            string[] errors;
            var package = _pluginsManager.LoadPackage(path, out errors);

            // Even a single load error ends the install before any lookup, and all messages are
            // shown together.
            if (errors.Length > 0)
            {
                _dialogHelper.ShowError(errors, CommonResources.Title_PackageInstallation);
                return;
            }

            // A null result means no package with this id is installed, so there is nothing to
            // replace.
            var installedPackage = _pluginsManager.GetPackage(package.PackageId);

            // The prompt appears only when the versions are equal; if the installed version
            // differs from the file's, installation proceeds without asking.
            if (installedPackage != null && installedPackage.Version == package.Version)
            {
                if (!_dialogHelper.ShowYesNo(TextHelper.StringFormat(CommonResources.DialogText_PackageReinstall, package.Version), CommonResources.Title_PackageReinstallation))
                {
                    return;
                }
            }

            // The installed package is passed along and may be null for a fresh install.
            InstallerWindow.Install(path, package, installedPackage);
        }

        private void _item_OnUninstall(object sender, EventArgs e)
        {
            // The sender is the package control that raised the event, and its Item is the package
            // to remove.
            var package = ((PluginPackageControl)sender).Item;

            if (_dialogHelper.ShowYesNo(TextHelper.StringFormat(CommonResources.DialogText_UninstallPackage, package.Title), CommonResources.Title_PluginPackageUninstallation))
            {
                // The success message is shown only if UninstallPackage does not throw; otherwise
                // the exception's message is shown instead.
                try
                {
                    _pluginsManager.UninstallPackage(package);
                    _dialogHelper.ShowInfo(TextHelper.StringFormat(CommonResources.DialogText_PackageUninstalled, package.Title), CommonResources.Title_PluginPackageUninstallation);
                }
                catch (Exception exception)
                {
                    _dialogHelper.ShowError(exception.Message);
                }
            }
        }

        private void ErrorsButton_OnClick(object sender, RoutedEventArgs e)
        {
            PluginErrorsWindow.Open();
        }
    }
}

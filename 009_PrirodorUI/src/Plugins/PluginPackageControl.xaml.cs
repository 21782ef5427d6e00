/*
 * Shows one plugin package, taken from the DataContext, with its author link, a count of its
 * functions and a grid listing them. Each DataContext change refills the link, count and grid.
 * Uninstall is only announced through an event for the owner to act on. Grid menu commands pass to
 * UIHelper, and clicking a plugin row reports its load result in a dialog.
 */
using Prirodor.Base.DataFilters;
using Prirodor.Base.UI;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Plugins;
using Common;
using Common.WPF;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace Prirodor.UI.Plugins
{
    public partial class PluginPackageControl : UserControl
    {
        private readonly IDialogHelper _dialogHelper;

		public static readonly DependencyProperty CanUninstallProperty = DependencyProperty.Register(nameof(CanUninstall), typeof(bool), typeof(PluginPackageControl));

		public PluginPackage Item { get { return DataContext as PluginPackage; } }

		public bool CanUninstall
		{
			get { return (bool)GetValue(CanUninstallProperty); }
			set { SetValue(CanUninstallProperty, value); }
		}

		public event EventHandler Uninstall;

		public PluginPackageControl()
        {
            this._dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();

			InitializeComponent();            

            this.DataContextChanged += OnItemDataContextChanged;
        }

        private void OnItemDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)        {                        
			// When the DataContext is not a PluginPackage, the link, count and grid keep their
			// previous values.
			if (Item == null) return;

			_hyperlink.NavigateUri = Item.Details.AuthorWebsite;

			var allPlugins = ((PluginsImportContainer)this.Item).GetAllPlugins(onlyEnabled: true);

			// The first number counts entries whose Enabled is set and the second counts all
			// returned, so three enabled of five reads "Functions: 3 / 5".
			_countTextBlock.Text = string.Format("Functions: {0} / {1}", allPlugins.Count(i => i.Enabled), allPlugins.Length);
			_dataGrid.ItemsSource = allPlugins;
        }

        private void OnUninstallButtonClick(object sender, RoutedEventArgs e)
        {
			// With no subscribers nothing happens; handlers get this control as sender and can
			// read its Item.
			if (Uninstall != null) Uninstall(this, EventArgs.Empty);
        }

        private void Hyperlink_OnRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
			Process.Start(new ProcessStartInfo(e.Uri.ToString()));
        }

        private void OnGridExportTableClick(object sender, RoutedEventArgs e)
        {
			UIHelper.ExportTabularControlTable(sender);
        }

        private void OnGridExportResultClick(object sender, RoutedEventArgs e)
        {
			UIHelper.ExportTabularControlResult(sender);
        }

        private void OnGridToggleFilterClick(object sender, RoutedEventArgs e)
        {
			var view = UIHelper.GetSenderTabularControl(sender);

			// Opens or closes the data filter of the grid that owns the clicked menu item.
			DataFiltering.ToggleIsOpen(view);
		}

        private void OnGridContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
			UIHelper.SetupTabularControlMenu(sender);
        }
			
		private void OnLoadPluginClick(object sender, RoutedEventArgs e)
		{
			// The clicked element's DataContext is its grid row, one PluginWrapper.
			var p = (PluginWrapper)((FrameworkElement)sender).DataContext;

			// Enabled picks the dialog: an info message, or an error showing the display name of
			// DisabledReason, both with the plugin's name.
			if(p.Enabled) this._dialogHelper.ShowInfo(Common.Res.CommonResources.DialogText_PluginWasSuccessfullyLoaded, p.Metadata.Name);
			else this._dialogHelper.ShowError(p.DisabledReason.GetDisplayName(), p.Metadata.Name);			
		}
	}
}

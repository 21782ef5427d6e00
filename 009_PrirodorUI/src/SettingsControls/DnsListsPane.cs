/*
 * Declares the pane's routed commands, its dependency properties and the shared state used by the
 * handlers: the parallel _defs and _nodes collections and the services taken from Locator. The
 * constructor fills the list-type combo box, points the save button at the pane and loads the
 * items. Node counting is left until the first Loaded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using Prirodor.API.Domains;
using Prirodor.Base.App;
using Prirodor.Base.UI;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Settings;
using Common;

namespace Prirodor.UI.SettingsControls
{
	/// <summary>
	/// Interaction logic for DnsListsPane.xaml
	/// </summary>
	public partial class DnsListsPane : Base.Model.ContentPane
	{
		/// <summary>
		/// A one-element array whose single value is default(DnsListInputType).
		/// </summary>
		public static readonly DnsListInputType[] IgnoredValues = new DnsListInputType[1];

		public static readonly string[] DisplayNames =
			EnumHelper.GetDisplayNames(typeof(DnsListInputType), new Enum[] {default(DnsListInputType)});

		public static readonly RoutedUICommand SaveCommand =
			new RoutedUICommand(nameof(SaveCommand), nameof(SaveCommand), typeof(DnsListsPane));

		public static readonly RoutedUICommand CancelCommand =
			new RoutedUICommand(nameof(CancelCommand), nameof(CancelCommand), typeof(DnsListsPane));

		/// <summary>
		/// Every change of SelectedItem runs OnSelectedItemChanged, which re-queries commands.
		/// </summary>
		public static readonly DependencyProperty SelectedItemProperty =
			DependencyProperty.Register(nameof(SelectedItem), typeof(DnsList), typeof(DnsListsPane),
				new FrameworkPropertyMetadata(OnSelectedItemChanged));

		public static readonly DependencyProperty ChangedProperty =
			DependencyProperty.Register(nameof(Changed), typeof(bool), typeof(DnsListsPane));

		/// <summary>
		/// _defs holds the definitions and _nodes holds their List objects in the same order,
		/// filled together.
		/// </summary>
		private readonly List<DnsListDefinition> _defs = new List<DnsListDefinition>();
		private readonly ObservableCollection<DnsList> _nodes = new ObservableCollection<DnsList>();
		private readonly IDnsListManager _manager = Locator.Instance.GetInstance<IDnsListManager>();
		private readonly IDialogHelper _dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();
		private readonly IAppHub _appHub = Locator.Instance.GetInstance<IAppHub>();

		public DnsListsPane()
		{
			InitializeComponent();

			Padding = new Thickness(0);
			_listTypeComboBox.ItemsSource = EnumDescription<DnsListType>.Generate(false);
			// Points the Save command at the pane, so the pane's own CanExecute and Executed
			// handlers answer it.
			_saveButton.CommandTarget = this;

			LoadItems();
			LoadedFirstTime += OnLoadedFirstTime;
		}

		private void DeleteMenuItem_OnClick(object sender, RoutedEventArgs e)
		{
			// The context-menu delete acts on the tree's current selection and follows the same
			// path as the row's remove button.
			var item = (Libraries.Settings.DnsList) _treeView.SelectedItem;
			Remove(item);
		}
	}
}

/*
 * Hosts the application's main ribbon. It takes its services from the locator and, per content
 * pane, swaps that pane's context tabs into the ribbon. It remembers the last tab the user picked
 * and how often each tab was picked, so a pane change keeps the user's tab or opens the first
 * context tab on a first visit. Once loaded, it tracks tab selection, follows license and plugin
 * changes, and rebuilds the history and window drop-downs each time they open.
 */
using Common;
using Common.Res;
using Common.WPF;
using Prirodor.API.Reports;
using Prirodor.Base;
using Prirodor.Base.App;
using Prirodor.Base.Licensing;
using Prirodor.Base.UI;
using Prirodor.Base.Ribbons;
using Prirodor.Base.Support;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Plugins;
using Prirodor.Base.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DevComponents.WpfRibbon;
using MoreLinq;

namespace Prirodor.UI.Ribbons
{
	/// <summary>
	/// Interaction logic for MainRibbon.xaml
	/// </summary>
	public partial class MainRibbon : Ribbon
	{
		/// <summary>
		/// Id of the first ribbon item at construction, used as the fallback selection when no
		/// previous tab is left.
		/// </summary>
		private readonly Guid _homeTabId;
		/// <summary>
		/// Id of the last selected tab; set to null by OnNodeChanged when that tab is no longer
		/// among the ribbon items.
		/// </summary>
		private Guid? _prevSelectedTabId;
		/// <summary>
		/// Collection of the pane whose context tabs are currently in Items; compared by reference
		/// so the same pane's tabs are not removed and re-added.
		/// </summary>
		private ObservableCollection<RibbonTab> _contextTabs;
		private bool _ignoreSelectionChanged;
		/// <summary>
		/// Selections per tab id, counted both for user selections and for the automatic
		/// first-context-tab selection in OnNodeChanged.
		/// </summary>
		private readonly Dictionary<Guid, int> _selectTabCounts;

		private readonly ILicensesManager _licenseManager;
		private readonly IPluginsManager _pluginsManager;
		private readonly IProjectRecentFiles _projectRecentFiles;
		private readonly IEngine _engine;
		private readonly INavigation _navigation;
		private readonly IAppHub _appHub;

		private RibbonTab SelectedTab
		{
			get { return (RibbonTab)SelectedItem; }
		}

		public IEngine Engine
		{
			get { return _engine; }
		}

		public INavigation Navigation
		{
			get { return _navigation; }
		}

		public IAppHub AppHub
		{
			get { return _appHub; }
		}

		public MainRibbon()
		{
			_selectTabCounts = new Dictionary<Guid, int>();
			_licenseManager = Locator.Instance.GetInstance<ILicensesManager>();
			_pluginsManager = Locator.Instance.GetInstance<IPluginsManager>();
			_projectRecentFiles = Locator.Instance.GetInstance<IProjectRecentFiles>();
			_engine = Locator.Instance.GetInstance<IEngine>();
			_navigation = Locator.Instance.GetInstance<INavigation>();
			_appHub = Locator.Instance.GetInstance<IAppHub>();

			// Services are resolved before the XAML loads; the constructor also needs Items[0] to
			// be a RibbonTab with an Id, or the cast or GetTabId throws.
			InitializeComponent();
			UIHelper.ApplyScheme(this);

			// SelectionChanged is hooked only in OnLoaded, so selections made while the ribbon is
			// built are not counted.
			Loaded += OnLoaded;
			_appHub.Windows.CollectionChanged += CurrentWorkspacesCollectionChanged;

			this._homeTabId = GetTabId((RibbonTab)base.Items[0]);
			this._prevSelectedTabId = _homeTabId;
		}

		public void OnNodeChanged(ContentPane panel)
		{
			ObservableCollection<RibbonTab> newContextTab = panel.RibbonTabs;

			if (newContextTab.Count > 0)
			{
				// Validation runs before any change, so a pane with an id-less tab throws and
				// leaves the ribbon untouched.
				if (newContextTab.Any(tab => !RibbonTabs.GetId(tab).HasValue))
					throw new Exception("Every primary RibbonTab has to have RibbonTab.Id property set.");
			}

			// TabChanged returns early while _ignoreSelectionChanged is set. Removing and adding
			// tabs and setting SelectedItem here therefore never count as user selections.
			using (new Suspend(val => this._ignoreSelectionChanged = val))
			{
				if (newContextTab.Count > 0)
				{
					// When the same collection comes back, the tabs stay in place and only the
					// selection logic below runs.
					if (!ReferenceEquals(newContextTab, _contextTabs))
					{
						if (_contextTabs != null)
						{
							foreach (RibbonTab tab in _contextTabs)
								Items.Remove(tab);
						}

						ContextGroups.Clear();

						_contextTabs = newContextTab;

						foreach (RibbonTab tab in newContextTab)
							Items.Add(tab);

						// One context group per distinct StockColor, keeping the first tab's group
						// for each color; groups A(red), B(red), C(blue) yield A and C.
						var uniqueHeaders = newContextTab
							.Select(i => i.ContextGroup).DistinctBy(i => i.StockColor);

						ContextGroup[] newGroups = uniqueHeaders.ToArray();

						if (newGroups.Length > 0)
						{
							foreach (var group in newGroups)
								this.ContextGroups.Add(group);
						}
					}
				}
				else
				{
					// A pane without context tabs removes the previous pane's tabs and groups.
					if (_contextTabs != null && _contextTabs.Count > 0)
					{
						foreach (RibbonTab tab in _contextTabs)
							Items.Remove(tab);

						ContextGroups.Clear();

						_contextTabs = null;
					}
				}

				// The previous tab may have been a context tab of the old pane that was just
				// removed; forgetting it sends selection to the home tab or the new first context
				// tab.
				if (_prevSelectedTabId.HasValue)
				{
					Guid[] tabIds = GetTabIds();

					if (!tabIds.Contains(_prevSelectedTabId.Value))
						_prevSelectedTabId = null;
				}

				if (newContextTab.Count > 0)
				{
					// First visit wins: a first context tab selected 0 times, or a lost previous
					// tab, selects newContextTab[0] and raises its count to 1. On a later visit
					// with the previous tab still present, that tab is kept. The return still
					// disposes the Suspend.
					if (GetSelectTabCount(GetTabId(newContextTab[0])) == 0 || !_prevSelectedTabId.HasValue)
					{
						SelectedItem = newContextTab[0];
						_prevSelectedTabId = GetTabId(SelectedTab);
						IncreaseSelectTabCount(this._prevSelectedTabId.Value);
						return;
					}
				}

				SelectedItem = GetTab(_prevSelectedTabId ?? this._homeTabId);
			}
		}

		void OnLoaded(object sender, RoutedEventArgs e)
		{
			if (WpfHelper.IsInDesignMode(this)) return;

			SelectionChanged += TabChanged;

			SetupProjectRecentFiles();

			_licenseManager.Changed += new EventHandler(LicenseChanged);
			SetupLicense();

			SetupPluginMenus();
			_pluginsManager.PluginsChanged += new EventHandler(PluginsChanged);

			_backQuickAccessButton.Items.Add(CreateEmptyHistoryPanel());
			_forwardQuickAccessButton.Items.Add(CreateEmptyHistoryPanel());
		}

		/// <summary>
		/// Non-tab items are skipped; a tab without an Id makes GetTabId throw.
		/// </summary>
		private Guid[] GetTabIds()
		{
			var tabIds = new List<Guid>();

			foreach (object item in Items)
			{
				var tab = (item as RibbonTab);

				if (tab != null)
				{
					Guid tabId = GetTabId(tab);
					tabIds.Add(tabId);
				}
			}

			return tabIds.ToArray();
		}

		/// <summary>
		/// Returns null when no tab has the id; a missing id throws.
		/// </summary>
		private RibbonTab GetTab(Guid? id)
		{
			if (!id.HasValue)
				throw new ArgumentNullException("id");

			foreach (object item in Items)
			{
				var tab = (item as RibbonTab);

				if (tab != null)
				{
					Guid tabId = GetTabId(tab);

					if ((id == tabId))
						return tab;
				}
			}

			return null;
		}

		private static Guid GetTabId(RibbonTab tab)
		{
			return RibbonTabs.GetId(tab).Value;
		}

		/// <summary>
		/// Returns 0 for a null id or a tab never counted.
		/// </summary>
		private int GetSelectTabCount(Guid? id)
		{
			int x;

			if (id.HasValue && _selectTabCounts.TryGetValue(id.Value, out x))
				return x;

			return 0;
		}

		private void IncreaseSelectTabCount(Guid id)
		{
			if (_selectTabCounts.ContainsKey(id))
				_selectTabCounts[id]++;
			else
				_selectTabCounts.Add(id, 1);
		}

		private void TabChanged(object sender, SelectionChangedEventArgs e)
		{
			// Set during OnNodeChanged, so programmatic tab swaps do not overwrite the user's
			// choice.
			if (this._ignoreSelectionChanged)
				return;

			_prevSelectedTabId = GetTabId(SelectedTab);
			IncreaseSelectTabCount(this._prevSelectedTabId.Value);
		}

		private void HelpMenuItem_Click(object sender, RoutedEventArgs e)
		{
			// Uses the knowledge base page when the selected node has no help URL.
			ApplicationLinks.Open(this.Navigation.SelectedNode.HelpUrl ?? PermalinkUrl.KnowledgeBase_UserInterface);
		}

		private void BackButton_PopupOpened(object sender, EventArgs e)
		{
			// The list is rebuilt on every open and holds at most 10 entries. Each entry passes
			// its position in BackHistory as the command parameter.
			var button = (ButtonDropDown)sender;
			button.Items.Clear();

			if (this.Navigation.NavigationManager.CanGoBack)
			{
				int index = 0;

				foreach (Node node in this.Navigation.NavigationManager.BackHistory.Take(10))
				{
					button.Items.Add(CreateNavigationHistoryItem(node, this.Navigation.NavigateBackCommand, index));
					index++;
				}
			}
			else
			{
				button.Items.Add(CreateEmptyHistoryPanel());
			}
		}

		private void ForwardButton_PopupOpened(object sender, EventArgs e)
		{
			// Same as the back list, over ForwardHistory with the forward command.
			var button = (ButtonDropDown)sender;
			button.Items.Clear();

			if (this.Navigation.NavigationManager.CanGoForward)
			{
				int index = 0;

				foreach (Node node in this.Navigation.NavigationManager.ForwardHistory.Take(10))
				{
					button.Items.Add(CreateNavigationHistoryItem(node, this.Navigation.NavigateForwardCommand, index));
					index++;
				}
			}
			else
			{
				button.Items.Add(CreateEmptyHistoryPanel());
			}
		}

		/// <summary>
		/// Disabled placeholder shown when there is no history, including before the first open.
		/// </summary>
		private static ButtonDropDown CreateEmptyHistoryPanel()
		{
			return new ButtonDropDown
			{
				Header = CommonResources.Help_NoHistory,
				IsEnabled = false,
			};
		}

		private static ButtonDropDown CreateNavigationHistoryItem(Node node, ICommand navHandler, int index)
		{
			var down = new ButtonDropDown
			{
				Header = node.ToString(),
				Image = node.Icon.HasValue ? node.Icon.Value.ToImage() : null,
				Command = navHandler,
				CommandParameter = index,
				Style = UIHelper.GetStyle(AppStyle.RibbonMenuItem),
			};

			return down;
		}

		private void PluginsChanged(object sender, EventArgs e)
		{
			SetupPluginMenus();
		}

		/// <summary>
		/// Clears and rebuilds the report items, built-in plugins first; a separator is added only
		/// when external plugins exist.
		/// </summary>
		private void SetupPluginMenus()
		{
			// Reporting

			_reportsRibbonPanel.Items.Clear();

			PluginWrapper<ReportPlugin>[] buildinPlugins = _pluginsManager.GetBuildinPlugins<ReportPlugin>(true);
			SetupReportMenus(buildinPlugins);

			PluginWrapper<ReportPlugin>[] externalPlugins = _pluginsManager.GetExternalPlugins<ReportPlugin>(true);

			if (externalPlugins.Length > 0)
			{
				_reportsRibbonPanel.Items.Add(new Separator());
				SetupReportMenus(externalPlugins);
			}
		}

		private void SetupReportMenus(PluginWrapper<ReportPlugin>[] plugins)
		{
			foreach (PluginWrapper<ReportPlugin> plugin in plugins)
			{
				// Each item runs Engine.RunReportCommand with the plugin identifier. The tooltip
				// shows to the right, with a separate text for the disabled state.
				var menuItem = new ButtonDropDown();
				menuItem.Header = plugin.Metadata.Name;
				menuItem.Command = this.Engine.RunReportCommand;
				menuItem.CommandParameter = plugin.Metadata.Identifier;
				menuItem.Style = UIHelper.GetStyle(AppStyle.RibbonMenuItem);
				ToolTipService.SetPlacement(menuItem, System.Windows.Controls.Primitives.PlacementMode.Right);

				menuItem.ToolTip = new RibbonToolTip
				{
					Header = plugin.Metadata.Name,
					Text = plugin.Metadata.Description,
					DisabledText = CommonResources.Help_Disabled_AnalysisData,
				};

				_reportsRibbonPanel.Items.Add(menuItem);
			}
		}

		private void LicenseChanged(object sender, EventArgs e)
		{
			SetupLicense();
		}

		private void SetupLicense()
		{
			// Upgrade follows IsFree. Load license and licensing follow IsTrial, and change
			// license follows the inverse of IsTrial, with Collapsed as the hidden value.
			_upgradeMenuItem.Visibility = _licenseManager.IsFree.ToVisibility(Visibility.Collapsed);
			_loadLicenseMenuItem.Visibility = _licenseManager.IsTrial.ToVisibility(Visibility.Collapsed);
			_licensingMenuItem.Visibility = _licenseManager.IsTrial.ToVisibility(Visibility.Collapsed);
			_changeLicenseMenuItem.Visibility = _licenseManager.IsTrial.ToVisibilityInverted(Visibility.Collapsed);
		}

		private void CurrentWorkspacesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Keeps a single empty MenuItem while windows exist; the real entries are built in
			// WindowsButton_PopupOpened.
			this._windowsButton.Items.Clear();

			if (AppHub.Windows.Count > 0)
			{
				this._windowsButton.Items.Add(new MenuItem());
			}
		}

		void WindowsButton_PopupOpened(object sender, EventArgs e)
		{
			this._windowsButton.Items.Clear();

			if (AppHub.Windows.Count > 0)
			{
				// One entry per open window, titled with up to 80 characters plus "...", which
				// activates that window.
				foreach (Window window in AppHub.Windows)
				{
					this._windowsButton.Items.Add(new ButtonDropDown
					{
						Header = TextHelper.CutToLength(window.Title, 80, "..."),
						Image = CreateIcon(window.Icon),
						Style = UIHelper.GetStyle(AppStyle.RibbonMenuItem),
						Command = AppCommands.ActivateWindow,
						CommandParameter = window,
					});
				}
			}
		}

		private static object CreateIcon(ImageSource icon)
		{
			// Window icons are shown at 16 by 16.
			var image = new System.Windows.Controls.Image
			{
				Source = icon,
				Style = UIHelper.GetStyle(AppStyle.Image),
				Width = 16,
				Height = 16
			};

			return image;
		}

		private void SetupProjectRecentFiles()
		{
			// The recent files control is filled by the recent-files service, which receives the
			// engine.
			_projectRecentFiles.SetupRecentFiles(_recentFilesControl, this.Engine);
		}

		private void MyHub_Click(object sender, RoutedEventArgs e)
		{
			// Opens the feedback window for the window that contains this ribbon.
			FeedbackWindow.Open(Window.GetWindow(this));
		}
	}
}

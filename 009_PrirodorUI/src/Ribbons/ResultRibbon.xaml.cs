/*
 * A WPF ribbon tab that turns the selected result object and an attached grid or tree into enabled
 * or disabled actions. Setting Item runs LoadFromItem, which clears all derived state (page id,
 * target URL, source positions, link checks, download property) and rebuilds it by testing the
 * item against several types and interfaces; each command's CanExecute handler reads those flags.
 * Setting DataGrid or TreeView binds ItemsSource one-way from that control, and each change of it
 * recomputes ItemsSourceCount, which gates the table commands. Extra ribbon items from the three
 * public collections are moved into the bars once, on the first Loaded event.
 */
using Prirodor.API;
using Prirodor.API.Analysis;
using Prirodor.API.Export;
using Prirodor.API.LinksChecking;
using Prirodor.Base;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.Export;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Base.Net;
using Prirodor.Base.App;
using Prirodor.Base.UI;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.LinksChecking;
using Prirodor.Libraries.Load;
using Prirodor.Libraries.Projects;
using Prirodor.UI.Dialogs;
using Common;
using Common.Res;
using Common.WPF;
using Common.WPF.Converters;
using DevComponents.WPF.Controls;
using DevComponents.WpfRibbon;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using RelayCommand = Common.WPF.RelayCommand;
using Collection = System.Collections.ObjectModel.Collection<System.Windows.UIElement>;
using DataFilters = Prirodor.Base.DataFilters;
using CommonResources = Common.Res.CommonResources;

namespace Prirodor.UI.Ribbons
{
	/// <summary>
	/// Вкладка "Результат".
	/// </summary>
	public partial class ResultRibbon : RibbonTab
	{
		/// <summary>
		/// Every change of Item calls LoadFromItem, so assigning the same object again does not
		/// re-run it, because WPF raises no change for an equal value.
		/// </summary>
		public static readonly DependencyProperty ItemProperty =
			DependencyProperty.Register(nameof(Item), typeof(object), typeof(ResultRibbon), new PropertyMetadata(OnItemChanged));
		/// <summary>
		/// A non-null value lets navigation work for a page even when the item has no source
		/// positions, and makes the navigate button use the big style.
		/// </summary>
		public static readonly DependencyProperty DetailedViewProperty =
			DependencyProperty.Register(nameof(DetailedView), typeof(DetailedView?), typeof(ResultRibbon));

		/// <summary>
		/// A change calls LoadFromDataGrid, which throws InvalidOperationException if the grid is
		/// cleared to null while the table bar is visible.
		/// </summary>
		public static readonly DependencyProperty DataGridProperty =
			DependencyProperty.Register(nameof(DataGrid), typeof(AdvGrid), typeof(ResultRibbon), new PropertyMetadata(OnDataGridChanged));
		public static readonly DependencyProperty TreeViewProperty =
			DependencyProperty.Register(nameof(TreeView), typeof(AdvTree), typeof(ResultRibbon), new PropertyMetadata(OnTreeViewChanged));
		/// <summary>
		/// Both visibility flags default to true; when one is false, the matching loader returns
		/// before touching any derived state.
		/// </summary>
		public static readonly DependencyProperty IsTableBarVisibleProperty =
			DependencyProperty.Register(nameof(IsTableBarVisible), typeof(bool), typeof(ResultRibbon), new PropertyMetadata(true));
		public static readonly DependencyProperty IsResultBarVisibleProperty =
			DependencyProperty.Register(nameof(IsResultBarVisible), typeof(bool), typeof(ResultRibbon), new PropertyMetadata(true));
		public static readonly DependencyProperty GroupingEnabledProperty =
			DependencyProperty.Register(nameof(GroupingEnabled), typeof(bool), typeof(ResultRibbon));


		/// <summary>
		/// Private flags recomputed on each Item change and read by the command CanExecute
		/// handlers; they start false and are reset to false at the top of LoadFromItem.
		/// </summary>
		private static readonly DependencyProperty NavigationEnabledProperty =
			DependencyProperty.Register(nameof(NavigationEnabled), typeof(bool), typeof(ResultRibbon));
		private static readonly DependencyProperty DownloadEnabledProperty =
			DependencyProperty.Register(nameof(DownloadEnabled), typeof(bool), typeof(ResultRibbon));
		private static readonly DependencyProperty OpenEnabledProperty =
			DependencyProperty.Register(nameof(OpenEnabled), typeof(bool), typeof(ResultRibbon));
		private static readonly DependencyProperty ExportEnabledProperty =
			DependencyProperty.Register(nameof(ExportEnabled), typeof(bool), typeof(ResultRibbon));

		/// <summary>
		/// Zero means no page is known; navigation needs a value above zero.
		/// </summary>
		private static readonly DependencyProperty PageIdProperty =
			DependencyProperty.Register(nameof(PageId), typeof(int), typeof(ResultRibbon));
		private static readonly DependencyProperty SourcePositionsProperty =
			DependencyProperty.Register(nameof(SourcePositions), typeof(IHasSourcePositions), typeof(ResultRibbon));

		/// <summary>
		/// Link checks to re-run; null or an empty list both disable the recheck command.
		/// </summary>
		private static readonly DependencyProperty LinkChecksProperty =
			DependencyProperty.Register(nameof(LinkChecks), typeof(List<ILinkCheck>), typeof(ResultRibbon));
		/// <summary>
		/// The first exportable property of the item that has a download type, used by the built-in
		/// download path.
		/// </summary>
		private static readonly DependencyProperty DownloadPropertyProperty =
			DependencyProperty.Register(nameof(DownloadProperty), typeof(ExportProperty), typeof(ResultRibbon));

		private static readonly DependencyProperty TargetUrlProperty =
			DependencyProperty.Register(nameof(TargetUrl), typeof(string), typeof(ResultRibbon));

		/// <summary>
		/// Has no public setter; its value arrives only through the binding set up in
		/// LoadFromDataGrid or LoadFromTreeView.
		/// </summary>
		private static readonly DependencyProperty ItemsSourceProperty =
			DependencyProperty.Register(nameof(ItemsSource), typeof(IEnumerable), typeof(ResultRibbon), new PropertyMetadata(OnItemsSourceChanged));
		private static readonly DependencyProperty ItemsSourceCountProperty =
			DependencyProperty.Register(nameof(ItemsSourceCount), typeof(int), typeof(ResultRibbon));
		private static readonly DependencyProperty ItemsFilterableProperty =
			DependencyProperty.Register(nameof(ItemsFilterable), typeof(bool), typeof(ResultRibbon));

		/// <summary>
		/// Mirrors the grid's data filter panel state so the filter button can toggle it.
		/// </summary>
		private static readonly DependencyProperty IsDataFilterOpenProperty =
			DependencyProperty.Register(nameof(IsDataFilterOpen), typeof(bool), typeof(ResultRibbon));

		public static readonly DependencyProperty CanNavigateToBrowserProperty =
			DependencyProperty.Register(nameof(CanNavigateToBrowser), typeof(bool), typeof(ResultRibbon));

		/// <summary>
		/// Backing fields for the commands, each created on first access of its property and then
		/// reused.
		/// </summary>
		RelayCommand mNavigateCommand;
		RelayCommand mOpenCommand;
		RelayCommand mRecheckCommand;
		RelayCommand mDownloadCommand;
		RelayCommand mExportCommand;
		RelayCommand mExportTableCommand;
		RelayCommand mFilterTableCommand;
		RelayCommand mExpandGroupsCommand;
		RelayCommand mCollapseGroupsCommand;

		/// <summary>
		/// Filled by the host before the first Loaded event; OnRibbonLoaded moves the items into
		/// the bars.
		/// </summary>
		readonly Collection mResultBarItems;
		readonly Collection mTableBarItems;
		readonly Collection mNewBarItems;
		/// <summary>
		/// Set after the first Loaded so later Loaded events do not add the same elements to a bar
		/// a second time.
		/// </summary>
		bool mIsBarsLoaded;
		/// <summary>
		/// Once set by SetPageId, LoadFromItem stops resetting PageId to zero before it inspects
		/// the item.
		/// </summary>
		bool mUpdatingPageId;

		/// <summary>
		/// Services resolved from the locator in the constructor and held for the lifetime of the
		/// tab.
		/// </summary>
		readonly INetProvider mNetProvider;
		readonly IAppHub mAppHub;
		readonly ISiteAnalyzer mSiteAnalyzer;
		readonly ITaskWorkerFactory mTaskWorkerFactory;

		/// <summary>
		/// When any handler is attached, download is enabled for every non-null item and the
		/// handler replaces the built-in download.
		/// </summary>
		public event EventHandler CustomDownload;

		public object Item
		{
			get { return GetValue(ItemProperty); }
			set { SetValue(ItemProperty, value); }
		}

		public DetailedView? DetailedView
		{
			get { return GetValue(DetailedViewProperty) as DetailedView?; }
			set { SetValue(DetailedViewProperty, value); }
		}
		public AdvGrid DataGrid
		{
			get { return GetValue(DataGridProperty) as AdvGrid; }
			set { SetValue(DataGridProperty, value); }
		}
		public AdvTree TreeView
		{
			get { return GetValue(TreeViewProperty) as AdvTree; }
			set { SetValue(TreeViewProperty, value); }
		}

		public Collection ResultBarItems
		{
			get { return mResultBarItems; }
		}
		public Collection TableBarItems
		{
			get { return mTableBarItems; }
		}
		public Collection NewBarItems
		{
			get { return mNewBarItems; }
		}
		public bool IsTableBarVisible
		{
			get { return (bool)GetValue(IsTableBarVisibleProperty); }
			set { SetValue(IsTableBarVisibleProperty, value); }
		}
		public bool IsResultBarVisible
		{
			get { return (bool)GetValue(IsResultBarVisibleProperty); }
			set { SetValue(IsResultBarVisibleProperty, value); }
		}
		public bool GroupingEnabled
		{
			get { return (bool)GetValue(GroupingEnabledProperty); }
			set { SetValue(GroupingEnabledProperty, value); }
		}

		bool NavigationEnabled
		{
			get { return (bool)GetValue(NavigationEnabledProperty); }
			set { SetValue(NavigationEnabledProperty, value); }
		}
		bool DownloadEnabled
		{
			get { return (bool)GetValue(DownloadEnabledProperty); }
			set { SetValue(DownloadEnabledProperty, value); }
		}
		bool OpenEnabled
		{
			get { return (bool)GetValue(OpenEnabledProperty); }
			set { SetValue(OpenEnabledProperty, value); }
		}
		bool ExportEnabled
		{
			get { return (bool)GetValue(ExportEnabledProperty); }
			set { SetValue(ExportEnabledProperty, value); }
		}

		int PageId
		{
			get { return (int)GetValue(PageIdProperty); }
			set { SetValue(PageIdProperty, value); }
		}
		IHasSourcePositions SourcePositions
		{
			get { return GetValue(SourcePositionsProperty) as IHasSourcePositions; }
			set { SetValue(SourcePositionsProperty, value); }
		}

		List<ILinkCheck> LinkChecks
		{
			get { return GetValue(LinkChecksProperty) as List<ILinkCheck>; }
			set { SetValue(LinkChecksProperty, value); }
		}
		ExportProperty DownloadProperty
		{
			get { return GetValue(DownloadPropertyProperty) as ExportProperty; }
			set { SetValue(DownloadPropertyProperty, value); }
		}

		string TargetUrl
		{
			get { return GetValue(TargetUrlProperty) as string; }
			set { SetValue(TargetUrlProperty, value); }
		}


		IEnumerable ItemsSource
		{
			get { return GetValue(ItemsSourceProperty) as IEnumerable; }
		}
		int ItemsSourceCount
		{
			get { return (int)GetValue(ItemsSourceCountProperty); }
			set { SetValue(ItemsSourceCountProperty, value); }
		}
		bool ItemsFilterable
		{
			get { return (bool)GetValue(ItemsFilterableProperty); }
			set { SetValue(ItemsFilterableProperty, value); }
		}

		bool IsDataFilterOpen
		{
			get { return (bool)GetValue(IsDataFilterOpenProperty); }
			set { SetValue(IsDataFilterOpenProperty, value); }
		}


		public bool CanNavigateToBrowser
		{
			get { return (bool)GetValue(CanNavigateToBrowserProperty); }
			set { SetValue(CanNavigateToBrowserProperty, value); }
		}

		public RelayCommand NavigateCommand
		{
			// The command re-queries CanExecute through its delegate, so it reflects the current
			// NavigationEnabled value.
			get { return mNavigateCommand ?? (mNavigateCommand = new RelayCommand(OnNavigateCommandExecuted, OnNavigateCommandCanExecute)); }
		}
		public RelayCommand OpenCommand
		{
			get { return mOpenCommand ?? (mOpenCommand = new RelayCommand(OnOpenCommandExecuted, OnOpenCommandCanExecute)); }
		}
		public RelayCommand RecheckCommand
		{
			get { return mRecheckCommand ?? (mRecheckCommand = new RelayCommand(OnRecheckCommandExecuted, OnRecheckCommandCanExecute)); }
		}
		public RelayCommand DownloadCommand
		{
			get { return mDownloadCommand ?? (mDownloadCommand = new RelayCommand(OnDownloadCommandExecuted, OnDownloadCommandCanExecute)); }
		}
		public RelayCommand ExportCommand
		{
			get { return mExportCommand ?? (mExportCommand = new RelayCommand(OnExportCommandExecuted, OnExportCommandCanExecute)); }
		}
		public RelayCommand ExportTableCommand
		{
			get { return mExportTableCommand ?? (mExportTableCommand = new RelayCommand(OnExportTableCommandExecuted, OnExportTableCommandCanExecute)); }
		}
		public RelayCommand FilterTableCommand
		{
			get { return mFilterTableCommand ?? (mFilterTableCommand = new RelayCommand(OnFilterTableCommandExecuted, OnFilterTableCommandCanExecute)); }
		}
		public RelayCommand ExpandGroupsCommand
		{
			get { return mExpandGroupsCommand ?? (mExpandGroupsCommand = new RelayCommand(OnExpandGroupsCommandExecuted, OnExpandGroupsCommandCanExecute)); }
		}
		public RelayCommand CollapseGroupsCommand
		{
			get { return mCollapseGroupsCommand ?? (mCollapseGroupsCommand = new RelayCommand(OnCollapseGroupsCommandExecuted, OnCollapseGroupsCommandCanExecute)); }
		}

		/// <summary>
		/// The collections exist before InitializeComponent so that markup can add items to them;
		/// RefreshBrowsers runs after it because it fills _openButton, which InitializeComponent
		/// creates.
		/// </summary>
		public ResultRibbon()
		{
			mResultBarItems = new Collection();
			mTableBarItems = new Collection();
			mNewBarItems = new Collection();

			mNetProvider = Locator.Instance.GetInstance<INetProvider>();
			mAppHub = Locator.Instance.GetInstance<IAppHub>();
			mSiteAnalyzer = Locator.Instance.GetInstance<ISiteAnalyzer>();
			mTaskWorkerFactory = Locator.Instance.GetInstance<ITaskWorkerFactory>();

			InitializeComponent();
			// Lets AppCommands.OpenUrl, raised from inside the tab, open TargetUrl with the same
			// browser rules as OpenCommand.
			CommandBindings.Add(new CommandBinding(AppCommands.OpenUrl, OnOpenUrlCommandExecuted));
			RefreshBrowsers();
			Loaded += OnRibbonLoaded;
		}

		/// <summary>
		/// Call this before assigning Item to keep a page id: the page id survives the reset in
		/// LoadFromItem, although a PageItem with a page still overwrites it.
		/// </summary>
		public void SetPageId(int id)
		{
			mUpdatingPageId = true;
			PageId = id;
		}

		void OnRibbonLoaded(object sender, RoutedEventArgs e)
		{
			if (mIsBarsLoaded)
				return;

			foreach (var item in TableBarItems)
			{
				// Binds IsEnabled to Item through NotNullToBooleanConverter, so the added elements
				// are disabled whenever no item is selected.
				WpfHelper.SetupBinding(item, UIElement.IsEnabledProperty,
					ReflectionHelper<ResultRibbon>.GetPath(x => x.Item), this, BindingMode.OneWay, NotNullToBooleanConverter.Instance);

				_tableBar.Items.Add(item);
			}
			foreach (var item in ResultBarItems)
			{
				WpfHelper.SetupBinding(item, UIElement.IsEnabledProperty,
					ReflectionHelper<ResultRibbon>.GetPath(x => x.Item), this, BindingMode.OneWay, NotNullToBooleanConverter.Instance);

				_resultBar.Items.Add(item);
			}
			// An extra bar is created only when there are new items, so an empty collection adds
			// nothing to the panel.
			if (NewBarItems.Count > 0)
			{
				RibbonBar bar = new RibbonBar()
				{
					Style = UIHelper.GetStyle(AppStyle.Ribbon)
				};
				_panel.Children.Add(bar);

				foreach (var item in NewBarItems)
				{
					bar.Items.Add(item);
				}
			}

			mIsBarsLoaded = true;
		}



		/// <summary>
		/// Runs on every Item change: resets, then sets each flag from what the item implements;
		/// later checks can overwrite values set by earlier ones.
		/// </summary>
		void LoadFromItem()
		{
			// With the result bar hidden, nothing is reset and DataContext keeps its previous
			// value.
			if (!IsResultBarVisible)
				return;

			DataContext = Item;
			NavigationEnabled = false;
			DownloadEnabled = false;
			OpenEnabled = false;
			ExportEnabled = false;
			TargetUrl = null;

			if (!mUpdatingPageId)
				PageId = 0;
			SourcePositions = null;
			LinkChecks = null;
			DownloadProperty = null;

			// The style is reset to the medium split button on each change; only the case below
			// switches it to the big one.
			_navigateButton.Style = UIHelper.GetStyle(AppStyle.RibbonMediumSplitButton);

			if (Item != null)
			{
				// Страница
				var pageItem = Item as PageItem;
				// A PageItem without a Page leaves PageId and TargetUrl unchanged.
				if (pageItem?.Page != null)
				{
					PageId = pageItem.Page.Id;
					TargetUrl = pageItem.PageUrl;
				}

				// Ограничение
				var restriction = Item as SiteRestriction;
				if (restriction != null)
				{
					TargetUrl = restriction.Url;
				}

				// Есть позиции в исходном коде
				var hasSourcePos = Item as IHasSourcePositions;
				if (hasSourcePos != null)
				{
					SourcePositions = hasSourcePos;
				}

				// Есть ссылки
				var hasLinks = Item as IHasLinks;
				if (hasLinks != null)
				{
					// Link entries with no check are dropped; if none remain, the list is empty
					// and recheck stays disabled.
					LinkChecks = hasLinks.Links.Select(x => x.LinkCheck).Where(x => x != null).ToList();
				}

				// Есть проверка ссылок
				var hasLinkCheck = Item as IHasLinkCheck;
				// Overrides the list built from IHasLinks; an object that is also an ILinkCheck is
				// overridden again below, ending with a list holding just itself.
				if (hasLinkCheck?.LinkCheck != null)
				{
					LinkChecks = new List<ILinkCheck>(new[] { hasLinkCheck.LinkCheck });
				}

				// Проверка ссылок
				var linkCheck = Item as ILinkCheck;
				if (linkCheck != null)
				{
					LinkChecks = new List<ILinkCheck>(new[] { linkCheck });
				}

				// Объект можно сохранить/отправить
				if (Item is IExportable)
				{
					ExportEnabled = true;

					// The comparison is on the exact type, so PageItem itself never gets a
					// download property while types derived from it still do.
					if (Item.GetType() != typeof(PageItem))
					{
						// Searches the item's export properties recursively and takes the first
						// that declares a download type; if none does, download stays disabled
						// unless CustomDownload is set.
						var properties = ExportPropertiesHelper.GetByType(Item.GetType())
							.GetItemsRecursive();
						DownloadProperty = properties.FirstOrDefault(x => x.DownloadType.HasValue);

						if (DownloadProperty != null)
							DownloadEnabled = true;
					}
				}
				if (CustomDownload != null)
					DownloadEnabled = true;


				// Можно показать в итогах сайта
				if (PageId > 0)
				{
					// Example: PageId 5, no source positions and DetailedView set give the big
					// button; with two positions the button stays medium.
					if (SourcePositions == null || SourcePositions.SourcePositions.Length == 0)
					{
						if (DetailedView.HasValue)
							_navigateButton.Style = UIHelper.GetStyle(AppStyle.RibbonBigSplitButton);
					}
				}

				// Можно открыть в диалоге просмотра
				if (PageId > 0)
				{
					// Navigation needs a page and either at least one source position or a
					// detailed view to open.
					if ((SourcePositions != null && SourcePositions.SourcePositions.Length > 0) || DetailedView != null)
						NavigationEnabled = true;
				}

				// Возможность открытия во внешнем окне
				if (!string.IsNullOrEmpty(TargetUrl))
				{
					OpenEnabled = true;
				}
			}
		}

		static void OnItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((ResultRibbon)d).LoadFromItem();
		}



		bool OnNavigateCommandCanExecute(object p)
		{
			return NavigationEnabled;
		}
		void OnNavigateCommandExecuted(object p)
		{
			// A SitePageViewTarget passed as the parameter picks the view; any other parameter,
			// including null, falls back to the hub's default target.
			SitePageViewTarget target = p as SitePageViewTarget? ?? mAppHub.DefaultViewTarget;
			// Source positions take precedence: the page opens at the first position's stream
			// offset; otherwise the detailed result view opens.
			if (SourcePositions != null && SourcePositions.SourcePositions.Length > 0)
			{
				var firstPosition = Helper.GetSourcePosition(SourcePositions);
				if (firstPosition != null)
					mAppHub.View(PageId, target, firstPosition.StreamPosition);
			}
			else
				mAppHub.NavigateResult(PageId, DetailedView);
		}

		bool OnOpenCommandCanExecute(object p)
		{
			return OpenEnabled;
		}
		/// <summary>
		/// A Browser parameter opens the URL in that browser; any other parameter, as from the
		/// all-browsers menu item which sets none, opens it in each installed browser in turn.
		/// </summary>
		void OnOpenCommandExecuted(object p)
		{
			if (p is Browser browser)
				NetHelper.OpenUrl(TargetUrl, browser);
			else
			{
				foreach (var item in AppHelper.InstalledBrowsers)
					NetHelper.OpenUrl(TargetUrl, item);
			}
		}
		void OnOpenUrlCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			if (e.Parameter is Browser browser)
				NetHelper.OpenUrl(TargetUrl, browser);
			else
			{
				foreach (var item in AppHelper.InstalledBrowsers)
					NetHelper.OpenUrl(TargetUrl, item);
			}
		}
		/// <summary>
		/// Builds the open button's drop-down: one item per installed browser carrying that browser
		/// as the command parameter. Example: three browsers give three items, a separator and an
		/// all-browsers item; a single browser gives just its own item.
		/// </summary>
		void RefreshBrowsers()
		{
			_openButton.Items.Clear();

			ButtonDropDown button;
			foreach (var item in AppHelper.InstalledBrowsers)
			{
				button = new ButtonDropDown();
				button.Style = UIHelper.GetStyle(AppStyle.RibbonMenuItem);
				button.Header = item.Name;
				button.Command = OpenCommand;
				button.CommandParameter = item;
				var image = item.GetIcon();
				// Browser icons are forced to 16 by 16 so they match the vector icon used for the
				// all-browsers item.
				image.Width = 16;
				image.Height = 16;
				button.Image = image;
				button.ToolTip = TextHelper.StringFormat(CommonResources.Help_OpenIn, button.Header);
				ToolTipService.SetInitialShowDelay(button, UIHelper.ToolTipInitialShowDelay);
				_openButton.Items.Add(button);
			}
			if (AppHelper.InstalledBrowsers.Length > 1)
			{
				_openButton.Items.Add(new Separator());

				button = new ButtonDropDown();
				button.Style = UIHelper.GetStyle(AppStyle.RibbonMenuItem);
				button.Header = CommonResources.Title_AllBrowsers;
				button.Image = VectorIcons.ToImage(VectorIcon.Browser, VectorIconSize.S16);
				button.Command = OpenCommand;
				button.ToolTip = CommonResources.Help_OpenInAllBrowsers;
				ToolTipService.SetInitialShowDelay(button, UIHelper.ToolTipInitialShowDelay);
				_openButton.Items.Add(button);
			}
		}

		bool OnRecheckCommandCanExecute(object p)
		{
			return LinkChecks != null && LinkChecks.Count > 0;
		}
		/// <summary>
		/// Starts the recheck of the current list without awaiting it; the command returns at once.
		/// </summary>
		void OnRecheckCommandExecuted(object p)
		{
			mSiteAnalyzer.LinkCheckManager.RecheckAsync(LinkChecks, null);
		}

		bool OnDownloadCommandCanExecute(object p)
		{
			return DownloadEnabled;
		}
		/// <summary>
		/// A CustomDownload handler takes over completely. Otherwise DownloadProperty is set,
		/// because DownloadEnabled was only raised for it, and its value on Item decides the path.
		/// </summary>
		void OnDownloadCommandExecuted(object p)
		{
			if (OnCustomDownload())
				return;

			var value = DownloadProperty.Property.GetValue(Item);

			// Download context
			if (DownloadProperty.DownloadType == DownloadType.Context)
			{
				// Resolves the value to one URL; a null result, such as an empty array or a
				// cancelled choice, ends the download silently.
				var url = GetLinkAbsoluteUrl(value);
				if (url == null)
					return;

				// The Uri constructor throws UriFormatException for a string that is not an
				// absolute URI.
				Uri uri = new Uri(url);
				UIHelper.DownloadWithDialog(mNetProvider, mTaskWorkerFactory, uri, CommonResources.FileDialog_Download);
			}
			// Save as
			else
			{
				// Otherwise the value is saved as text to a file chosen in a save dialog, seeded
				// with the property's file name; null is written as an empty string and the saved
				// file is then selected in the file explorer.
				mTaskWorkerFactory
					.Create(CommonResources.Title_Download)
					.SaveFileDialog(LocationGroup.Download, CommonResources.FileDialog_SaveFileAs, DialogFilters.All, DownloadProperty.DownloadFileName)
					.DoSaveWork((string)value ?? string.Empty)
					.SelectInFileExplorer()
					.Run();
			}
		}
		/// <summary>
		/// Accepts a Link, an array of links or a plain URL string; any other type throws
		/// NotSupportedException naming that type.
		/// </summary>
		static string GetLinkAbsoluteUrl(object value)
		{
			if (value is Link link)
				return link.AbsoluteUrl;

			var links = value as Link[];
			if (links != null)
			{
				// With several links the user picks one. A single-element array is used directly.
				// An empty array yields null, so the download stops.
				if (links.Length > 1)
					return ChooseUrlDialog.Choose(links)?.AbsoluteUrl;
				else
					return links.FirstOrDefault()?.AbsoluteUrl;
			}

			var url = value as string;
			if (url != null)
				return url;

			throw new NotSupportedException($@"Несоответствие типов: {value.GetType()}");
		}

		/// <summary>
		/// Returns true when at least one handler was invoked, telling the caller to skip the
		/// built-in download.
		/// </summary>
		bool OnCustomDownload()
		{
			if (CustomDownload != null)
			{
				CustomDownload(this, EventArgs.Empty);
				return true;
			}
			else
				return false;
		}

		bool OnExportCommandCanExecute(object p)
		{
			return ExportEnabled;
		}
		/// <summary>
		/// Opens the export dialog for the single selected item, with null as its first argument.
		/// </summary>
		void OnExportCommandExecuted(object p)
		{
			ObjectExportDialog.Open(null, Item);
		}

		/// <summary>
		/// Expand and collapse are gated by the row count, not by GroupingEnabled, so they stay
		/// enabled for an ungrouped grid with rows.
		/// </summary>
		bool OnExpandGroupsCommandCanExecute(object p)
		{
			return ItemsSourceCount > 0;
		}
		void OnExpandGroupsCommandExecuted(object p)
		{
			// Applies the expand or collapse to the attached DataGrid only, not to a TreeView.
			UIHelper.ChangeGroupExpand(DataGrid, true);
		}

		bool OnCollapseGroupsCommandCanExecute(object p)
		{
			return ItemsSourceCount > 0;
		}
		void OnCollapseGroupsCommandExecuted(object p)
		{
			UIHelper.ChangeGroupExpand(DataGrid, false);
		}

		bool OnExportTableCommandCanExecute(object p)
		{
			return ItemsSourceCount > 0;
		}
		/// <summary>
		/// Exports the whole bound collection of the grid or tree.
		/// </summary>
		void OnExportTableCommandExecuted(object p)
		{
			CollectionExportDialog.Open(ItemsSource, null);
		}

		/// <summary>
		/// Enabled whenever a grid is attached, even one whose ItemsFilterable is false.
		/// </summary>
		bool OnFilterTableCommandCanExecute(object p)
		{
			return DataGrid != null;
		}
		void OnFilterTableCommandExecuted(object p)
		{
			// Toggles relative to the last state recorded by OnFilterIsOpenChanged.
			DataFilters.DataFiltering.SetIsOpen(DataGrid, !IsDataFilterOpen);
		}

		static void OnDataGridChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((ResultRibbon)d).LoadFromDataGrid();
		}
		/// <summary>
		/// Sets up the table state for a newly attached grid: filterability, the ItemsSource
		/// binding and a snapshot of grouping.
		/// </summary>
		void LoadFromDataGrid()
		{
			if (!IsTableBarVisible)
				return;

			if (DataGrid == null)
				throw new InvalidOperationException($@"{nameof(DataGrid)} is null");

			// A grid counts as filterable only when the data filter knows its object type; the
			// open-state handler is attached only then.
			ItemsFilterable = DataFilters.DataFiltering.GetObjectType(DataGrid) != null;
			if (ItemsFilterable)
			{
				DataFilters.DataFiltering.AddIsOpenChangedHandler(DataGrid, OnFilterIsOpenChanged);
				// Called directly with null arguments to sync the flag and button with the grid's
				// current filter state, since the handler ignores its arguments.
				OnFilterIsOpenChanged(null, null);
			}

			WpfHelper.SetupBinding(this, ItemsSourceProperty,
				ReflectionHelper<AdvGrid>.GetPath(x => x.ItemsSource), DataGrid, BindingMode.OneWay);

			// Read once when the grid is attached; later grouping changes in the grid are not
			// reflected here.
			GroupingEnabled = DataGrid.IsGrouping;
		}

		static void OnTreeViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((ResultRibbon)d).LoadFromTreeView();
		}
		/// <summary>
		/// A tree is never filterable, and GroupingEnabled keeps its previous value.
		/// </summary>
		void LoadFromTreeView()
		{
			if (!IsTableBarVisible)
				return;

			if (TreeView == null)
				throw new InvalidOperationException($@"{nameof(TreeView)} is null");

			ItemsFilterable = false;

			WpfHelper.SetupBinding(this, ItemsSourceProperty,
				ReflectionHelper<AdvTree>.GetPath(x => x.ItemsSource), TreeView, BindingMode.OneWay);
		}
		/// <summary>
		/// Copies the grid's filter open state into IsDataFilterOpen and the toggle button so both
		/// match the grid.
		/// </summary>
		void OnFilterIsOpenChanged(object sender, RoutedEventArgs e)
		{
			IsDataFilterOpen = DataFilters.DataFiltering.GetIsOpen(DataGrid);
			_filterButton.IsChecked = IsDataFilterOpen;
		}

		static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((ResultRibbon)d).LoadFromItemsSource();
		}
		void LoadFromItemsSource()
		{
			// Counts through the helper because IEnumerable has no Count; a null source counts as
			// 0. Example: a grid bound to 12 rows gives 12, which enables export, expand and
			// collapse.
			ItemsSourceCount = (ItemsSource == null ? 0 : CollectionsHelper.Count(ItemsSource));
		}
	}
}

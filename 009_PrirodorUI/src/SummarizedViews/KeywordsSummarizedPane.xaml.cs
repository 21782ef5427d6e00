/*
 * Code-behind for a WPF pane that lists site keywords in a grid. The selected keyword drives a
 * ribbon button, a context menu and dropdown of search-engine links, and navigation to a detailed
 * keywords view. Selection lives in a dependency property that the constructor binds to the ribbon
 * and grid, and bottom content gets a one-way binding to it.
 */
using System.Windows;
using System.Windows.Data;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.UI;
using Prirodor.Libraries;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.SEO;
using Prirodor.Libraries.Settings;
using Prirodor.UI.Ribbons;
using Common;
using Common.WPF;
using DevComponents.WpfRibbon;

namespace Prirodor.UI.SummarizedViews
{
	public partial class KeywordsSummarizedPane
	{
		public KeywordsSummarizedPane()
		{
			// One search engine manager from the service locator is shared by the context menu,
			// the search dropdown and SearchCommand.
			_searchEnginesManager = Locator.Instance.GetInstance<ISearchEnginesManager>();
			InitializeComponent();
			this.SetRibbonBinding(_ribbon, () => SelectedItem, _grid);
		}

		public SiteKeyword SelectedItem
		{
			get { return GetValue(SelectedItemProperty) as SiteKeyword; }
			set { SetValue(SelectedItemProperty, value); }
		}

		/// <summary>
		/// Expects the ribbon's second result bar item to be a TargetKeywordButton; the cast throws
		/// if it is anything else.
		/// </summary>
		private TargetKeywordButton TargetKeywordButton => (TargetKeywordButton) _ribbon.ResultBarItems[1];

		protected override void SelectedItemChanged()
		{
			// A null selection leaves the button showing the last keyword.
			if (SelectedItem != null)
			{
				TargetKeywordButton.Keyword = SelectedItem.Keyword;
			}
		}

		protected override void TabularControl_OnContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
		{
			base.TabularControl_OnContextMenuOpening(sender, e);
			// Entries are rebuilt on every opening from the grid's current row; if that row is not
			// a SiteKeyword, the previous entries stay.
			if (!(_grid.SelectedItem is SiteKeyword keyword)) return;
			_searchMenuItem.Items.Clear();
			foreach (var item in _searchEnginesManager.Generate(keyword.Keyword))
			{
				_searchMenuItem.Items.Add(Helper.CreateMenuItem(item));
			}
		}

		protected override string GetText(object item)
		{
			return ((SiteKeyword) item).Keyword;
		}

		private void ShowKeywordMenuItem_OnClick(object sender, System.Windows.RoutedEventArgs e)
		{
			dynamic dataContext = UIHelper.GetGridItemDataContext(sender);
			if (dataContext != null)
			{
				AppHub.NavigateResult(dataContext.PageId, Prirodor.Base.AnalysisBase.DetailedView.Keywords, SelectedItem);
			}
		}

		private RelayCommand _searchCommand;
        private readonly ISearchEnginesManager _searchEnginesManager;

        /// <summary>
        /// Built once on first use; its can-execute check disables it while nothing is selected.
        /// </summary>
        private RelayCommand SearchCommand => _searchCommand ?? (_searchCommand = new RelayCommand(p =>
                                                                   {
                                                                       var engine = (SearchEngine)p;
                                                                       var link = engine.CreateLink(SelectedItem.Keyword);
                                                                       NetHelper.OpenUrl(link.Url);
                                                                   }, p => SelectedItem != null));

		private void SearchButton_OnPopupOpened(object sender, System.Windows.RoutedEventArgs e)
		{
			var menu = (ButtonDropDown)sender;
			Helper.InitializeSearchEngines(_searchEnginesManager, menu, SearchCommand);
		}

		protected override void DataGrid_OnMouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// The page id comes from the clicked row's data context, while the keyword passed is
			// SelectedItem.
			dynamic dataContext = UIHelper.GetGridItemDataContext(e);
			if (dataContext != null)
			{
				AppHub.NavigateResult(dataContext.PageId, Prirodor.Base.AnalysisBase.DetailedView.Keywords, SelectedItem);
			}
		}

		protected override void OnBottomContentChanged()
		{
			var control = BottomContent;
			if (control == null) return;
			// One-way, so bottom content follows the selection but cannot change it.
			control.SetupBinding(FrameworkElement.DataContextProperty, ReflectionHelper.GetPropertyName(() => SelectedItem), this, BindingMode.OneWay);
		}
	}
}

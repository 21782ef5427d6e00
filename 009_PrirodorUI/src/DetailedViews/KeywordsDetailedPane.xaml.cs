/*
 * Shows a page's keywords in a grid and keeps the ribbon, the context menu, the search dropdown
 * and the bottom panel in step with the selected keyword. Selection is stored in the shared
 * SelectedItemProperty dependency property, which the ribbon and the bottom content bind to. Each
 * change of selection copies the keyword text into the ribbon's target keyword button. The context
 * menu and the search dropdown are rebuilt from the search engines manager each time they open,
 * and double-clicking a row opens the page view.
 */
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Prirodor.Base.App;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.UI;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.SEO;
using Prirodor.Libraries.Settings;
using Prirodor.UI.Panes;
using Prirodor.UI.Ribbons;
using Common;
using Common.WPF;
using DevComponents.WPF.Controls;
using DevComponents.WpfRibbon;

namespace Prirodor.UI.DetailedViews
{
    public partial class KeywordsDetailedPane : BaseDetailedPane
    {
        /// <summary>
        /// Created on first use by SearchCommand, so every opening of the search dropdown reuses
        /// one command instance.
        /// </summary>
        private Common.WPF.RelayCommand _searchLinkCommand;
        private readonly Prirodor.Libraries.Interfaces.ISearchEnginesManager _searchEnginesManager;

        /// <summary>
        /// Control constructor.
        /// </summary>
        public KeywordsDetailedPane()
        {
            _searchEnginesManager = Common.Locator.Instance.GetInstance<ISearchEnginesManager>();

            InitializeComponent();

            // Must follow InitializeComponent, because _ribbon and _grid are only assigned when
            // the XAML is loaded.
            SetRibbonBinding(_ribbon, () => SelectedItem, _grid);

            SummarizedView = Prirodor.Base.AnalysisBase.SummarizedView.Keywords;
        }

        /// <summary>
        /// Gets or sets selected item.
        /// </summary>
        public PageKeyword SelectedItem
        {
            get { return this.GetValue(BaseResultPane.SelectedItemProperty) as PageKeyword; }
            set { this.SetValue(BaseResultPane.SelectedItemProperty, value); }
        }

        /// <summary>
        /// Gets keyword button.
        /// </summary>
        private TargetKeywordButton KeywordButton
        {
            // Expects the second ribbon result item to be a TargetKeywordButton; the cast throws
            // if it is another type.
            get { return (TargetKeywordButton)_ribbon.ResultBarItems[1]; }
        }

        /// <summary>
        /// Gets search command.
        /// </summary>
        private Common.WPF.RelayCommand SearchCommand
        {
            get
            {
                // The null-coalescing assignment builds the command once and returns the stored
                // instance afterwards.
                return _searchLinkCommand ??
                       (_searchLinkCommand = new Common.WPF.RelayCommand(SearchCommandExecuted, SearchCommandCanExecute));
            }
        }
        
    /// <summary>
    /// Called when selected item changed.
    /// </summary>
    protected override void SelectedItemChanged()
    {
        // Clearing the selection leaves the button showing the previous keyword.
        if (SelectedItem != null)
        {
            KeywordButton.Keyword = SelectedItem.Keyword;
        }
    }

    /// <summary>
    /// Called when context menu opens.
    /// </summary>
    protected override void TabularControl_OnContextMenuOpening(object sender, ContextMenuEventArgs e)
    {
        base.TabularControl_OnContextMenuOpening(sender, e);

        var keyword = _grid.SelectedItem as PageKeyword;
        if (keyword == null)
        {
            // No keyword selected
            return;
        }

        // Cleared on each opening so links built for an earlier keyword do not pile up.
        _searchMenuItem.Items.Clear();
        foreach (var searchLink in _searchEnginesManager.Generate(keyword.Keyword))
        {
            _searchMenuItem.Items.Add(Helper.CreateMenuItem(searchLink));
        }
    }

    protected override string GetText(object item)
    {
        // Throws InvalidCastException for any item that is not a PageKeyword.
        return ((PageKeyword)item).Keyword;
    }

    private bool SearchCommandCanExecute(object o)
    {
        // Keeps the command disabled with no selection, so SearchCommandExecuted can read
        // SelectedItem.Keyword without a null check.
        return SelectedItem != null;
    }

    private void SearchCommandExecuted(object o)
    {
        var engine = (SearchEngine)o;

        var link = engine.CreateLink(SelectedItem.Keyword);
        NetHelper.OpenUrl(link.Url);
    }

    private void SearchButton_OnPopupOpened(object sender, RoutedEventArgs e)
    {
        var item = (ButtonDropDown)sender;

        // Runs on every popup opening, so the engine list follows the manager's current state.
        Helper.InitializeSearchEngines(_searchEnginesManager, item, SearchCommand);
    }

    private void Grid_OnMouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        var dataContext = UIHelper.GetGridItemDataContext(e);

        if (dataContext != null && dataContext != null)
        {
            AppHub.View(((PageItem)SelectedItem).Page.Id, AppHub.DefaultViewTarget, null);
        }
    }

    protected override void OnBottomContentChanged()
    {
        var content = BottomContent;
        if (content == null)
        {
            return;
        }

        // The property name comes from an expression, so renaming SelectedItem keeps this
        // DataContext binding valid.
        content.SetupBinding(FrameworkElement.DataContextProperty, ReflectionHelper.GetPropertyName(() => SelectedItem), this);
    }
     }
}

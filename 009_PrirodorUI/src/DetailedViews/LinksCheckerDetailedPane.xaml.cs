/*
 * Shows link-check results in a grid, with a ribbon and a bottom pane that both follow the
 * selected row. The constructor loads the XAML and binds the ribbon to SelectedItem from the grid.
 * A row's context-menu command sends that row's item back to the link-check manager to be checked
 * again. The base pane gets row URLs from GetUrl.
 */
namespace Prirodor.UI.DetailedViews
{
    using Prirodor.API.LinksChecking;
    using Prirodor.Base;
    using Prirodor.Base.UI;
    using Prirodor.Libraries.LinksChecking;
    using Prirodor.UI.Panes;
    using Common;
    using Common.WPF;
    using System.Linq.Expressions;
    using System.Windows;
    using System.Windows.Controls;
    using AnalysisBase = Prirodor.Base.AnalysisBase;

    /// <summary>
    /// Interaction logic for LinksCheckerDetailedPane.xaml
    /// </summary>
    public partial class LinksCheckerDetailedPane : BaseDetailedPane
    {
        /// <summary>
        /// Gets or sets selected item.
        /// </summary>
        public LinkCheck SelectedItem
        {
            // Using 'as' yields null when nothing is selected or the stored value is not a
            // LinkCheck.
            get { return this.GetValue(SelectedItemProperty) as LinkCheck; }
            set { this.SetValue(SelectedItemProperty, value); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LinksCheckerDetailedPane"/> class.
        /// </summary>
        public LinksCheckerDetailedPane()
        {
            this.InitializeComponent();
            // This must follow InitializeComponent, because _ribbon and _grid are created there.
            this.SetRibbonBinding(
                this._ribbon,
                () => this.SelectedItem,
                this._grid);
            this.SummarizedView = AnalysisBase.SummarizedView.LinksChecker;
        }

        private void RelCheckMenuItemClick(object sender, RoutedEventArgs e)
        {
            // This is the clicked row's data; when there is none, no recheck is started.
            dynamic selectedItem = UIHelper.GetGridItemDataContext(sender);
            if (selectedItem != null)
            {
                // RecheckAsync takes a collection, so the single item is wrapped in an array.
                SiteAnalyzer.LinkCheckManager.RecheckAsync(new ILinkCheck[] { selectedItem }, null);
            }
        }

        /// <inheritdoc />
        protected override string GetUrl(object item)
        {
            // The cast throws if the grid holds anything other than LinkCheck rows.
            return ((LinkCheck)item).Url;
        }

        /// <inheritdoc/>
        protected override void OnBottomContentChanged()
        {
            var bottomContent = this.BottomContent;
            if (bottomContent == null)
            {
                return;
            }

            // Binding by property name keeps the bottom content's DataContext equal to
            // SelectedItem as the selection changes.
            bottomContent.SetupBinding(
                FrameworkElement.DataContextProperty,
                ReflectionHelper.GetPropertyName(() => this.SelectedItem),
                this);
        }
    }
}

/*
 * Code-behind for a pane of link-check results: it exposes the selected LinkCheck, wires the
 * ribbon to the grid, supplies each item's Url, binds any new bottom content to SelectedItem, and
 * lets a context menu item re-run the check for one row.
 */
using System.Windows;
using Prirodor.API.LinksChecking;
using Prirodor.Base.UI;
using Prirodor.Libraries.LinksChecking;
using Common;
using Common.WPF;

namespace Prirodor.UI.SummarizedViews
{
    /// <summary>
    /// Interaction logic for LinksCheckerSummarizedPane.xaml
    /// </summary>
    public partial class LinksCheckerSummarizedPane
    {
        public LinkCheck SelectedItem
        {
            get => GetValue(SelectedItemProperty) as LinkCheck;
            set => SetValue(SelectedItemProperty, value);
        }

        public LinksCheckerSummarizedPane()
        {
            InitializeComponent();

            SetRibbonBinding(_ribbon, () => SelectedItem, _grid);
        }

        private void RecheckMenuItemClick(object sender, RoutedEventArgs e)
        {
            // Resolves the grid row that the clicked menu item belongs to; a null data context
            // means nothing is rechecked.
            var item = UIHelper.GetGridItemDataContext(sender);

            if (!(item is null))
            {
                // Rechecks only this link by wrapping it in a one-element array; the cast throws
                // if the row is not an ILinkCheck.
                SiteAnalyzer.LinkCheckManager.RecheckAsync(new ILinkCheck[] { (ILinkCheck) item }, null);
            }
        }

        protected override string GetUrl(object item)
        {
            var link = (LinkCheck) item;

            return link.Url;
        }

        protected override void OnBottomContentChanged()
        {
            // ReSharper disable once PossibleNullReferenceException
            if (!(BottomContent is null))
                BottomContent.SetupBinding(DataContextProperty, ReflectionHelper.GetPropertyName(() => SelectedItem), this);
        }
    }
}

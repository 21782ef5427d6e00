/*
 * Shows a page's internal backlinks in a grid, with a ribbon bound to the selected row. The row's
 * linking page can be opened in the Overview view from a menu item, or sent to AppHub from a
 * mouse-button handler, and GetUrl gives the base pane each row's URL.
 */
using Prirodor.Base;
using Prirodor.Base.App;
using Prirodor.Base.UI;
using Prirodor.Libraries.Analysis;
using Prirodor.UI.Controls;
using Prirodor.UI.Panes;
using Common;
using DevComponents.WPF.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AnalysisBase = Prirodor.Base.AnalysisBase;

namespace Prirodor.UI.DetailedViews
{
    public partial class InternalBacklinksDetailedPane : BaseDetailedPane
    {
        #region Public Properties

        public InternalBacklink SelectedItem { get => GetValue(SelectedItemProperty) as InternalBacklink; set => SetValue(SelectedItemProperty, value); }

        #endregion Public Properties

        #region Public Constructors

        public InternalBacklinksDetailedPane()
        {
            InitializeComponent();

            // The selection is passed as a lambda, so the ribbon reads SelectedItem each time it
            // asks rather than keeping the value from construction.
            SetRibbonBinding<InternalBacklink>(_ribbon, () => SelectedItem, _grid);
        }

        #endregion Public Constructors

        #region Private Methods

        private void GoToPageMenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            // The selected backlink's Page is passed as both of the page arguments.
            Navigation.Open(AnalysisBase.DetailedView.Overview, SelectedItem.Page, SelectedItem.Page);
        }

        private void GoToPageRequestHandler(object sender, MouseButtonEventArgs e)
        {
            // The row data is typed dynamic, so Page and Id are resolved only at run time.
            dynamic item = UIHelper.GetGridItemDataContext(e);
            // A click that finds no row data yields null and is ignored.
            if (item != null) AppHub.NavigateResult(item.Page.Id);
        }

        #endregion Private Methods

        #region Protected Methods

        /// <summary>
        /// The base pane calls this with grid items, and the cast expects an InternalBacklink.
        /// </summary>
        protected override string GetUrl(object item) => (item as InternalBacklink).Url;

        #endregion Protected Methods
    }
}

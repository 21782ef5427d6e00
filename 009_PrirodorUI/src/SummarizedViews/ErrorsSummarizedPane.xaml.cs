/*
 * Presents site page errors in a grid with a ribbon bound to the current selection; the selected
 * error lives in the shared SelectedItemProperty, is passed on when navigating to a page result,
 * and becomes the DataContext of any bottom content.
 */
using System.Windows;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Http;
using Prirodor.UI.Panes;
using Common;
using Common.WPF;
using MoreLinq;

namespace Prirodor.UI.SummarizedViews
{
    public partial class ErrorsSummarizedPane
    {
        public ErrorsSummarizedPane()
        {
            InitializeComponent();

            this.SetRibbonBinding(_ribbon, () => SelectedItem, _grid);

            DetailedView = Prirodor.Base.AnalysisBase.DetailedView.Errors;
        }

        public SitePageError SelectedItem
        {
            // The as-cast yields null when nothing, or a value that is not a SitePageError, is
            // stored.
            get { return GetValue(BaseResultPane.SelectedItemProperty) as SitePageError; }
            set { SetValue(BaseResultPane.SelectedItemProperty, value); }
        }

        protected override void OnNavigateUrl(int pageId, DetailedView? control)
        {
            AppHub.NavigateResult(pageId, control, SelectedItem);
        }

        protected override void OnBottomContentChanged()
        {
            var bottomControl = BottomContent;
            // A null bottom content is skipped because there is no control to bind.
            if (bottomControl == null)
                return;

            WpfHelper.SetupBinding(bottomControl, DataContextProperty, ReflectionHelper.GetPropertyName<SitePageError>(() => SelectedItem), this);
        }
    }
}

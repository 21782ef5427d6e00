/*
 * Code-behind for a pane of PageSeoTip items grouped by plugin; the selected tip feeds the ribbon,
 * the bottom panel's data context and navigation to the page's result.
 */
using System.Windows;
using Prirodor.Base;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.SEO;
using Prirodor.UI.Panes;
using Prirodor.UI.Ribbons;
using Common.WPF;
using DevComponents.WPF.Controls;

namespace Prirodor.UI.SummarizedViews
{
    public partial class SeoTipsSummarizedPane
    {
        public SeoTipsSummarizedPane()
        {
            InitializeComponent();

            DetailedView = Prirodor.Base.AnalysisBase.DetailedView.SeoTips;

            // Rows are grouped by the plugin column from the start.
            _grid.GroupByColumn(_pluginColumnDefinition);

            this.SetRibbonBinding(_ribbon, () => SelectedItem, this._grid);
        }

        public PageSeoTip SelectedItem
        {
            get { return GetValue(BaseResultPane.SelectedItemProperty) as PageSeoTip; }
            set { SetValue(BaseResultPane.SelectedItemProperty, value); }
        }

        protected override string GetUrl(object item)
        {
            return ((PageSeoTip) item).Page.Url;
        }

        protected override void OnNavigateUrl(int pageId, DetailedView? control)
        {
            // Hands AppHub the current selection along with the page id and view.
            AppHub.NavigateResult(pageId, control, SelectedItem);
        }

        protected override void OnBottomContentChanged()
        {
            if (BottomContent == null)
                return;

            // A binding by property name keeps the bottom panel's DataContext following later
            // selection changes. It is skipped while there is no bottom content.
            BottomContent.SetupBinding(FrameworkElement.DataContextProperty,
                Common.ReflectionHelper.GetPropertyName(() => SelectedItem),
                this);
        }
    }
}

using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using Prirodor.Libraries.Content;
using Prirodor.UI.Panes;
using Common.WPF;
using Common;

#pragma warning disable 109

namespace Prirodor.UI.SummarizedViews
{
    public partial class DataExtractionSummarizedPane : BaseSummarizedPane
    {
        public new SiteDataExtraction SelectedItem
        {
            get { return GetValue(SelectedItemProperty) as SiteDataExtraction; }
            set { SetValue(SelectedItemProperty, value); }
        }
        public DataExtractionSummarizedPane()
        {
            InitializeComponent();
            DetailedView = Base.AnalysisBase.DetailedView.DataExtraction;
            SetRibbonBinding(_ribbon, () => SelectedItem, _grid);
            BottomContentRatio = 3;
        }

        protected override void OnNavigateUrl(int pageId, Base.AnalysisBase.DetailedView? control)
        {
            // Sends the lower grid's selection, not SelectedItem, with the navigation.
            AppHub.NavigateResult(pageId, control, _bottomGrid.SelectedItem);
        }
        protected override void OnBottomContentChanged()
        {
            // The binding path comes from an expression, so renaming SelectedItem keeps it in
            // step; nothing is bound while BottomContent is null.
            if (BottomContent != null)
                BottomContent.SetupBinding(DataContextProperty, ReflectionHelper.GetPropertyName(() => SelectedItem), this);
        }
   }
}

/*
 * Lists DTD validation results; the selected result drives the ribbon binding, URL lookup,
 * navigation and the bottom content's data context.
 */
using System.Windows;
using System.Windows.Controls;
using Prirodor.API;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Html;
using Prirodor.UI.Panes;
using Common;
using Common.WPF;

namespace Prirodor.UI.SummarizedViews
{
    /// <summary>
    /// Interaction logic for DtdSummarizedPane.xaml
    /// </summary>
    public partial class DtdSummarizedPane
    {
        public DtdValidationResult SelectedItem
        {
            // The as-cast yields null when nothing is selected or the stored value is another
            // type.
            get { return GetValue(SelectedItemProperty) as DtdValidationResult; }
            set { SetValue(SelectedItemProperty, value); }
        }

        public DtdSummarizedPane()
        {
            // Must run first, since it creates _ribbon and _grid used below.
            InitializeComponent();

            SetRibbonBinding<DtdValidationResult>(_ribbon, () => SelectedItem, _grid);
            DetailedView = Prirodor.Base.AnalysisBase.DetailedView.Dtd;
        }

        protected override string GetUrl(object item)
        {
            // A direct cast, so an item of any other type throws InvalidCastException.
            return ((DtdValidationResult)item).PageUrl;
        }

        protected override void OnNavigateUrl(int pageId, DetailedView? control)
        {
            AppHub.NavigateResult(pageId, control, SelectedItem);
        }

        protected override void OnBottomContentChanged()
        {
            var frameworkElement = BottomContent;
            // Without bottom content there is nothing to bind.
            if (frameworkElement == null) return;

            // The property name is resolved from the expression, so the bottom content's
            // DataContext follows SelectedItem.
            frameworkElement.SetupBinding(DataContextProperty, ReflectionHelper.GetPropertyName<DtdValidationResult>(() => SelectedItem), this);
        }
    }
}

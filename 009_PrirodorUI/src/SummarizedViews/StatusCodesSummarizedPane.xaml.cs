/*
 * Shows site status codes in a grid whose selection drives the ribbon and, when present, the
 * bottom content's DataContext. A row is copied as its status code and description name separated
 * by a tab.
 */
using System.Windows;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Http;
using Prirodor.UI.Panes;
using Common;
using Common.WPF;

namespace Prirodor.UI.SummarizedViews
{
    public partial class StatusCodesSummarizedPane
    {
        public StatusCodesSummarizedPane()
        {
            InitializeComponent();

            this.SetRibbonBinding(_ribbon, () => SelectedItem, _grid);
        }

        public SiteStatusCode SelectedItem
        {
            get { return GetValue(BaseResultPane.SelectedItemProperty) as SiteStatusCode; }
            set { SetValue(BaseResultPane.SelectedItemProperty, value); }
        }

        protected override string GetText(object item)
        {
            // The direct cast throws for an item of another type, unlike the as-cast in
            // SelectedItem.
            var statusCode = (SiteStatusCode) item;
            // For example, code 404 with description name NotFound gives "404\tNotFound".
            return string.Join("\t", statusCode.StatusCode, statusCode.StatusDescriptionName);
        }

        protected override void OnBottomContentChanged()
        {
            var bottomControl = BottomContent;
            if (bottomControl == null)
                return;

            WpfHelper.SetupBinding(bottomControl, DataContextProperty, ReflectionHelper.GetPropertyName<SiteStatusCode>(() => SelectedItem), this);
        }
    }
}

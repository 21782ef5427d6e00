/*
 * Shows the site's style sheets in a grid tied to a ribbon. A row button opens the page that uses
 * a style, in its source code view. Any bottom content is bound to follow the selected style.
 */
using System.Windows.Data;
using Prirodor.Base;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.UI;
using Prirodor.Libraries;
using Prirodor.Libraries.Html;
using Prirodor.UI.Ribbons;
using Prirodor.UI.Panes;
using Microsoft.Win32;
using Common;
using Common.WPF;

namespace Prirodor.UI.SummarizedViews
{
    public partial class StylesSummarizedPane
    {
        public SiteStyle SelectedItem
        {
            get => GetValue(SelectedItemProperty) as SiteStyle;
            set => SetValue(SelectedItemProperty, value);
        }

        public StylesSummarizedPane()
        {
            InitializeComponent();
            this.SetRibbonBinding<SiteStyle>(_ribbon, () => SelectedItem, _grid);
        }

        private void ViewPage_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // A row whose DataContext is null passes the cast and is skipped below.
            var item = (SiteStyle) UIHelper.GetGridItemDataContext(sender);
            if (item != null)
            {
                // Navigation uses the style's PageId, not its own Url, so the containing page
                // opens in its source code detail view.
                OnNavigateUrl(item.PageId, Prirodor.Base.AnalysisBase.DetailedView.SourceCode);
            }
        }

        protected override string GetUrl(object item)
        {
            return ((SiteStyle) item).Url;
        }

        protected override void OnBottomContentChanged()
        {
            var bc = BottomContent;
            if (bc == null)
            {
                return;
            }

            // The OneWay binding by property name makes the bottom content follow SelectedItem
            // without writing back into it.
            bc.SetupBinding(DataContextProperty, ReflectionHelper.GetPropertyName(() => SelectedItem), this, BindingMode.OneWay);
        }
    }
}

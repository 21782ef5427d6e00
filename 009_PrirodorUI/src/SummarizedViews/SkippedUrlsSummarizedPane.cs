using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using Prirodor.Libraries.Load;
using Prirodor.UI.Panes;
using Common.WPF;
using Common;

#pragma warning disable 109

namespace Prirodor.UI.SummarizedViews
{
    public partial class SkippedUrlsSummarizedPane : BaseSummarizedPane
    {
        public new SiteRestriction SelectedItem
        {
            get { return GetValue(SelectedItemProperty) as SiteRestriction; }
            set { SetValue(SelectedItemProperty, value); }
        }
        public SkippedUrlsSummarizedPane() { InitializeComponent(); SetRibbonBinding(_ribbon, () => SelectedItem, _grid); }
        protected override string GetUrl(object item)
        {
            return ((SkippedUrl) item).Url;
        }

        protected override void OnBottomContentChanged()
        {
            if (BottomContent != null)
                BottomContent.SetupBinding(DataContextProperty, ReflectionHelper.GetPropertyName(() => SelectedItem), this);
        }
   }
}

using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using Prirodor.API;
using Prirodor.Libraries.Load;
using Prirodor.UI.Panes;
using Common.WPF;
using Common;

#pragma warning disable 109

namespace Prirodor.UI.SummarizedViews
{
    public partial class ContentSizeByPageSummarizedPane : BaseSummarizedPane
    {
        /// <summary>
        /// Hides the base property with a typed view of the same SelectedItemProperty; `as` yields
        /// null when the stored value is not a PageContentSize.
        /// </summary>
        public new PageContentSize SelectedItem
        {
            get { return GetValue(SelectedItemProperty) as PageContentSize; }
            set { SetValue(SelectedItemProperty, value); }
        }
        public ContentSizeByPageSummarizedPane()
        {
            InitializeComponent();
            DetailedView = Base.AnalysisBase.DetailedView.ContentSize;
            SetRibbonBinding(_ribbon, () => SelectedItem, _grid);
        }

        protected override string GetUrl(object item)
        {
            // The direct cast throws if an item of another type is passed.
            return ((PageContentSize) item).PageUrl;
        }

        protected override void OnBottomContentChanged()
        {
            if (BottomContent != null)
                BottomContent.SetupBinding(DataContextProperty, ReflectionHelper.GetPropertyName(() => SelectedItem), this);
        }
   }
}

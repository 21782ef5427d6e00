/*
 * Code-behind for a pane of SiteDuplicateContent items: the chosen row lives in the selected-item
 * property shared with BaseResultPane, which drives the ribbon and the bottom panel's data
 * context.
 */
using System.Windows;
using Prirodor.Libraries.SEO;
using Prirodor.UI.Panes;
using Prirodor.UI.Ribbons;
using Common;
using Common.WPF;
using DevComponents.WPF.Controls;

namespace Prirodor.UI.SummarizedViews
{
    public partial class DuplicateContentSummarizedPane
    {
        public DuplicateContentSummarizedPane()
        {
            InitializeComponent();

            // Runs after InitializeComponent, because _ribbon and _grid are only assigned once the
            // XAML has loaded.
            this.SetRibbonBinding(_ribbon, () => SelectedItem, _grid);
        }

        public SiteDuplicateContent SelectedItem
        {
            get { return GetValue(BaseResultPane.SelectedItemProperty) as SiteDuplicateContent; }
            set { SetValue(BaseResultPane.SelectedItemProperty, value); }
        }

        protected override string GetText(object item)
        {
            // A direct cast, so an item of another type throws rather than giving null.
            return ((SiteDuplicateContent)item).Content;
        }

        protected override void OnBottomContentChanged()
        {
            if (BottomContent == null)
                return;

            BottomContent.SetupBinding(FrameworkElement.DataContextProperty,
                Common.ReflectionHelper.GetPropertyName(() => SelectedItem),
                this);
        }
    }
}

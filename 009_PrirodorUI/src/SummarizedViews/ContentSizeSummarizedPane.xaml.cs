/*
 * Code-behind for a pane over SiteContentSize items: the constructor passes the ribbon, the grid
 * and a SelectedItem accessor to SetRibbonBinding, and any bottom content set later has its
 * DataContext bound to SelectedItem so it follows the selection.
 */
using System.Windows;
using Prirodor.Libraries.Load;
using Prirodor.UI.Panes;
using Common;
using Common.WPF;

namespace Prirodor.UI.SummarizedViews
{
    /// <summary>
    /// Interaction logic for ContentSizeSummarizedPane.xaml
    /// </summary>
    public partial class ContentSizeSummarizedPane
    {
        public SiteContentSize SelectedItem
        {
            // The "as" cast yields null when the stored value is not a SiteContentSize.
            get { return GetValue(SelectedItemProperty) as SiteContentSize; }
            set { SetValue(SelectedItemProperty, value); }
        }

        public ContentSizeSummarizedPane()
        {
            InitializeComponent();

            SetRibbonBinding<SiteContentSize>(_ribbon, () => SelectedItem, _grid);
        }

        protected override void OnBottomContentChanged()
        {
            var frameworkElement = BottomContent;
            if (frameworkElement == null) return;

            // The property name is taken from the lambda, so the binding path follows a rename of
            // SelectedItem.
            frameworkElement.SetupBinding(DataContextProperty, ReflectionHelper.GetPropertyName<SiteContentSize>(() => SelectedItem), this);
        }
    }
}

/*
 * Code-behind for a pane listing SiteMetaTag items, with the ribbon and grid bound to SelectedItem
 * and any bottom content given the selection as its DataContext.
 */
using System.Windows;
using System.Windows.Data;
using Prirodor.Libraries.Html;
using Prirodor.UI.Panes;
using Common;
using Common.WPF;
using DevComponents.WPF.Controls;

namespace Prirodor.UI.SummarizedViews
{
    /// <summary>
    /// Interaction logic for MetaSummarizedPane.xaml
    /// </summary>
    public partial class MetaSummarizedPane
    {
        public SiteMetaTag SelectedItem
        {
            get => GetValue(SelectedItemProperty) as SiteMetaTag;
            set => SetValue(SelectedItemProperty, value);
        }

        public MetaSummarizedPane()
        {
            InitializeComponent();
            SetRibbonBinding(_ribbon, () => SelectedItem, _grid);
        }

        protected override void OnBottomContentChanged()
        {
            var frameworkElement = BottomContent;

            // One-way binding: the DataContext follows SelectedItem but never writes back, and the
            // lambda keeps the path in step with renames.
            frameworkElement?.SetupBinding(FrameworkElement.DataContextProperty,
                ReflectionHelper.GetPropertyName(() => SelectedItem), this, BindingMode.OneWay);
        }
    }
}

/*
 * Code-behind for a pane listing SiteContentType items: the ribbon and grid are tied to
 * SelectedItem, GetText reports an item's ContentType, and any bottom content follows the
 * selection.
 */
using System.Windows;
using System.Windows.Data;
using Prirodor.Libraries.Http;
using Prirodor.UI.Panes;
using Common;
using Common.WPF;
using DevComponents.WPF.Controls;

namespace Prirodor.UI.SummarizedViews
{
    /// <summary>
    /// Interaction logic for ContentTypesSummarizedPane.xaml
    /// </summary>
    public partial class ContentTypesSummarizedPane
    {
        public SiteContentType SelectedItem
        {
            // The as cast yields null when nothing is selected or the stored value is another
            // type.
            get => GetValue(SelectedItemProperty) as SiteContentType;
            set => SetValue(SelectedItemProperty, value);
        }

        public ContentTypesSummarizedPane()
        {
            InitializeComponent();

            SetRibbonBinding(_ribbon, () => SelectedItem, _grid);
        }

        protected override string GetText(object item)
        {
            // The direct cast throws InvalidCastException for any item that is not a
            // SiteContentType.
            return ((SiteContentType) item).ContentType;
        }

        protected override void OnBottomContentChanged()
        {
            var frameworkElement = BottomContent;

            // Skips binding when no bottom content is set.
            frameworkElement?.SetupBinding(FrameworkElement.DataContextProperty,
                ReflectionHelper.GetPropertyName(() => SelectedItem), this, BindingMode.OneWay);
        }
    }
}

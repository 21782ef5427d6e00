/*
 * Code-behind for a pane over SiteDoctype items, wired like the content-size pane, but also
 * supplying each item's text as its doctype declaration; bottom content gets its DataContext bound
 * to SelectedItem.
 */
using System.Windows;
using System.Windows.Controls;
using Prirodor.Libraries.Content;
using Prirodor.UI.Panes;
using Common;
using Common.WPF;

namespace Prirodor.UI.SummarizedViews
{
    /// <summary>
    /// Interaction logic for DoctypesSummarizedPane.xaml
    /// </summary>
    public partial class DoctypesSummarizedPane
    {
        public SiteDoctype SelectedItem
        {
            get { return GetValue(SelectedItemProperty) as SiteDoctype; }
            set { SetValue(SelectedItemProperty, value); }
        }

        public DoctypesSummarizedPane()
        {
            // Must run before SetRibbonBinding, since InitializeComponent assigns the XAML-named
            // _ribbon and _grid fields.
            InitializeComponent();

            SetRibbonBinding<SiteDoctype>(_ribbon, () => SelectedItem, _grid);
        }

        protected override string GetText(object item)
        {
            // The direct cast throws InvalidCastException if the item is not a SiteDoctype.
            var dtd = (SiteDoctype)item;
            return dtd.Doctype.Declaration;
        }

        protected override void OnBottomContentChanged()
        {
            var frameworkElement = BottomContent;
            if (frameworkElement == null) return;

            frameworkElement.SetupBinding(DataContextProperty, ReflectionHelper.GetPropertyName<SiteDoctype>(() => SelectedItem), this);
        }
    }
}

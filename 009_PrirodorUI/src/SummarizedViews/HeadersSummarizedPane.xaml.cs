/*
 * Code-behind for a pane of site headers: it exposes the selected SiteHeader through a dependency
 * property, wires the ribbon to the grid, uses each header's Key as its text, and binds any new
 * bottom content to SelectedItem.
 */
using System.Windows;
using Prirodor.Libraries.Http;
using Common;
using Common.WPF;

namespace Prirodor.UI.SummarizedViews
{
    /// <summary>
    /// Interaction logic for HeadersSummarizedPane.xaml
    /// </summary>
    public partial class HeadersSummarizedPane
    {
        public SiteHeader SelectedItem
        {
            // The as cast yields null when the stored value is not a SiteHeader.
            get => GetValue(SelectedItemProperty) as SiteHeader;
            set => SetValue(SelectedItemProperty, value);
        }

        public HeadersSummarizedPane()
        {
            InitializeComponent();

            SetRibbonBinding(_ribbon, () => SelectedItem, _grid);
        }

        protected override string GetText(object item)
        {
            // A direct cast, so an item that is not a SiteHeader throws instead of yielding null.
            var header = (SiteHeader)item;

            return header.Key;
        }

        protected override void OnBottomContentChanged()
        {
            // ReSharper disable once PossibleNullReferenceException
            if (!(BottomContent is null))
                BottomContent.SetupBinding(DataContextProperty, ReflectionHelper.GetPropertyName(() => SelectedItem), this);
        }
    }
}

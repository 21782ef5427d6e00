/*
 * Lists site headings in a grid and surfaces the selected heading through SelectedItem, which is
 * backed by the base pane's dependency property. The constructor links the ribbon and grid to that
 * selection. A replaced bottom content has its DataContext bound one-way to SelectedItem, so the
 * detail panel tracks the grid, and the context menu copies heading text.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Content;
using Common.WPF;
using Common;
using DevComponents.WPF.Controls;
using Clipboard = System.Windows.Clipboard;

namespace Prirodor.UI.SummarizedViews
{
    /// <summary>
    /// Interaction logic for HeadingsSummarizedPane.xaml
    /// </summary>
    public partial class HeadingsSummarizedPane : BaseSummarizedPane
    {
        public SiteHeading SelectedItem
        {
            // Returns null for any stored value that is not a SiteHeading.
            get { return GetValue(SelectedItemProperty) as SiteHeading; }
            set { SetValue(SelectedItemProperty, value); }
        }

        public HeadingsSummarizedPane()
        {
            InitializeComponent();

            SetRibbonBinding(_ribbon, () => SelectedItem, _grid);
        }

        protected override string GetText(object item)
        {
            // Throws InvalidCastException if handed an item that is not a SiteHeading.
            return ((SiteHeading) item).Text;
        }

        protected override void OnBottomContentChanged()
        {
            var content = BottomContent;
            if(content == null)
                return;

            // Taking the name from the lambda keeps the binding path in step if SelectedItem is
            // renamed.
            var binding = Common.ReflectionHelper.GetPropertyName<SiteHeading>(() => SelectedItem);
            content.SetupBinding(DataContextProperty, binding, this, System.Windows.Data.BindingMode.OneWay);
        }

        #region Click Commands

        void CopyTextMenuItemClick(object sender, RoutedEventArgs e)
        {
            var contents = _grid.SelectedItems.Cast<SiteHeading>().ToList();
            if (!contents.Any())
                return;

            // Only the first heading in a multi-selection reaches the clipboard.
            Clipboard.SetText(contents[0].Text);
        }
        #endregion
    }
}

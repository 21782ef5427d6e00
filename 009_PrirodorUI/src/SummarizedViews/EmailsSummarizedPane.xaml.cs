/*
 * Shows site email entries in a grid and exposes the grid's selection as SelectedItem, a typed
 * view over the base pane's dependency property. The constructor ties the ribbon and grid to that
 * selection. Each time the bottom content changes, its DataContext is rebound one-way to
 * SelectedItem, so the bottom panel follows the grid.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Content;
using Common;
using Common.WPF;
using Clipboard = System.Windows.Clipboard;

namespace Prirodor.UI.SummarizedViews
{
    /// <summary>
    /// Interaction logic for EmailsSummarizedPane.xaml
    /// </summary>
    public partial class EmailsSummarizedPane : BaseSummarizedPane
    {
        public SiteEmail SelectedItem
        {
            // Yields null when the stored value is not a SiteEmail, because the cast uses as.
            get { return GetValue(SelectedItemProperty) as SiteEmail; }
            set { SetValue(SelectedItemProperty, value); }
        }

        public EmailsSummarizedPane()
        {
            InitializeComponent();

            // Must run after InitializeComponent, which creates _ribbon and _grid.
            SetRibbonBinding(_ribbon, () => SelectedItem, _grid);
        }

        protected override string GetText(object item)
        {
            return ((SiteEmail) item).Email;
        }

        protected override void OnBottomContentChanged()
        {
            var content = BottomContent;
            if (content == null)
                return;

            var binding = Common.ReflectionHelper.GetPropertyName<SiteEmail>(() => SelectedItem);
            content.SetupBinding(DataContextProperty, binding, this, System.Windows.Data.BindingMode.OneWay);
        }

        #region Click Commands

        void CopyTextMenuItemClick(object sender, RoutedEventArgs e)
        {
            var contents = _grid.SelectedItems.Cast<SiteEmail>().ToList();
            if (!contents.Any())
                return;

            // Only the first selected email is copied, and an empty selection leaves the clipboard
            // unchanged.
            Clipboard.SetText(contents[0].Email);
        }
        #endregion
    }
}

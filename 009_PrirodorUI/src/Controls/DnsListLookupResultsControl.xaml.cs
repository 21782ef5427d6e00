/*
 * Displays DNS list lookup results in a tabular control and opens a detail window for a chosen
 * result. ItemsSource supplies the rows and SelectedItem holds the current row. The context menu
 * handlers pass their sender to UIHelper, which finds the tabular control for menu setup, table or
 * result export and filter toggling. A double-click on a row or the Show Detail menu item opens
 * DnsListLookupResultWindow for that result.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Prirodor.Base.DataFilters;
using Prirodor.Base.UI;
using Prirodor.Libraries.Web;
using Prirodor.UI.Dialogs;
using DevComponents.WPF.Controls;

namespace Prirodor.UI.Controls
{
    /// <summary>
    /// Interaction logic for DnsListLookupResultsControl.xaml
    /// </summary>
    public partial class DnsListLookupResultsControl : UserControl
    {
        /// <summary>Identifies the <see cref="ItemsSource"/> dependency property.</summary>
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(DnsListLookupResultsControl), null);

        /// <summary>Gets or sets the items source.</summary>
        /// <value>The items source.</value>
        public IEnumerable ItemsSource
        {
            // The as cast yields null when the property is unset or holds a value that is not an
            // IEnumerable.
            get => GetValue(ItemsSourceProperty) as IEnumerable;
            set
            {
                // A null value clears the local value, so the property falls back to its
                // registered default rather than storing an explicit null.
                if (value == null)
                    ClearValue(ItemsSourceProperty);
                else
                    SetValue(ItemsSourceProperty, value);
            }
        }

        /// <summary>Identifies the <see cref="SelectedItem"/> dependency property.</summary>
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(DnsListLookupResult), typeof(DnsListLookupResultsControl), null);

        /// <summary>Gets or sets the selected item.</summary>
        /// <value>The selected item.</value>
        public DnsListLookupResult SelectedItem
        {
            get => GetValue(SelectedItemProperty) as DnsListLookupResult;
            set => SetValue(SelectedItemProperty, value);
        }

        /// <summary>Initializes a new instance of the <see cref="DnsListLookupResultsControl"/> class.</summary>
        public DnsListLookupResultsControl()
        {
            InitializeComponent();
        }

        void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Show Detail is enabled only while a row is selected, and it is refreshed each time
            // the menu opens.
            _showDetailMenuItem.IsEnabled = SelectedItem != null;
            UIHelper.SetupTabularControlMenu(sender);
        }

        private void OnMenuItemExportTableClick(object sender, RoutedEventArgs e)
        {
            UIHelper.ExportTabularControlTable(sender);
        }

        private void OnMenuItemExportResultClick(object sender, RoutedEventArgs e)
        {
            UIHelper.ExportTabularControlResult(sender);
        }

        private void ToggleFilter(object sender, RoutedEventArgs e)
        {
            DataFiltering.ToggleIsOpen(UIHelper.GetSenderTabularControl(sender));
        }

        void OnMouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A double-click on anything other than a DnsListLookupResult row, such as a header or
            // empty space, does nothing.
            if (UIHelper.GetGridItemDataContext(e) is DnsListLookupResult r)
                DnsListLookupResultWindow.Open(r);
        }

        void OnShowDetail(object sender, RoutedEventArgs e)
        {
            // SelectedItem is read once into a local, so the null check and the call use the same
            // value.
            var r = SelectedItem;
            if (r != null)
                DnsListLookupResultWindow.Open(r);
        }
    }
}

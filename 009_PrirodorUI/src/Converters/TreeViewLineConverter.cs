/*
 * Multi-binding converter that reports whether a tree item's node sits at or beyond the last
 * position among the items of its parent control.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Prirodor.Base.Model;

namespace Prirodor.UI.Converters
{
    internal sealed class TreeViewLineConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var item = (TreeViewItem)values[0];
            var data = (Node)item.DataContext;
            // The items control that generated the container supplies the sibling count. For an
            // item that no items control generated, this is null and reading the count throws.
            var itemsControl = ItemsControl.ItemsControlFromItemContainer(item);

            // Compares the index GetIndex reports with the last position: with 4 items, index 3
            // gives true and index 2 gives false.
            return data.GetIndex() >= itemsControl.Items.Count - 1;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

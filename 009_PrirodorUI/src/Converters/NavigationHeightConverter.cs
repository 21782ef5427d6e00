/*
 * Gives a navigation tree row its height from the depth of the item.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using Common.WPF;

namespace Prirodor.UI.Converters
{
    public class NavigationHeightConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Top-level items at depth zero get 30 units and every deeper item gets 24. The value
            // must be a TreeViewItem, or the cast throws.
            var depth = ((TreeViewItem)value).GetDepth();

            return depth == 0 ? 30.0 : 24.0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

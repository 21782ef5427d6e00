/*
 * Computes the left and bottom margins of a tree item's vertical connector line from the item's
 * depth and an optional bool parameter.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Common.WPF;

namespace Prirodor.UI.Converters
{
    public class TreeViewLineVerticalMarginConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var item = (TreeViewItem)value;
            // A true parameter pulls the bottom up by 12 units. A null or false parameter leaves
            // it at 0, and a parameter that is not a bool throws.
            var margin = parameter != null && (bool)parameter ? -12 : 0;
            var depth = item.GetDepth();

            // Depths 0 and 1 get no left offset.
            if (depth <= 1)
                return new Thickness(0, 0, 0, margin);

            // From depth 3 on, 7 units are added for each level beyond the first. Depth 2 gives
            // 14, and depth 3 gives 21 plus 14, which is 35.
            var extraIndent = depth > 2 ? (depth - 1) * 7 : 0;

            return new Thickness(7 * depth + extraIndent, 0, 0, margin);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

/*
 * Computes the left margin of a tree item's horizontal connector line from the item's depth.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Common.WPF;

namespace Prirodor.UI.Converters
{
    public class TreeViewLineHorizontalMarginConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var depth = ((TreeViewItem)value).GetDepth();

            // Depths 0 and 1 share a fixed 10-unit offset.
            if (depth <= 1)
                return new Thickness(10, 0, 0, 0);

            // From depth 3 on, 2 units are added for each level beyond the first. Depth 2 gives
            // 28, and depth 3 gives 42 plus 4, which is 46.
            var extraIndent = depth > 2 ? (depth - 1) * 2 : 0;

            return new Thickness(14 * depth + extraIndent, 0, 0, 0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

/*
 * Indents a navigation tree item by its depth times a configurable step.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using Common.WPF;

namespace Prirodor.UI.Converters
{
    public class NavigationLeftMarginConverter : IValueConverter
    {
        /// <summary>
        /// Step per level, set where the converter is declared. Left at zero, it gives no item any
        /// indent.
        /// </summary>
        public double Length { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var item = (TreeViewItem)value;

            // For example, a Length of 12 and a depth of 3 give 36.
            return Length * item.GetDepth();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

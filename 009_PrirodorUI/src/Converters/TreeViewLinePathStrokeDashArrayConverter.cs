/*
 * Turns a bool into the stroke dash pattern of a tree line path: solid when true, dotted when
 * false.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Prirodor.UI.Converters
{
    internal class TreeViewLinePathStrokeDashArrayConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value yields UnsetValue. Any other value must be a boxed bool.
            if (value == null)
                return DependencyProperty.UnsetValue;

            // An empty collection draws a solid stroke. The pattern 0 and 2 draws zero-length
            // dashes two stroke widths apart, which show as dots only with a non-flat line cap.
            return (bool)value ? new DoubleCollection() : new DoubleCollection(new[] { 0D, 2D });
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

/*
 * Gives a border thickness that drops to zero when the border brush is transparent, so a border
 * that cannot be seen takes no space.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Common.WPF.Converters
{
    public sealed class BorderBrushToThicknessConverter : IValueConverter
    {
        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // If either input is missing, the result is UnsetValue instead of a thickness.
            if (value == null)
                return DependencyProperty.UnsetValue;
            if (parameter == null)
                return DependencyProperty.UnsetValue;

            var brush = (Brush)value;
            // The parameter must be a boxed Thickness; it is cast, not parsed from text.
            var thickness = (Thickness)parameter;

            // Only a brush that Equals reports as equal to Brushes.Transparent gives zero; any
            // other brush returns the parameter unchanged.
            return brush.Equals(Brushes.Transparent) ? new Thickness(0) : thickness;
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

/*
 * Wraps a bound Color in a new SolidColorBrush, and unwraps a SolidColorBrush back into its Color,
 * passing null through both ways.
 */
namespace Common.WPF.Converters
{
    using System;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using System.Windows.Data;
    using System.Windows.Media;

    /// <inheritdoc />
    public class ColorToSolidColorBrushConverter : IValueConverter
    {
        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // The value must be a Color; each call creates a new brush that is not frozen.
                return new SolidColorBrush((Color)value);
            }
            return null;
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The null-conditional gives null for a null value; a non-null value must be a
            // SolidColorBrush.
            return ((SolidColorBrush)value)?.Color;
        }
    }
}

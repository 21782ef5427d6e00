/*
 * Takes a bound Color, applies the alpha byte given as parameter through ColorsHelper.ChangeAlpha,
 * and returns the result as a Color or as a frozen SolidColorBrush, depending on the binding's
 * target type.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Common.WPF.Converters
{
    /// <inheritdoc />
    public class ChangeAlphaConverter : IValueConverter
    {
        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return DependencyProperty.UnsetValue;

            var color = (Color)value;
            // Convert.ToByte accepts a number or a numeric string such as "128". A null parameter
            // becomes 0, and values outside 0–255 throw OverflowException.
            var alpha = System.Convert.ToByte(parameter);

            var finalColor = ColorsHelper.ChangeAlpha(color, alpha);

            // The target type is compared exactly, so a property typed as Brush does not match
            // SolidColorBrush and reaches the exception below.
            if (targetType == typeof(Color))
            {
                return finalColor;
            }
            if (targetType == typeof(SolidColorBrush))
            {
                var result = new SolidColorBrush(finalColor);
                // Once frozen, the brush cannot be changed and can be used from any thread.
                result.Freeze();
                return result;
            }

            throw new NotSupportedException(string.Format("Cannot convert color into '{0}'", targetType));
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

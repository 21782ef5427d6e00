/*
 * Maps a bool to a font weight: true gives Bold, or the weight passed as parameter, and false
 * gives Normal.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;

namespace Common.WPF.Converters
{
    /// <summary>
    ///     Converts from a Boolean to a font weight.
    /// </summary>
    public sealed class BooleanToFontWeightConverter : IValueConverter
    {
        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value yields UnsetValue instead of picking a weight.
            if (value == null)
                return DependencyProperty.UnsetValue;

            var onWeight = FontWeights.Bold;
            // A non-null parameter is cast, not parsed, so it must already be a FontWeight, for
            // instance from x:Static FontWeights.SemiBold; other types throw InvalidCastException.
            if (parameter != null)
                onWeight = (FontWeight)parameter;

            // The value must be a bool.
            return (bool)value ? onWeight : FontWeights.Normal;
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

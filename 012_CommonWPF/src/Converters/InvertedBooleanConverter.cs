using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Data;

namespace Common.WPF.Converters
{
    /// <summary>
    ///     Inverts a boolean value.
    /// </summary>
    public sealed class InvertedBooleanConverter : IValueConverter
    {
        /// <summary>
        ///     The instance.
        /// </summary>
        public static readonly InvertedBooleanConverter Instance = new InvertedBooleanConverter();

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }
    }
}

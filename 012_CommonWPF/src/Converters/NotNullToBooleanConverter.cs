using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Data;

namespace Common.WPF.Converters
{
    /// <summary>
    ///     Converts a value to true when it is not null.
    /// </summary>
    public sealed class NotNullToBooleanConverter : IValueConverter
    {
        /// <summary>
        ///     The instance.
        /// </summary>
        public static readonly NotNullToBooleanConverter Instance = new NotNullToBooleanConverter();

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null;
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;

namespace Common.WPF.Converters
{
    /// <summary>
    ///     Converts a text to Visible when it is not empty, otherwise to Collapsed.
    /// </summary>
    public sealed class StringToVisibilityConverter : IValueConverter
    {
        /// <summary>
        ///     The instance.
        /// </summary>
        public static readonly StringToVisibilityConverter Instance = new StringToVisibilityConverter();

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.IsNullOrEmpty(value as string) ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;

namespace Common.WPF.Converters
{
    /// <summary>
    ///     Converts a window state to Collapsed when it equals the parameter, otherwise to Visible.
    /// </summary>
    public sealed class WindowStateToVisibilityConverter : IValueConverter
    {
        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // With WindowState.Maximized as the parameter, elements hide while the window is
            // maximized.
            return Equals(value, parameter) ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

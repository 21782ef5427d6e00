/*
 * Maps an enabled flag to an opacity: true gives full opacity 1.0, and false gives a dimmed value,
 * 0.7 unless a double parameter overrides it.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;

namespace Common.WPF.Converters
{
    /// <summary>
    ///     Converts a boolean value to opacity a double value.
    /// </summary>
    public class EnabledToOpacityConverter : IValueConverter
    {
        /// <summary>
        ///     The instance.
        /// </summary>
        public static readonly EnabledToOpacityConverter Instance = new EnabledToOpacityConverter();

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null and non-bool values yield UnsetValue.
            if (!(value is bool))
                return DependencyProperty.UnsetValue;

            if ((bool)value)
                return 1.0;

            var dblValue = 0.7;
            // Only a boxed double is used. A text parameter such as "0.5" written in XAML is not a
            // double, so it falls back to 0.7.
            if (parameter is double)
                dblValue = (double)parameter;
            return dblValue;
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

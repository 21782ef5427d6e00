/*
 * Tests whether a bound string collection contains the string given as parameter.
 * ContainsStringConverter returns that bool. ContainsStringToVisibilityConverter passes the same
 * inputs through a shared instance of it and maps true to Visible and anything else to Collapsed.
 * Neither converts back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;

namespace Common.WPF.Converters
{
    /// <inheritdoc />
    public sealed class ContainsStringConverter : IValueConverter
    {
        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return DependencyProperty.UnsetValue;

            // The value must implement IEnumerable<string>; a string array, a List<string> or an
            // ObservableCollection<string> all qualify.
            var stringCollection = (IEnumerable<string>)value;
            var stringValue = (string)parameter;

            // For arrays and lists the default string equality applies, so matching is ordinal and
            // case-sensitive: ["Red", "Blue"] with "blue" gives false. A null parameter matches
            // only a null element.
            return stringCollection.Contains(stringValue);
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    ///     Checks whether an object contains a string value.
    /// </summary>
    public sealed class ContainsStringToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// ContainsStringConverter holds no fields, so a single static instance serves every
        /// ContainsStringToVisibilityConverter.
        /// </summary>
        private static readonly ContainsStringConverter Converter = new ContainsStringConverter();

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // All four arguments pass through unchanged, so the same rules for value and parameter
            // apply here.
            var result = Converter.Convert(value, targetType, parameter, culture);
            // UnsetValue from the inner converter is not a bool, so it is treated as Collapsed.
            return (result is bool && (bool)result) ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

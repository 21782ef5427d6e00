/*
 * Turns several bound values into one Visibility with AND logic, showing the element only when no
 * value is false or unset.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;

namespace Common.WPF.Converters
{
    /// <inheritdoc />
    /// <summary>
    ///     Converts a series of boolean into the Visibility instances.
    /// </summary>
    public sealed class BooleanAndVisibilityConverter : IMultiValueConverter
    {
        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Values are scanned in order and the first one that vetoes ends the scan. Null and
            // values of other types are skipped, so an empty array gives Visible. Example: [true,
            // false, true] returns Collapsed at the second item.
            foreach (var x in values)
            {
                if (x is bool && !(bool)x)
                    return Visibility.Collapsed;
                if (x is bool? && !((bool?)x).GetValueOrDefault())
                    return Visibility.Collapsed;
                // An unresolved binding inside the MultiBinding arrives as UnsetValue and hides
                // the element, just as false does.
                if (x == DependencyProperty.UnsetValue)
                    return Visibility.Collapsed;
            }
            return Visibility.Visible;
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // One-way only; nothing maps a Visibility back to the inputs.
            throw new NotSupportedException();
        }
    }
}

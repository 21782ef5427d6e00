/*
 * Combines several bound values with OR into a Visibility, showing the element when at least one
 * value is true.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;

namespace Common.WPF.Converters
{
    /// <summary>
    /// Converts a series of boolean into the Visibility instances.
    /// </summary>
    public sealed class BooleanOrVisibilityConverter : IMultiValueConverter
    {
        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Starts as false, so an empty array, or one holding no bool at all, gives Collapsed.
            var return_value = false ;
            foreach (var x in values)
            {
                // Null, UnsetValue and other non-bool entries are ignored, and every element is
                // visited. Example: [false, "x", true] gives Visible.
                if (x is bool)
                    return_value |= (bool)x;
            }
            return (return_value ? Visibility.Visible : Visibility.Collapsed);
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

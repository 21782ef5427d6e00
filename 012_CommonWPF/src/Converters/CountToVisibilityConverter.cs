using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;

namespace Common.WPF.Converters
{
    /// <summary>
    ///     Converts from integer that represent the number of elements in a collection to a visibility value.
    /// </summary>
    public sealed class CountToVisibilityConverter : IValueConverter
    {
        /// <summary>
        ///     The instance.
        /// </summary>
        public static readonly CountToVisibilityConverter Instance = new CountToVisibilityConverter();

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null count leaves the property unset.
            if (value == null)
                return DependencyProperty.UnsetValue;

            // The value must be a boxed int, and only counts above zero count as present.
            var returnValue = ((int)value) > 0;

            // A true bool parameter flips the result, so an empty collection shows and a non-empty
            // one hides.
            if (parameter != null && (bool)parameter)
                returnValue = !returnValue;

            return returnValue ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

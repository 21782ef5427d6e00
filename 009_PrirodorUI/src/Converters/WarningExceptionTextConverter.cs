/*
 * Formats an exception count as localized text, choosing the singular or the plural resource.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Common.Res;

namespace Prirodor.UI.Converters
{
    internal sealed class WarningExceptionTextConverter : IValueConverter
    {
        /// <summary>
        /// Shared instance that callers can use without creating their own converter.
        /// </summary>
        public static readonly WarningExceptionTextConverter Instance = new WarningExceptionTextConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null gives UnsetValue, which makes the binding use its fallback. An unset source
            // gives null instead, which leaves the text empty.
            if (value == null)
                return DependencyProperty.UnsetValue;

            if (value == DependencyProperty.UnsetValue)
                return null;

            // Any other value must be a boxed int, or the cast throws.
            var count = (int)value;

            // Only a count of exactly 1 takes the singular text. A count of 0 or of 2 and above
            // takes the plural, and the count is passed as the first format argument.
            return string.Format(count == 1 ? CommonResources.WarningsSettingsPane_Text_Exception : CommonResources.WarningsSettingsPane_Text_Exceptions, count);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

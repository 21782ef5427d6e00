/*
 * Turns a byte length into header text: the localized result title alone, or the title followed by
 * a readable size in parentheses.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Common;
using Common.Res;

namespace Prirodor.UI.Converters
{
    internal sealed class DataUrlMakerHeaderConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null length yields UnsetValue, so the binding uses its fallback value.
            if (value == null)
                return DependencyProperty.UnsetValue;

            var title = CommonResources.Title_Result;

            // An unset source and a zero length both show the bare title. Any other value must be
            // a boxed long, because the cast unboxes it.
            if (value == DependencyProperty.UnsetValue)
                return title;

            var length = (long)value;

            if (length == 0)
                return title;

            return $"{title} ({TextHelper.ToSizeString(length)})";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

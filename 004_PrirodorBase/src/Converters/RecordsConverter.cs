/*
 * Turns a nullable record count into localized text, with fixed captions for zero and one and a
 * formatted caption for any other count.
 */
using Common.Res;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Prirodor.Base.Converters
{
    internal class RecordsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = (int?)value;

            // Null gives UnsetValue, so the binding uses its fallback instead of showing text.
            if (val == null)
                return DependencyProperty.UnsetValue;

            if (val == 0)
                return CommonResources.RecordsConverter_Text_NoRecords;

            if (val == 1)
                return CommonResources.RecordsConverter_Text_OneRecord;

            // Every other value, negatives included, fills the format resource; e.g. 7 is passed
            // as its argument.
            return string.Format(CommonResources.RecordsConverter_Text_XRecords, val);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

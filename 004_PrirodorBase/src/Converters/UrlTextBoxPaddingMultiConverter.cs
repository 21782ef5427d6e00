/*
 * Computes text box padding from a bound width and visibility, in that order; conversion is
 * one-way only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Prirodor.Base.Converters
{
    internal class UrlTextBoxPaddingMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var actualWidth = (double)values[0];
            var visibility = (Visibility)values[1];

            // Hidden and Collapsed alike give a right padding of just 1.
            if (visibility != Visibility.Visible)
                return new Thickness(3, 0, 1, 0);

            // Visible reserves the width plus 15, e.g. width 40 gives right padding 55.
            return new Thickness(3, 0, actualWidth + 15, 0);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

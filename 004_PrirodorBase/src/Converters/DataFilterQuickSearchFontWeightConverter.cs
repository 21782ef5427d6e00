/*
 * Picks a font weight from two bound booleans in fixed order; values that are not bools make the
 * casts throw.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Prirodor.Base.Converters
{
    public class DataFilterQuickSearchFontWeightConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var hasSourceFiltered = (bool)values[0];
            var hasQuickSearchFound = (bool)values[1];

            // Only an unfiltered source with a quick-search hit turns SemiBold; e.g. (false, true)
            // gives SemiBold, (true, true) gives Normal.
            return !hasSourceFiltered && hasQuickSearchFound ? FontWeights.SemiBold : FontWeights.Normal;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

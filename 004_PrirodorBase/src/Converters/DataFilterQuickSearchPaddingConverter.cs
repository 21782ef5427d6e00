/*
 * Picks one of three cached paddings from three bound booleans in fixed order, widening the left
 * inset for indicators; ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Prirodor.Base.Converters
{
    public class DataFilterQuickSearchPaddingConverter : IMultiValueConverter
    {
        /// <summary>
        /// All three share the 150 right margin and differ only in left inset: 3, 18 or 52.
        /// </summary>
        private static readonly Thickness DefaultPadding = new Thickness(3, 0, 150, 0);
        private static readonly Thickness OneIndicatorPadding = new Thickness(18, 0, 150, 0);
        private static readonly Thickness TwoIndicatorPadding = new Thickness(52, 0, 150, 0);


        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var hasDataFilter = (bool)values[0];
            var hasSearchFilter = (bool)values[1];
            var hasQuickSearch = (bool)values[2];

            // Quick search alone gets 52; (true, false, true) instead returns 18, since any filter
            // takes precedence over quick search.
            if (!hasDataFilter && !hasSearchFilter && hasQuickSearch)
                return TwoIndicatorPadding;

            return hasDataFilter || hasSearchFilter ? OneIndicatorPadding : DefaultPadding;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

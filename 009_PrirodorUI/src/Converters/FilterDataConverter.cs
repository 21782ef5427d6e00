/*
 * Multi-binding converter that answers whether one detailed view option is among a collection of
 * options.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Data;
using Prirodor.Base.AnalysisBase;

namespace Prirodor.UI.Converters
{
    internal sealed class FilterDataConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The collection must come first and the option second. A null collection or values of
            // other types throw from the casts, and Contains compares with the option's equality.
            var options = (ObservableCollection<DetailedView>)values[0];
            var option = (DetailedView)values[1];

            return options.Contains(option);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

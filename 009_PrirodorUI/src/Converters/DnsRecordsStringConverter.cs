/*
 * Formats a bound array of DNS record groups into display text through
 * AnalysisHelper.ToFormattedString, and converts one way only.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Web.Dns;

namespace Prirodor.UI.Converters
{
    internal sealed class DnsRecordsStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The as cast turns any value that is not a DnsRecordGroup array into null, which is
            // passed on to the formatter instead of throwing here.
            return AnalysisHelper.ToFormattedString(value as DnsRecordGroup[]);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

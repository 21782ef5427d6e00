/*
 * Chooses a ribbon tooltip from a bound tooltip string and two running flags, in that order;
 * conversion is one-way only.
 */
using Common.Res;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Prirodor.Base.Converters
{
    internal class RibbonToolTipDisabledTextConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var tooltip = values[0] as string;
            var isRunningByThisTask = (bool)values[1];
            var isRunningScanner = (bool)values[2];

            // Both flags must be true to show the worker-running message; otherwise the first
            // value passes through, and a non-string first value becomes null.
            if (isRunningByThisTask && isRunningScanner)
                return CommonResources.Help_WorkerIsRunning;

            return tooltip;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

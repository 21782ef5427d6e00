/*
 * Yields false only while the running state reports the parameter's source as the one running, and
 * true otherwise.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Prirodor.Base.Converters
{
    public sealed class RunningInfoToBooleanConverter : IValueConverter
    {
        /// <summary>
        /// Shared instance, usable from anywhere because the converter holds no state.
        /// </summary>
        public static readonly RunningInfoToBooleanConverter Instance = new RunningInfoToBooleanConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return DependencyProperty.UnsetValue;

            // A missing value or parameter yields UnsetValue rather than a boolean.
            if (parameter == null)
                return DependencyProperty.UnsetValue;

            var runningInfo = (AnalysisBase.RunningInfo)value;
            var runningSource = (AnalysisBase.RunningSource)parameter;

            // e.g. IsRunning false gives true even when Source matches the parameter; running from
            // another source also gives true.
            return !runningInfo.IsRunning || runningInfo.Source != runningSource;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

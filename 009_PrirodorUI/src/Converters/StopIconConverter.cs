/*
 * Shows a Pause icon while the bound running state is Pausing and a QuickStop icon for every other
 * state, both at size S32.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.UI;

namespace Prirodor.UI.Converters
{
    public class StopIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null state yields UnsetValue. Any other value must be a boxed RunningState, or the
            // cast throws.
            if (value == null)
                return System.Windows.DependencyProperty.UnsetValue;

            var isPausing = (RunningState)value == RunningState.Pausing;

            return VectorIcons.ToImage(isPausing ? VectorIcon.Pause : VectorIcon.QuickStop, VectorIconSize.S32);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

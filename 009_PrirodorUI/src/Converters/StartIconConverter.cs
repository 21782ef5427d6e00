/*
 * Picks the start button icon, with its size and icon chosen by a boolean converter parameter.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Prirodor.Base.UI;

namespace Prirodor.UI.Converters
{
    public class StartIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Without a parameter the binding gets UnsetValue. A parameter that is not a bool
            // throws at the cast.
            if (parameter == null)
                return System.Windows.DependencyProperty.UnsetValue;

            var isSmall = (bool)parameter;
            // True selects QuickStart at size S16, and false selects QuickHelp at size S32.
            var iconSize = isSmall ? VectorIconSize.S16 : VectorIconSize.S32;

            if (!(value is bool isLimited))
                return VectorIcons.ToImage(isSmall ? VectorIcon.QuickStart : VectorIcon.QuickHelp, iconSize);

            return isLimited ? VectorIcons.ToImage(isSmall ? VectorIcon.QuickStart : VectorIcon.QuickHelp, iconSize) : VectorIcons.ToImage(isSmall ? VectorIcon.QuickStart : VectorIcon.QuickHelp, iconSize);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

using System;
using System.Globalization;
using System.Windows;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Converts a boolean value to Visibility.Visible or Visibility.Collapsed.
    /// </summary>
    public class BooleanToVisibilityConverter : ValueConverterBase<BooleanToVisibilityConverter>
    {
        #region Methods

        /// <summary>
        /// Converts a boolean to a Visibility value.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="targetType">
        /// The target type.
        /// </param>
        /// <param name="parameter">
        /// The parameter.
        /// </param>
        /// <param name="culture">
        /// The culture.
        /// </param>
        /// <returns>
        /// </returns>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var directParameter = (parameter as string);
            // Any parameter other than exactly "Inverse" gives the normal mapping. A null or
            // non-bool value throws on the cast.
            if (directParameter != "Inverse")
                return ((bool) value) ? Visibility.Visible : Visibility.Collapsed;

            return ((bool) value) ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Convert back.
        /// </summary>
        /// <param name="value">
        /// </param>
        /// <param name="targetType">
        /// </param>
        /// <param name="parameter">
        /// </param>
        /// <param name="culture">
        /// </param>
        /// <returns>
        /// </returns>
        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var directParameter = (parameter as string);
            // Hidden and Collapsed both count as not visible, so ConvertBack only inverts Convert
            // for Visible and Collapsed.
            if (directParameter != "Inverse")
                return (Visibility) value == Visibility.Visible;

            return (Visibility) value != Visibility.Visible;
        }
        #endregion
    }
}

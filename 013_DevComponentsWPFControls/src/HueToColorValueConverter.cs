using System;
using System.Globalization;
using System.Windows.Media;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Converts a hue to a <see cref="Color"/>.
    /// </summary>
    public class HueToColorValueConverter : ValueConverterBase<HueToColorValueConverter>
    {
        #region ValueConverterBase Overrides

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var hue = (double)value;
            // Saturation and value are fixed at 1, so the result is the pure, fully bright colour
            // for that hue.
            return new HsvColor(hue, 1, 1).ToRgb();
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var color = (Color)value;
            // Only the hue is kept; saturation and brightness are dropped, so Convert then
            // ConvertBack returns the hue, not the colour.
            return HsvColor.FromRgb(color).H;
        }

        #endregion
    }
}

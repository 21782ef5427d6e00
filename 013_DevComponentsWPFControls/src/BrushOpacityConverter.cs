using System;
using System.Globalization;
using System.Windows.Media;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Adjust the opacity of a brush.
    /// </summary>
    public class BrushOpacityConverter : ValueConverterBase<BrushOpacityConverter>
    {
        #region ValueConverterBase Overrides

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The opacity to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var brush = value as Brush;
            if (brush == null || parameter == null)
            {
                return value;
            }

            var opacity = parameter.ToDouble();
            // Returns the same instance when nothing changes, so no new brush is made on every
            // conversion.
            if (brush.Opacity == opacity)
            {
                return brush;
            }
            // Clone gives a modifiable copy, so frozen or shared brushes are never changed.
            var newBrush = brush.Clone();
            newBrush.Opacity = opacity;
            var solidColorBrush = newBrush as SolidColorBrush;
            // Casting the source to SolidColorBrush is safe here, because a clone of a solid brush
            // is solid as well.
            if (solidColorBrush != null && solidColorBrush.Color != ((SolidColorBrush)brush).Color)
            {
                solidColorBrush.Color = ((SolidColorBrush)brush).Color;
            }
            return newBrush;
        }

        #endregion
    }
}

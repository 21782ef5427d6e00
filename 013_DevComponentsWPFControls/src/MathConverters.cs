using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Converts a normalized value to a point along a circle circumference.
    /// </summary>
    internal class NormalizedValueToPointOnCircleConverter : IValueConverter
    {
        #region IValueConverter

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
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The default half-size radius maps the circle onto a 1×1 box centred at (0.5, 0.5).
            var size = new Size(.5, .5);
            if (parameter != null)
            {
                size = Size.Parse((string)parameter);
            }
            var normalizedValue = (double)value;
            // A full turn would end exactly where 0 starts, and an arc drawn to that end point
            // would collapse; pulling 1 back keeps the point just short of the start.
            if (normalizedValue == 1)
            {
                normalizedValue = 0.9999;
            }
            var radians = 2 * Math.PI * normalizedValue;

            // Angle 0 is at the top and grows clockwise: with 0.25 and the default size the point
            // is (1, 0.5).
            var x = size.Width * Math.Sin(radians) + size.Width;
            var y = -1 * size.Height * Math.Cos(radians) + size.Height;

            return new Point(x, y);
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        /// <exception cref="NotImplementedException"></exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    /// <summary>
    /// Converts a position and normalized value to a point along the circle circumference that still has the same
    /// normalized value.
    /// </summary>
    /// <remarks>
    /// This works with <c>Converter={StaticResource CenterpointToPointOnArcConverter}, ConverterParameter={Binding Value,RelativeSource={RelativeSource Self}}</c>.
    /// </remarks>
    internal class CenterPointToPointOnArcConverter : IValueConverter
    {
        #region IValueConverter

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
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return new Point(0, 0);
            }

            var centerPoint = (Point)value;

            var normalizedValue = 0D;
            if (parameter is double)
            {
                normalizedValue = (double)parameter;
            }
            else
            {
                // A string parameter is parsed with en-US so that "." is always the decimal
                // separator whatever the culture.
                normalizedValue = Double.Parse((string)parameter, CultureInfo.GetCultureInfo("en-US"));
            }
            var radians = 2 * Math.PI * normalizedValue;

            // The centre doubles as the radius, so the circle touches the origin; e.g. centre
            // (10,10) and 0.5 give (10, 20).
            var x = centerPoint.X * Math.Sin(radians) + centerPoint.X;
            var y = -1 * centerPoint.Y * Math.Cos(radians) + centerPoint.Y;

            return new Point(x, y);
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        /// <exception cref="NotImplementedException"></exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    /// <summary>
    /// Converts a position and normalized value to a point along the circle circumference that still has the same
    /// normalized value.
    /// </summary>
    internal class CenterPointAndAngleToPointOnArcMultiConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="values">Collection array of values.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value.If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Make sure we have a value
            if (values[0] == null || values[0].GetType() != typeof(Point))
            {
                return new Point(0, 0);
            }

            var centerPoint = (Point)values[0];
            // The second value must be a boxed double; any other type throws here.
            var normalizedValue = (double)values[1];
            var size = new Size();
            if (values.Length > 2)
            {
                var radius = (double)values[2];
                size = new Size(radius, radius);
            }
            else
            {
                // With no radius value, the circle's radius on each axis equals the centre's X and
                // Y.
                size = new Size(centerPoint.X, centerPoint.Y);
            }
            if (normalizedValue == 1)
            {
                // Keeps a full value just short of 1, so a point for 1 differs from the point for
                // 0 and an arc does not collapse.
                normalizedValue = 0.9999999;
            }
            var radians = 2 * Math.PI * normalizedValue;

            var x = size.Width * Math.Sin(radians) + centerPoint.X;
            var y = -1 * size.Height * Math.Cos(radians) + centerPoint.Y;

            return new Point(x, y);
        }

        /// <summary>
        /// When implemented in a derived class, converts a target value back to a collection of source values. This method is not implemented.
        /// </summary>
        /// <param name="value">The value that the binding target produces.</param>
        /// <param name="targetTypes">The array of types to convert to. The array length indicates the number and types of values that are suggested for the method to return.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A collection of source values.
        /// </returns>
        /// <exception cref="System.NotImplementedException"></exception>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}

#region Using Directives

using System;
using System.Windows;

#endregion

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Multiplying converter for data binding purposes.
    /// </summary>
    public class MultiplicationConverter : ValueConverterBase<MultiplicationConverter>
    {
        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null source yields the int 0, not a value of the target type.
            if (value == null)
                return 0;
            double multiplier = parameter.ToDouble();
            Type valueType = value.GetType();
            return PerformMultiplication(value, valueType, multiplier);
        }

        internal static object PerformMultiplication(object value, Type valueType, double multiplier)
        {
            if (valueType == typeof(double))
            {
                return ((double)value) * multiplier;
            }
            if (valueType == typeof(int))
            {
                // An int is widened, so the result is a double, for example 3 times 1.5 gives 4.5.
                return ((int)value) * multiplier;
            }
            if (valueType == typeof(Thickness))
            {
                Thickness thickness = (Thickness)value;
                return new Thickness(thickness.Left * multiplier, thickness.Top * multiplier, thickness.Right * multiplier, thickness.Bottom * multiplier);
            }
            if (valueType == typeof(CornerRadius))
            {
                CornerRadius cornerRadis = (CornerRadius)value;
                return new CornerRadius(cornerRadis.TopLeft * multiplier, cornerRadis.TopRight * multiplier, cornerRadis.BottomRight * multiplier, cornerRadis.BottomLeft * multiplier);
            }
            if (valueType == typeof(Point))
            {
                Point point = (Point)value;
                return new Point(point.X * multiplier, point.Y * multiplier);
            }
            if (valueType == typeof(Size))
            {
                Size size = (Size)value;
                return new Size(size.Width * multiplier, size.Height * multiplier);
            }
            if (valueType == typeof(Rect))
            {
                Rect rect = (Rect)value;
                // Left and Top are scaled along with the size, so the rectangle moves away from
                // the origin as well as growing.
                return new Rect(rect.Left * multiplier, rect.Top * multiplier, rect.Width * multiplier, rect.Height * multiplier);
            }

            // Any other type must declare a public static operator taking itself and a double,
            // otherwise this throws.
            System.Reflection.MethodInfo multipliac = valueType.GetMethod("op_Multiply", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public, null, new Type[] { valueType, typeof(double) }, null);
            if (multipliac != null)
                return multipliac.Invoke(null, new object[] { value, multiplier });
            throw new InvalidOperationException(string.Format("Don't know how to multiply object of type {0}", valueType));
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public override object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return 0;

            // Dividing by the parameter undoes Convert. A zero parameter gives an infinite factor,
            // not an exception.
            double multiplier = 1 / parameter.ToDouble();
            Type valueType = value.GetType();
            return PerformMultiplication(value, valueType, multiplier);
        }
    }
}

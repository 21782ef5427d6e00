using System;
using System.Reflection;
using System.Windows;
using System.Globalization;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Adds specified amount to the value when converting.
    /// </summary>
    public class AdditionConverter : ValueConverterBase<AdditionConverter>
    {
        #region Overrides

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
        public override object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // A null source gives the int 0, whatever the target type.
            if (value == null)
            {
                return 0;
            }

            var type = value.GetType();
            var addition = parameter.ToDouble();

            if (type == typeof(double))
            {
                return (double)value + addition;
            }
            if (type == typeof(Int32))
            {
                // int plus double gives a double, so an Int32 input returns a boxed double, e.g. 3
                // with "1.5" gives 4.5.
                return (int)value + addition;
            }
            if (type == typeof(Thickness))
            {
                var thickness = (Thickness)value;
                return new Thickness(
                    thickness.Left + addition,
                    thickness.Top + addition,
                    thickness.Right + addition,
                    thickness.Bottom + addition);
            }
            if (type == typeof(CornerRadius))
            {
                var cornerRadius = (CornerRadius)value;
                return new CornerRadius(
                    cornerRadius.TopLeft + addition,
                    cornerRadius.TopRight + addition,
                    cornerRadius.BottomRight + addition,
                    cornerRadius.BottomLeft + addition);
            }
            if (type == typeof(Point))
            {
                var point = (Point)value;
                return new Point(point.X + addition, point.Y + addition);
            }
            if (type == typeof(Size))
            {
                var size = (Size)value;
                return new Size(size.Width + addition, size.Height + addition);
            }
            if (type == typeof(Rect))
            {
                var rect = (Rect)value;
                // Both corners are shifted, so the rect moves by the amount and keeps its size,
                // e.g. (0,0,10,10) plus 2 gives (2,2,10,10).
                return new Rect(new Point(rect.Left + addition, rect.Top + addition), new Point(rect.Right + addition, rect.Bottom + addition));
            }

            // Falls back to a user-defined + operator looked up by reflection and invoked with the
            // value and the double amount.
            var addMethod = type.GetMethod("op_Add", BindingFlags.Static | BindingFlags.Public);
            if (addMethod != null)
            {
                return addMethod.Invoke(null, new [] { value, addition });
            }

            throw new InvalidOperationException(string.Format("Don't know how to add to object of type {0}", type));
        }

        #endregion
    }

}

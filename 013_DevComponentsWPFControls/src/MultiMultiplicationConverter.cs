#region Using Directives

using System;
using System.Windows.Data;

#endregion

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Multiple multiplying converter for data binding purposes.
    /// </summary>
    public class MultiMultiplicationConverter : IMultiValueConverter
    {
        /// <summary>
        ///  Converts multiple source values to target value.
        /// </summary>
        /// <param name="values">The array of values that the source bindings in the MultiBinding produces.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Folds the values left to right. A null parameter means a starting factor of 1, for
            // example values (2.0, Thickness(1)) with parameter 3 give 6 and then Thickness(6).
            object result = null;
            double multiplier = parameter == null ? 1 : parameter.ToDouble();
            foreach (object value in values)
            {
                object valueObj = value;
                // Once a result exists, a double result becomes the factor for the next value. If
                // the result is not a double but the next value is, the roles swap so the
                // non-double is scaled.
                if (result != null)
                {
                    if (result is double)
                        multiplier = (double)result;
                    else if (value is double)
                    {
                        multiplier = ((double)value);
                        valueObj = result;
                    }
                }
                // The type passed is that of the value being scaled, which after the swap is the
                // previous result in valueObj.
                result = MultiplicationConverter.PerformMultiplication(valueObj, valueObj.GetType(), multiplier);
            }
            return result;
        }

        /// <summary>
        /// Converts a binding target value to the source binding values.
        /// </summary>
        /// <param name="value">The value that the binding target produces.</param>
        /// <param name="targetTypes">The array of types to convert to. The array length indicates the number and types of values that are suggested for the method to return.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// An array of values that have been converted from the target value back to the source values.
        /// </returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
   
    }
}

using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents a multi value converter that subtracts the entire collection of values.
    /// </summary>
    public class MultiSubtractionConverter : IMultiValueConverter
    {
        #region Static

        /// <summary>
        /// Gets the <see cref="MultiSubtractionConverter"/> default instance.
        /// </summary>
        public static readonly MultiSubtractionConverter Default = new MultiSubtractionConverter();

        #endregion

        #region IMultiValueConverter

        /// <summary>
        /// Converts source values to a value for the binding target.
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
            if ((targetType == typeof(Double) || targetType == typeof(Decimal) || targetType == typeof(Int32) ||
                 targetType == typeof(Int64)) && values.Any(v => !MultiAdditionConverter.CanConvert(v, targetType, culture)))
            {
                return DependencyProperty.UnsetValue;
            }
            if (targetType == typeof(Double))
            {
                // Negates the sum of all values, e.g. 3, 4 gives -7; it is not the first value
                // minus the rest.
                return values.Sum(v => System.Convert.ToDouble(v, culture)) * -1;
            }
            if (targetType == typeof(Decimal))
            {
                return values.Sum(v => System.Convert.ToDecimal(v, culture)) * -1;
            }
            if (targetType == typeof(Int32))
            {
                return values.Sum(v => System.Convert.ToInt32(v, culture)) * -1;
            }
            if (targetType == typeof(Int64))
            {
                return values.Sum(v => System.Convert.ToInt64(v, culture)) * -1;
            }

            // For any other target type the first value passes through unchanged; an empty array
            // throws here.
            return values[0];
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetTypes"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        /// <exception cref="System.NotImplementedException"></exception>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}

using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents a multi value converter that adds the entire collection of values.
    /// </summary>
    public class MultiAdditionConverter : IMultiValueConverter
    {
        #region Static

        /// <summary>
        /// Gets the <see cref="MultiAdditionConverter"/> default instance.
        /// </summary>
        public static readonly MultiAdditionConverter Default = new MultiAdditionConverter();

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
            // An optional parameter scales the sum; with no parameter the factor is 1.
            var multiple = parameter == null ? 1D : parameter.ToDouble();
            if ((targetType == typeof(Double) || targetType == typeof(Decimal) || targetType == typeof(Int32) ||
                 targetType == typeof(Int64)) && values.Any(v => !CanConvert(v, targetType, culture)))
            {
                return DependencyProperty.UnsetValue;
            }
            if (targetType == typeof(Double))
            {
                return values.Sum(v => System.Convert.ToDouble(v, culture)) * multiple;
            }
            if (targetType == typeof(Decimal))
            {
                return values.Sum(v => System.Convert.ToDecimal(v, culture)) * (decimal)multiple;
            }
            if (targetType == typeof(Int32))
            {
                // The result is truncated toward zero, e.g. values 3, 4 with "0.5" give 3 from
                // 3.5.
                return (int)(values.Sum(v => System.Convert.ToInt32(v, culture)) * multiple);
            }
            if (targetType == typeof(Int64))
            {
                return (long)(values.Sum(v => System.Convert.ToInt64(v, culture)) * multiple);
            }

            // For any other target type the first value passes through unchanged; an empty array
            // throws here.
            return values[0];
        }

        internal static bool CanConvert(object value, Type targetType, CultureInfo culture)
        {
            // Unset values, nulls and text that does not parse as the target type cannot be added.
            try
            {
                System.Convert.ChangeType(value, targetType, culture);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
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

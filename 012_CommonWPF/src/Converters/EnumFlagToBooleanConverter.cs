using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;

namespace Common.WPF.Converters
{
    /// <inheritdoc />
    public sealed class EnumFlagToBooleanConverter : IValueConverter
    {
        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return DependencyProperty.UnsetValue;
            // Both the value and the flag are needed; either one missing leaves the property
            // unset.
            if (parameter == null)
                return DependencyProperty.UnsetValue;

            var enumValue = (Enum)value;
            var parameterValue = (Enum)parameter;

            // HasFlag throws when the flag is not of the same enum type as the value.
            return enumValue.HasFlag(parameterValue);
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return DependencyProperty.UnsetValue;

            // A non-null value must be a bool.
            var boolValue = (bool)value;

            var parameterValue = (Enum)parameter;

            // The result starts from the parameter itself and not from the bound value.
            var returnValue = parameterValue;

            // True combines the parameter flag with itself, and false removes it from itself, so
            // the result depends only on the parameter.
            returnValue = boolValue ?
                            BitwiseOperations.Add<Enum>(returnValue, parameterValue) :
                            BitwiseOperations.Remove<Enum>(returnValue, parameterValue);

            return returnValue;
        }
    }
}

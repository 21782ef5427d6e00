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
        private Enum _currentValue;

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
            _currentValue = enumValue;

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

            // The result starts from the last bound value, or from no flags when none is known yet.
            var returnValue = _currentValue ?? (Enum)Enum.ToObject(parameterValue.GetType(), 0);

            // True adds the parameter flag to the bound value, and false removes it, keeping the
            // other flags.
            returnValue = boolValue ?
                            BitwiseOperations.Add<Enum>(returnValue, parameterValue) :
                            BitwiseOperations.Remove<Enum>(returnValue, parameterValue);

            _currentValue = returnValue;
            return returnValue;
        }
    }
}

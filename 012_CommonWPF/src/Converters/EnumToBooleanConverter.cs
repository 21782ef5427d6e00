using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;

namespace Common.WPF.Converters
{
    /// <summary>
    /// Converts a enum value to bool if the enum value is equal to the value given as parameter.
    /// </summary>
    public sealed class EnumToBooleanConverter : IValueConverter
    {
        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value leaves the property unset; a missing parameter always gives false.
            if (value == null)
                return DependencyProperty.UnsetValue;

            if (parameter == null)
                return false;

            // The parameter must be a defined member, either given as its name or as the enum
            // value itself; anything else throws an ArgumentException.
            if (!Enum.IsDefined(value.GetType(), parameter))
                throw new ArgumentException();

            // The first test handles an enum parameter and the second a string name such as "Red",
            // which is parsed into the value's enum type.
            return parameter.Equals(value) || (parameter is string && Enum.Parse(value.GetType(), (string)parameter).Equals(value));
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var parameterString = parameter as string;
            // Only a string parameter can be turned back, so a checked control sets the property
            // to the member it names.
            if (parameterString == null)
                return DependencyProperty.UnsetValue;

            // The target type must be the enum type; an unknown name throws.
            return Enum.Parse(targetType, parameterString);
        }
    }

    /// <inheritdoc />
    /// <summary>
    /// Converts enum values to visibility according to their value. When the values match, the visibility is set to Visible.
    /// </summary>
    public sealed class EnumToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// The instance.
        /// </summary>
        public static readonly EnumToVisibilityConverter Instance = new EnumToVisibilityConverter();

        /// <summary>
        /// Each converter has its own EnumToBooleanConverter, which holds no state.
        /// </summary>
        private readonly EnumToBooleanConverter EnumBooleanConverter;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumToVisibilityConverter"/> class.
        /// </summary>
        public EnumToVisibilityConverter()
        {
            EnumBooleanConverter = new EnumToBooleanConverter();
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var resultObject = EnumBooleanConverter.Convert(value, targetType, parameter, culture);
            // UnsetValue, from a null value, is not a bool and so gives Collapsed; a missing
            // parameter yields false and so Collapsed too.
            return (resultObject is bool && (bool)resultObject) ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

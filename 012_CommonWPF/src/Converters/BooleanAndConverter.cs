using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Data;

namespace Common.WPF.Converters
{
    /// <summary>
    ///     Converts a series of booleans to true when all of them are true.
    /// </summary>
    public sealed class BooleanAndConverter : IMultiValueConverter
    {
        /// <summary>
        ///     The instance.
        /// </summary>
        public static readonly BooleanAndConverter Instance = new BooleanAndConverter();

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // An empty values array gives true, since nothing fails the check; an unset binding
            // or any other non-true value gives false.
            foreach (var x in values)
            {
                if (!(x is bool) || !(bool)x)
                    return false;
            }
            return true;
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

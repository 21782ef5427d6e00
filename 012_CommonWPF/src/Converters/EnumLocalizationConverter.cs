using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Data;

namespace Common.WPF.Converters
{
    /// <summary>
    ///     Converts an enum member to its localized display name.
    /// </summary>
    public sealed class EnumLocalizationConverter : IValueConverter
    {
        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not an enum member is returned as it is.
            var element = value as Enum;
            return element == null ? value : EnumHelper.GetDisplayName(element);
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Net;
using System.Windows.Data;

namespace Common.WPF.Converters
{
    /// <summary>
    ///     Decodes the HTML character references in a text, e.g. "&amp;amp;" to "&amp;".
    /// </summary>
    public sealed class HtmlDecodeConverter : IValueConverter
    {
        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any other value is decoded from its text; null stays null.
            return value == null ? null : WebUtility.HtmlDecode(value.ToString());
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

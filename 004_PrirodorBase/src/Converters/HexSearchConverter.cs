using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Prirodor.Base.Controls;

namespace Prirodor.Base.Converters
{
    /// <summary>
    /// Gives a byte box of a hex line a border when its position (the parameter, zero-based in
    /// the line) falls inside the search hit (the value); the hit's end is exclusive.
    /// </summary>
    internal class HexSearchConverter : IValueConverter
    {
        public static readonly HexSearchConverter Instance = new HexSearchConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var search = value as HexSearch;
            if (search == null || !(parameter is int))
                return new Thickness(0);

            int position = search.Chunk.Offset + (int)parameter;
            return position >= search.StartIndex && position < search.EndIndex ? new Thickness(1) : new Thickness(0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

/*
 * Chooses a search box background: a highlight brush when search text is present, else a fixed
 * static brush.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Common.WPF;

namespace Prirodor.Base.Converters
{
    internal sealed class SearchTextToBackgroundConverter : IValueConverter
    {
        /// <summary>
        /// Built once and shared, whereas the highlight brush is created anew on every call.
        /// </summary>
        private static readonly Brush NotFilteredBrush = new SolidColorBrush(ColorsHelper.GetColorFromHex("#EEEEEE"));


        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var filter = value as string;

            // Null, empty or non-string values all fall through to the static brush.
            if (!string.IsNullOrEmpty(filter))
                return new SolidColorBrush(AppColors.SearchTextBoxHighlightColor);

            return NotFilteredBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

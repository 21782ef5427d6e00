/*
 * Multi-binding converter that tells whether a site page is among the opened pages, and leaves the
 * target unset when the inputs are incomplete.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Prirodor.API.Analysis;
using Prirodor.Libraries.Analysis;

namespace Prirodor.UI.Converters
{
    internal sealed class SitePageOpenedConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Exactly two values are required, the opened pages first and the page second. Any
            // other count yields UnsetValue.
            if (values.Length != 2)
                return DependencyProperty.UnsetValue;

            // An unset or null page also yields UnsetValue, so only a real page reaches the casts
            // below.
            if (values[1] == DependencyProperty.UnsetValue)
                return DependencyProperty.UnsetValue;

            if (values[1] == null)
                return DependencyProperty.UnsetValue;

            // The opened-pages value is not checked first and must be an ISitePage sequence.
            // Contains then compares with the page's equality.
            var openedSitePages = (System.Collections.Generic.IEnumerable<ISitePage>)values[0];
            var item = (SitePage)values[1];

            return openedSitePages.Contains(item);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

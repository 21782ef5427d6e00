/*
 * Two-way binding converter between Visibility and bool.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace DevComponents.WPF.Controls
{
    public class VisibilityToBooleanConverter : IValueConverter
    {
        #region Methods 

        public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Hidden also gives true, since only Collapsed maps to false, so a round trip turns
            // Hidden into Visible.
            return (Visibility)value != Visibility.Collapsed;
        }

        public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (bool)value ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion
    }
}

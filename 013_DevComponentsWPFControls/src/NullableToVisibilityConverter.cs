/*
 * Binding converter that maps null to Collapsed and any other value to Visible; the string
 * parameter "Inverse" swaps the two results.
 */
using System;
using System.Windows;
using System.Globalization;

namespace DevComponents.WPF.Controls
{
    public class NullableToVisibilityConverter : ValueConverterBase<NullableToVisibilityConverter>
    {
        #region Methods

        public override object Convert (object value, Type targetType, object parameter, CultureInfo culture)
        {
            string param = parameter as string;
            // Any other parameter, including null or a non-string, keeps the normal mapping.
            if (param != "Inverse")
                return value == null ? Visibility.Collapsed : Visibility.Visible;

            return value == null ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion
    }
}

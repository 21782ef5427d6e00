/*
 * Reports whether the bound UrlNormalizationSettings include every flag in the parameter mask.
 * Null value or parameter gives UnsetValue, and conversion back is unsupported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Prirodor.Libraries.Urls;

namespace Prirodor.UI.Converters
{
  internal sealed class UrlNormalizationSettingsConverter : IValueConverter
  {
    public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (value == null)
      {
        return DependencyProperty.UnsetValue;
      }

      if (parameter == null)
      {
        return DependencyProperty.UnsetValue;
      }

      var normalizationSettings = (UrlNormalizationSettings)value;
      var mask = (UrlNormalizationSettings)parameter;

      // A mask of several flags is true only when all are set, and a zero mask is always true
      // since nothing has to match.
      return (normalizationSettings & mask) == mask;
    }

    public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}

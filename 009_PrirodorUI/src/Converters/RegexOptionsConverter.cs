/*
 * Tells a binding whether the bound RegexOptions contain every flag given in the parameter. A null
 * value or parameter yields UnsetValue.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Data;

namespace Prirodor.UI.Converters
{
  public sealed class RegexOptionsConverter : IValueConverter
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

      var allRegexOptions = (RegexOptions)value;
      var currentRegexOptions = (RegexOptions)parameter;

      // Masking keeps only the parameter's bits, and equality demands all of them. Example: value
      // IgnoreCase|Multiline with parameter Multiline gives true, while parameter
      // IgnoreCase|Singleline gives false. Parameter None always gives true.
      return (allRegexOptions & currentRegexOptions) == currentRegexOptions;
    }

    public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}

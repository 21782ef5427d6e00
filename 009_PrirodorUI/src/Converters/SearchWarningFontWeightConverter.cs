/*
 * Chooses bold text when the bound highlighted WarningCode equals the WarningCode given as
 * parameter, normal weight otherwise.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Prirodor.Libraries.Warnings;

namespace Prirodor.UI.Converters
{
  public sealed class SearchWarningFontWeightConverter : IValueConverter
  {
    public static readonly SearchWarningFontWeightConverter Instance = new SearchWarningFontWeightConverter ();

    public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Value is not checked, since null means no highlight.
      if (parameter == null)
        return DependencyProperty.UnsetValue;

      var highlightCode = (WarningCode?) value;
      var code = (WarningCode)parameter;

      // A null highlightCode compares unequal to any code, giving Normal; the parameter must be a
      // boxed WarningCode for the cast.
      return highlightCode == code ? FontWeights.Bold : FontWeights.Normal;
    }

    public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException ();
    }
    
  }
}

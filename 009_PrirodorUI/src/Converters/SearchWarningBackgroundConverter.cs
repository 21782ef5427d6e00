/*
 * Chooses a background brush: light yellow when the bound highlighted WarningCode equals the code
 * in the parameter tuple, otherwise the tuple's own default brush.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Prirodor.Libraries.Warnings;

namespace Prirodor.UI.Converters
{
  public sealed class SearchWarningBackgroundConverter : IValueConverter
  {
    public static readonly SearchWarningBackgroundConverter Instance = new SearchWarningBackgroundConverter ();

    public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Only the parameter is checked; a null value is a valid nullable code meaning nothing is
      // highlighted.
      if (parameter == null)
        return DependencyProperty.UnsetValue;

      var highlightCode = (WarningCode?) value;
      var parameterTuple = (Tuple<WarningCode, Brush>)parameter;

      var code = parameterTuple.Item1;
      var defaultBrush = parameterTuple.Item2;

      // Lifted nullable equality: a null highlight never equals a code, so it returns the default
      // brush.
      return highlightCode == code ? Brushes.LightYellow : defaultBrush;
    }

    public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException ();
    }
  }
}

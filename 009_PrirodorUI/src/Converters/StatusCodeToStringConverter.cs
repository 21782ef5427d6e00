/*
 * Shows a StatusCode as its display name followed by its numeric value in parentheses.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Prirodor.API.Http;
using Common;

namespace Prirodor.UI.Converters
{
  public sealed class StatusCodeToStringConverter : IValueConverter
  {
    public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (value == null)
      {
        return DependencyProperty.UnsetValue;
      }

      var statusCode = (StatusCode)value;

      // Example: a StatusCode whose integer value is 404 renders as its display name followed by
      // (404).
      return string.Format ("{0} ({1})", statusCode.GetDisplayName (), (int)statusCode);
    }

    public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException ();
    }
  }
}

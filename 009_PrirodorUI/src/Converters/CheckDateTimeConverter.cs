/*
 * Turns a nullable DateTime into display text for a binding. Null gives an empty string. A value
 * on the local current day shows only hours and minutes. Any other day uses the current thread
 * culture's short date-and-time pattern "g", not the culture argument.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Prirodor.UI.Converters
{
  internal sealed class CheckDateTimeConverter : IValueConverter
  {
    /// <summary>
    /// Formats: the time alone for today, date and time otherwise.
    /// </summary>
    private static class Formats
    {
      public const string TimeOnlyFormat = @"hh\:mm";
      public const string DateTimeFormat = "g";
    }

    public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
    {
      var dateTimeNullable = (DateTime?)value;

      if (dateTimeNullable == null)
      {
        return string.Empty;
      }

      var dateTime = dateTimeNullable.Value;

      if (dateTime.Date == DateTime.Today)
      {
        // On a TimeSpan, hh is the hours component from 00 to 23, so 14:05 today shows as 14:05
        // with no AM/PM.
        return dateTime.TimeOfDay.ToString (Formats.TimeOnlyFormat);
      }

      return dateTime.ToString (Formats.DateTimeFormat);
    }

    public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}

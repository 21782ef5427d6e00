using System;
using System.Globalization;

namespace DevComponents.WPF.Controls
{
  /// <summary>
  /// Represents a BooleanToStringConverter converter that converts a boolean to a custom string.
  /// </summary>
  public class BooleanToStringConverter : ValueConverterBase<BooleanToStringConverter>
  {
    #region Methods

    /// <summary>
    /// </summary>
    /// <param name="value"></param>
    /// <param name="targetType"></param>
    /// <param name="parameter"></param>
    /// <param name="culture"></param>
    /// <returns></returns>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // A parameter containing "Y" in any case switches the output to Yes/No; a non-string
      // parameter throws on the cast.
      bool boolean = parameter != null && !(((string) parameter).IndexOf("Y", StringComparison.OrdinalIgnoreCase) < 0);

      if (((bool) value))
      {
        return boolean ? "Yes" : Boolean.TrueString;
      }

      return boolean ? "No" : Boolean.FalseString;
    }
    /// <summary>
    /// </summary>
    /// <param name="value"></param>
    /// <param name="targetType"></param>
    /// <param name="parameter"></param>
    /// <param name="culture"></param>
    /// <returns></returns>
    public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      var stringValue = (string)value;
      // Only "True" and "Yes" map back to true, compared case-sensitively; anything else,
      // including "No", gives false.
      if (stringValue == Boolean.TrueString || stringValue == "Yes")
        return true;
      return false;
    }

    #endregion
  }
}

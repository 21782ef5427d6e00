using System;
using System.Globalization;

namespace DevComponents.WPF.Controls
{
  /// <summary>
  /// Represents a converter that flips a boolean value to its opposite.
  /// </summary>
  public class ReverseBooleanConverter : ValueConverterBase<ReverseBooleanConverter>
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
      // Both directions negate, so the converter is its own inverse; a null or non-bool value
      // throws.
      return !(bool) value;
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
      return !(bool)value;
    }

    #endregion
  }
}

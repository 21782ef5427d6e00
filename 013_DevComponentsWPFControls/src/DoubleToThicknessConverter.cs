/*
 * Turns a double into a Thickness, with the converter parameter choosing the sides: a null value
 * gives an empty Thickness, a Thickness parameter scales each side, and a string parameter may
 * start with '-' to negate, name one side, or give a Thickness string to scale.
 */
using System;
using System.Globalization;
using System.Windows;

namespace DevComponents.WPF.Controls
{
  /// <summary>
  /// Converts a double value to thickness.
  /// </summary>
  public class DoubleToThicknessConverter : ValueConverterBase<DoubleToThicknessConverter>
  {
    /// <summary>
    /// </summary>
    /// <param name="value"></param>
    /// <param name="targetType"></param>
    /// <param name="parameter"></param>
    /// <param name="culture"></param>
    /// <returns></returns>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (value == null)
        return new Thickness();

      var radius = (double) value;
      var paramText = parameter as string;

      // A non-string parameter, null included, either scales a Thickness or puts the value on all
      // four sides.
      if (paramText == null)
      {
        if (!(parameter is Thickness))
          return new Thickness(radius);

        var paramThicknessRadius = (Thickness) parameter;
        return new Thickness(paramThicknessRadius.Left * radius, paramThicknessRadius.Top * radius,
            paramThicknessRadius.Right * radius, paramThicknessRadius.Bottom * radius);
      }

      // "-" alone gives the negated value everywhere, e.g. 4 becomes Thickness(-4).
      if (paramText[0] == '-')
      {
        paramText = paramText.Remove(0, 1);
        if (paramText.Length == 0)
          return new Thickness(-radius);
        radius = -radius;
      }

      // Check if only one value is provided.
      switch (paramText)
      {
        case "Top":
          return new Thickness(0, radius, 0, 0);
        case "Left":
          return new Thickness(radius, 0, 0, 0);
        case "Right":
          return new Thickness(0, 0, radius, 0);
        case "Bottom":
          return new Thickness(0, 0, 0, radius);
        default:
          try
          {
            // For example "1,0" parses to (1,0,1,0), so a value of 4 yields (4,0,4,0).
            var paramThicknessRadius = (Thickness) new ThicknessConverter().ConvertFromString(paramText);
            return new Thickness(paramThicknessRadius.Left * radius, paramThicknessRadius.Top * radius,
                paramThicknessRadius.Right * radius, paramThicknessRadius.Bottom * radius);
          }
          catch (Exception)
          {
            // Any unparsable string puts the value on all sides.
            return new Thickness(radius);
          }
      }
    }
  }
}

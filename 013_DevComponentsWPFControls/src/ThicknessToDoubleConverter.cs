/*
 * Binding converter that returns one side of a Thickness as a double, chosen by the parameter
 * string "Left", "Top", "Right" or "Bottom".
 */
using System;
using System.Windows;
using System.Globalization;

namespace DevComponents.WPF.Controls
{
    public class ThicknessToDoubleConverter : ValueConverterBase<ThicknessToDoubleConverter>
    {
        #region Public Methods

        public override object Convert (object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws if the value is not a boxed Thickness, for example null.
            Thickness thickness = (Thickness)value;
            string param = parameter as string;
            if (param != null)
            {
                switch (param)
                {
                    case "Left":
                        return thickness.Left;
                    case "Top":
                        return thickness.Top;
                    case "Right":
                        return thickness.Right;
                    case "Bottom":
                        return thickness.Bottom;
                }
            }

            // A null or unmatched parameter, such as "left" in lower case, falls back to the left
            // side.
            return thickness.Left;
        }

        #endregion
    }
}

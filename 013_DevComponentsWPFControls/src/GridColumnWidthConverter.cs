/*
 * Converts a double width to a GridLength: NaN becomes one star, so the column takes remaining
 * space, and any other number becomes a fixed pixel length.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;

namespace DevComponents.WPF.Controls
{
    public class GridColumnWidthConverter : ValueConverterBase<GridColumnWidthConverter>
    {
        public override object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            var width = (double)value;
            return double.IsNaN(width) ? new GridLength(1, GridUnitType.Star) : new GridLength(width);
        }
    }
}

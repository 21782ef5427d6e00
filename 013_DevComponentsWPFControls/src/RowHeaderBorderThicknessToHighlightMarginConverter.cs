using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Converts a <see cref="Thickness"/> into a <see cref="Thickness"/> that can be used to include
    /// the RowHeaderBorderThickness container to the RowHeader "Highlight" border.
    /// </summary>
    internal class RowHeaderBorderThicknessToHighlightMarginConverter: IValueConverter
    {
        /// <summary>
        /// Converts a <see cref="Thickness"/> into a <see cref="Thickness"/> that can be used to include
        /// the RowHeaderBorderThickness container to the RowHeader "Highlight" border.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Right and Bottom become negative, and Top also absorbs the bottom border. For
            // example, (1,2,3,4) gives (1,-6,-3,-4), so Left stays positive.
            Thickness newThickness = (Thickness) value;
            newThickness.Top = -newThickness.Top - newThickness.Bottom;
            newThickness.Bottom = -newThickness.Bottom;
            newThickness.Right = -newThickness.Right;
            return newThickness;
        }

        /// <inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

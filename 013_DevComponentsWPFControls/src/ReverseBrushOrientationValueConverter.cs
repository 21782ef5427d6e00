/*
 * Swaps the X and Y coordinates of a linear gradient's start and end points, both when converting
 * and when converting back. Any other value passes through unchanged.
 */
namespace DevComponents.WPF.Controls
{
	using System;
	using System.Windows.Data;
	using System.Globalization;
	using System.Windows.Media;
	using System.Windows;

	public class ReverseBrushOrientationValueConverter : IValueConverter
	{
		public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
		{
			return ReverseBrush( value as LinearGradientBrush ) ?? value;
		}

		public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
		{
			return ReverseBrush( value as LinearGradientBrush ) ?? value;
		}

		private static object ReverseBrush( LinearGradientBrush brush )
		{
			if ( brush == null )
				return null;

			// A clone is changed, so the source brush stays as it was; swapping coordinates turns
			// (0,0)-(1,0) into (0,0)-(0,1), so a horizontal gradient becomes vertical.
			var newBrush = brush.Clone();
			newBrush.StartPoint = new Point( brush.StartPoint.Y, brush.StartPoint.X );
			newBrush.EndPoint = new Point( brush.EndPoint.Y, brush.EndPoint.X );
			return newBrush;
		}
	}
}

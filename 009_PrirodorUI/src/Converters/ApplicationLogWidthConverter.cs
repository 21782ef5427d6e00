/*
 * Scales a bound width down by a factor of 2.5 for one-way bindings, so 500 becomes 200; a null
 * value returns UnsetValue.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Prirodor.UI.Converters
{
	public class ApplicationLogWidthConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
				return DependencyProperty.UnsetValue;

			// The value must be a boxed double; a boxed int throws here.
			return (double)value / 2.5;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}

/*
 * Maps an error count to an icon for a one-way binding: a null value leaves the property unset, a
 * count above zero gives VectorIcon.Error, and zero or less gives VectorIcon.Ok.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Prirodor.Base.UI;

namespace Prirodor.UI.Converters
{
	public class AppErrorsIconConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
				return DependencyProperty.UnsetValue;

			return (int)value > 0 ? VectorIcon.Error : VectorIcon.Ok;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// One-way only: a binding that tries to write back gets NotSupportedException.
			throw new NotSupportedException();
		}
	}
}

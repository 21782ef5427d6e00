/*
 * Gives a row a grey background while its RunningState is Running and a transparent one otherwise,
 * for one-way bindings; a null value returns UnsetValue so the binding's fallback applies.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Prirodor.Base.AnalysisBase;
using Common.WPF;

namespace Prirodor.UI.Converters
{
	public class ApplicationLogBackgroundConverter : IValueConverter
	{
		/// <summary>
		/// A single shared brush, built once in the static constructor, so no new brush is made on
		/// each conversion.
		/// </summary>
		private static readonly Brush mediumLightGreyBrush;

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
				return DependencyProperty.UnsetValue;

			// The value must be a boxed RunningState; any other type throws an
			// InvalidCastException here.
			return (RunningState)value == RunningState.Running ? mediumLightGreyBrush : Brushes.Transparent;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		static ApplicationLogBackgroundConverter()
		{
			mediumLightGreyBrush = new SolidColorBrush(ColorsHelper.GetColorFromHex("#FFECECEC"));
		}
	}
}

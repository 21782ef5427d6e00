/*
 * Mirror a HorizontalAlignment or VerticalAlignment across the element, so Left and Right swap and
 * Top and Bottom swap. Center and Stretch pass through unchanged unless a non-null parameter is
 * given, in which case they swap with each other.
 */
using System;
using System.Globalization;
using System.Windows;

namespace DevComponents.WPF.Controls
{

public class ReverseHorizontalAlignmentConverter: ValueConverterBase<ReverseHorizontalAlignmentConverter> {

public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) {

	// The value must be a HorizontalAlignment, because the unboxing cast throws for anything else,
	// null included.
	var ha=(HorizontalAlignment)value;

	if (ha==HorizontalAlignment.Left)
		return HorizontalAlignment.Right;

	if (ha==HorizontalAlignment.Right)
		return HorizontalAlignment.Left;

	return parameter==null?ha:(ha==HorizontalAlignment.Center?HorizontalAlignment.Stretch:HorizontalAlignment.Center);
}

public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
	// Every mapping is its own inverse, so ConvertBack reuses Convert. Applying it twice returns
	// the start value, for example Left becomes Right and then Left again.
	return Convert(value, targetType, parameter, culture);
}

}//end of class

public class ReverseVerticalAlignmentConverter: ValueConverterBase<ReverseVerticalAlignmentConverter> {

public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) {

	var va=(VerticalAlignment)value;

	if (va==VerticalAlignment.Top)
		return VerticalAlignment.Bottom;

	if (va==VerticalAlignment.Bottom)
		return VerticalAlignment.Top;

	return parameter==null?va:(va==VerticalAlignment.Center?VerticalAlignment.Stretch:VerticalAlignment.Center);
}

public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
	return Convert(value, targetType, parameter, culture);
}

}//end of class

}//end of namespace

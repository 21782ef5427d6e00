using System;
using System.Globalization;

namespace DevComponents.WPF.Controls
{

public class LessThanConverter: ValueConverterBase<LessThanConverter> {

public override object Convert(object value, Type targetType,
	object parameter, CultureInfo culture) {

	var d0=ObjectExtensions.ToDouble(value);
	var d1=ObjectExtensions.ToDouble(parameter);

	// Both sides are converted to double, so the threshold can be written as a string in markup,
	// for example "10".
	return d0<d1;
}

}//end of class

public class LessThanEqualConverter: ValueConverterBase<LessThanEqualConverter> {

public override object Convert(object value, Type targetType,
	object parameter, CultureInfo culture) {

	var d0=ObjectExtensions.ToDouble(value);
	var d1=ObjectExtensions.ToDouble(parameter);

	return d0<=d1;
}

}//end of class

}//end of namespace

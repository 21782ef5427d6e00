using System;
using System.Globalization;

namespace DevComponents.WPF.Controls
{

public class GreaterThanConverter: ValueConverterBase<GreaterThanConverter> {

public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) {

	var d0=ObjectExtensions.ToDouble(value);
	var d1=ObjectExtensions.ToDouble(parameter);

	// Both sides are converted to double; the ConverterParameter is the threshold the bound value
	// is compared with.
	return d0>d1;
}

}//end of class

public class GreaterThanEqualConverter: ValueConverterBase<GreaterThanEqualConverter> {

public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) {

	var d0=ObjectExtensions.ToDouble(value);
	var d1=ObjectExtensions.ToDouble(parameter);

	return d0>=d1;
}

}//end of class

}//end of namespace

/*
 * Tests a bound value for a null or empty string, and any non-null parameter inverts the result.
 */
using System;
using System.Globalization;

namespace DevComponents.WPF.Controls
{

public class IsNullOrEmptyStringToBooleanConverter: ValueConverterBase<IsNullOrEmptyStringToBooleanConverter> {

public override object Convert(object value, Type targetType, object parameter,
	CultureInfo culture) {

	// A non-string value casts to null, so it also counts as empty.
	var result=string.IsNullOrEmpty(value as string);
	return parameter==null?result:!result;
}

}//end of class

}//end of namespace

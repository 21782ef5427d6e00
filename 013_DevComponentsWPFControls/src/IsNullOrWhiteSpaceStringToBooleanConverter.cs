/*
 * Tests a bound value for null or a whitespace-only string, and any non-null parameter inverts the
 * result.
 */
using System;
using System.Globalization;

namespace DevComponents.WPF.Controls
{

public class IsNullOrWhiteSpaceStringToBooleanConverter: ValueConverterBase<IsNullOrWhiteSpaceStringToBooleanConverter> {

public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) {

	var result=value==null;

	if (!result) {

		var valueString=value as string;

		// A non-null value that is not a string leaves the result false, unlike the empty-string
		// converter.
		if (valueString!=null)
			result=string.IsNullOrWhiteSpace(valueString);
	}

	return parameter==null?result:!result;
}

}//end of class

}//end of namespace

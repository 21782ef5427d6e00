/*
 * Formats the bound value with a composite format string given as the parameter, for example
 * "{0:N2}". A non-string parameter returns the value unchanged.
 */
using System;
using System.Globalization;

namespace DevComponents.WPF.Controls
{

public class StringFormatConverter: ValueConverterBase<StringFormatConverter> {

public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) {

	var stringParam=parameter as string;

	if (stringParam==null)
		return value;

	return string.Format(stringParam, value);
}

}//end of class

}//end of namespace

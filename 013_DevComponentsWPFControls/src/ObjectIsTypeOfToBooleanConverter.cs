/*
 * Reports whether a bound value is an instance of the parameter type, or of the parameter's own
 * runtime type when the parameter is not a Type.
 */
using System;
using System.Globalization;

namespace DevComponents.WPF.Controls
{

public class ObjectIsTypeOfToBooleanConverter: ValueConverterBase<ObjectIsTypeOfToBooleanConverter> {

public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) {

	// A null value and a null parameter both give false.
	if (value==null)
		return false;

	var type=parameter as Type;

	if (type==null&&parameter!=null)
		type=parameter.GetType();

	return type!=null&&type.IsInstanceOfType(value);
}

}//end of class

}//end of namespace

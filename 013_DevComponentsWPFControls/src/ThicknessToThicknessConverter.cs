/*
 * Derives a new Thickness from a bound one. A Thickness parameter, or a string that
 * ThicknessConverter accepts, multiplies each side. Any other string is read as tokens that copy
 * sides, possibly negated. With no usable parameter the input is returned unchanged.
 */
using System;
using System.Globalization;
using System.Windows;

namespace DevComponents.WPF.Controls
{

public class ThicknessToThicknessConverter: ValueConverterBase<ThicknessToThicknessConverter> {

public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) {

	var input=(Thickness)value;
	Thickness output;
	var stringParam=parameter as string;

	if (TryConvertThicknessFromMask(input, stringParam, parameter, out output))
		return output;

	if (TryConvertThicknessFromTokenString(input, stringParam, out output))
		return output;

	return input;
}

static bool TryConvertThicknessFromMask(Thickness input, string strParam, object parameter, out Thickness output) {

	Thickness mask;

	if (strParam!=null) {

		var converter=new ThicknessConverter();

		if (converter.IsValid(strParam))
			mask=(Thickness)converter.ConvertFromInvariantString(strParam);
		else {
			output=default(Thickness);
			return false;
		}

	}
	else if (parameter is Thickness)
		mask=(Thickness)parameter;
	else {
		output=default(Thickness);
		return false;
	}

	// Each side is multiplied on its own, so mask "1,0,1,0" on input 4,4,4,4 gives 4,0,4,0.
	output=default(Thickness);
	output.Left=mask.Left*input.Left;
	output.Top=mask.Top*input.Top;
	output.Right=mask.Right*input.Right;
	output.Bottom=mask.Bottom*input.Bottom;
	return true;
}

static bool TryConvertThicknessFromTokenString(Thickness input, string strParam, out Thickness output) {

	if (strParam==null) {
		output=default(Thickness);
		return false;
	}

	output=new Thickness();
	// Tokens are split on commas, bars and spaces, and any side that no token names stays zero.
	var tokens=strParam.Split(new[] { ',', '|', ' ' });

	foreach (var token in tokens) {
		ProcessToken(token.Trim(), ref input, ref output);
	}

	return true;
}

/// <summary>
/// The start of a token names the source side and the end names the target side. "TopBottom" copies
/// input Top to output Bottom, and "-Right" with a Right of 3 gives an output Right of -3.
/// </summary>
static void ProcessToken(string token, ref Thickness input, ref Thickness output) {

	var mask=1;

	if (token.StartsWith("-")) {
		mask=-1;
		token=token.Substring(1);
	}

	var value=0D;

	if (token.StartsWith("Left"))
		value=input.Left;
	else if (token.StartsWith("Right"))
		value=input.Right;
	else if (token.StartsWith("Top"))
		value=input.Top;
	else if (token.StartsWith("Bottom"))
		value=input.Bottom;

	// A zero source side, an empty token or an unknown name leaves the output untouched.
	if (value==0D)
		return;

	value*=mask;

	if (token.EndsWith("Left"))
		output.Left=value;
	else if (token.EndsWith("Right"))
		output.Right=value;
	else if (token.EndsWith("Top"))
		output.Top=value;
	else if (token.EndsWith("Bottom"))
		output.Bottom=value;
}

}//end of class

}//end of namespace

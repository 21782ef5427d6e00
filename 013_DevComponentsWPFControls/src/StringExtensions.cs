/*
 * Checks and converts user-entered text to numeric types, stripping display formatting first so
 * that formatted text can be read back. When a format is given, each IsNumber and ToNumber path
 * runs the text through TrimFormat. For "C" it removes the culture's currency symbol; for a
 * composite format such as "{0} kg" it removes the literal text around the placeholder. The checks
 * then use culture-aware TryParse, and ToNumber returns the parsed value boxed as the requested
 * type, or null when parsing fails.
 */
using System;
using System.Globalization;

namespace DevComponents.WPF.Controls
{
    public static class StringExtensions
    {
        public static bool IsNumber(this string str, NumberStyles style, CultureInfo culture, string format = null, bool allowEmpty = false)
        {
            if (!String.IsNullOrEmpty(format))
            {
                str = TrimFormat(str, format);
            }

            // Empty text, whether passed in or left after trimming, is valid only when allowEmpty
            // is set.
            if (String.IsNullOrEmpty(str)) return allowEmpty;
            double result;
            if (double.TryParse(str, style, culture, out result)) return true;
            // This retry appends "0", so unfinished input such as "-" or "1e" (read as "-0" or
            // "1e0") is accepted when allowEmpty is true.
            return allowEmpty && double.TryParse(str + "0", style, culture, out result);
        }

        public static bool IsNumber(this string str, bool integer = false, string format = null)
        {
            // Unlike the other overloads, empty text is always false here, and parsing uses the
            // current UI culture.
            if (String.IsNullOrEmpty(str)) return false;
            if (!String.IsNullOrEmpty(format))
            {
                str = TrimFormat(str, format);
            }

            // NumberStyles.Integer rejects decimal points and group separators; Any accepts them
            // along with currency symbols and exponents.
            var style = integer ? NumberStyles.Integer : NumberStyles.Any;
            double result;
            return double.TryParse(str, style, CultureInfo.CurrentUICulture, out result);
        }

        public static bool IsNumber(this string str, Type numberType, string format = null, bool allowEmpty = false)
        {
            // Empty text counts as a number for nullable types or when allowEmpty is set. The test
            // is repeated after trimming, because trimming can leave nothing, e.g. "$" with format
            // "C" in a dollar culture.
            if (String.IsNullOrEmpty(str))
                return allowEmpty || (numberType != null && numberType.IsNullable());

            if (!String.IsNullOrEmpty(format))
            {
                str = TrimFormat(str, format);
                if (String.IsNullOrEmpty(str))
                    return allowEmpty || (numberType != null && numberType.IsNullable());
            }

            // A null type is treated as double and a nullable type as its underlying type, so int?
            // is checked like int.
            if (numberType == null)
            {
                numberType = typeof (double);
            }
            else if (numberType.IsNullable())
            {
                numberType = Nullable.GetUnderlyingType(numberType);
            }

            switch (Type.GetTypeCode(numberType))
            {
                case TypeCode.Byte:
                    byte b;
                    return byte.TryParse(str, out b);

                case TypeCode.Decimal:
                    decimal d;
                    // Decimal and double use CurrentCulture and also accept currency notation when
                    // the format is "C"; the other cases use the single-argument TryParse with its
                    // default styles.
                    return decimal.TryParse(str, format == "C" ? NumberStyles.Currency : NumberStyles.Number, CultureInfo.CurrentCulture, out d);

                case TypeCode.Double:
                    double db;
                    return double.TryParse(str, format == "C" ? NumberStyles.Currency : NumberStyles.Number, CultureInfo.CurrentCulture, out db);

                case TypeCode.Int16:
                    short s;
                    return short.TryParse(str, out s);

                case TypeCode.Int32:
                    int i;
                    return int.TryParse(str, out i);

                case TypeCode.Int64:
                    long l;
                    return long.TryParse(str, out l);

                case TypeCode.SByte:
                    sbyte sb;
                    return sbyte.TryParse(str, out sb);

                case TypeCode.Single:
                    float f;
                    return float.TryParse(str, out f);

                case TypeCode.UInt16:
                    ushort us;
                    return ushort.TryParse(str, out us);

                case TypeCode.UInt32:
                    uint ui;
                    return uint.TryParse(str, out ui);

                case TypeCode.UInt64:
                    ulong ul;
                    return ulong.TryParse(str, out ul);

                default:
                    // Non-numeric types, including nullable wrappers of them, throw instead of
                    // returning false.
                    throw new ArgumentException(String.Format("{0} is not a valid number type.", numberType));
            }
        }

        public static T ToNumber<T>(this string str, string format = null)
        {
            // convert to base from nullable data types like double?, int?, etc.
            var number = ToNumber(str, typeof (T), format);
            // The cast unboxes the result, so T must be the parsed type or its nullable form. A
            // failed parse returns null, and unboxing null throws when T is a non-nullable value
            // type.
            return (T) number;
        }

        public static object ToNumber(this string str, Type numberType, string format = null)
        {
            if (numberType == null)
            {
                numberType = typeof (double);
            }
            else if (numberType.IsNullable())
            {
                // Only nullable types return null early for empty text. Other types go on to a
                // TryParse that fails, which also ends in null.
                if (String.IsNullOrEmpty(str))
                    return null;

                numberType = Nullable.GetUnderlyingType(numberType);
            }

            if (!String.IsNullOrEmpty(format))
            {
                str = TrimFormat(str, format);
            }

            switch (Type.GetTypeCode(numberType))
            {
                case TypeCode.Byte:
                {
                    byte b;
                    if (Byte.TryParse(str, out b)) return b;
                    break;
                }

                case TypeCode.Decimal:
                {
                    decimal d;
                    // Decimal and double parse with NumberStyles.Any in the current UI culture,
                    // whatever the format; the other types use the single-argument TryParse.
                    if (decimal.TryParse(str, NumberStyles.Any, CultureInfo.CurrentUICulture, out d)) return d;
                    break;
                }

                case TypeCode.Double:
                {
                    double db;
                    if (double.TryParse(str, NumberStyles.Any, CultureInfo.CurrentUICulture, out db)) return db;
                    break;
                }

                case TypeCode.Int16:
                {
                    short s;
                    if (Int16.TryParse(str, out s)) return s;
                    break;
                }

                case TypeCode.Int32:
                {
                    int i;
                    if (Int32.TryParse(str, out i)) return i;
                    break;
                }

                case TypeCode.Int64:
                {
                    long l;
                    if (Int64.TryParse(str, out l)) return l;
                    break;
                }

                case TypeCode.SByte:
                {
                    sbyte sb;
                    if (SByte.TryParse(str, out sb)) return sb;
                    break;
                }

                case TypeCode.Single:
                {
                    float f;
                    if (Single.TryParse(str, out f)) return f;
                    break;
                }

                case TypeCode.UInt16:
                {
                    ushort ui;
                    if (UInt16.TryParse(str, out ui)) return ui;
                    break;
                }

                case TypeCode.UInt32:
                {
                    uint ui;
                    if (UInt32.TryParse(str, out ui)) return ui;
                    break;
                }

                case TypeCode.UInt64:
                {
                    ulong ul;
                    if (UInt64.TryParse(str, out ul)) return ul;
                    break;
                }

                default:
                    throw new ArgumentException(String.Format("{0} is not a valid number type.", numberType));
            }

            // Reached only after a failed parse, so null here means the text is not a valid number
            // of the requested type.
            return null;
        }

        private static string TrimFormat(string fullText, string format)
        {
            // Null or empty text is returned unchanged.
            if (String.IsNullOrEmpty(fullText)) return fullText;

            // this logic made it fairly simple to parse currency since the prefix symbols and such are different per culture
            if (format == "C") return fullText.Replace(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol, String.Empty);

            var formatIdx = format.IndexOf('{');
            // With no '{', or with the first '}' before it, the format has no placeholder, and the
            // text is returned as it is.
            if (formatIdx < 0) return fullText;
            var patternIdx = format.IndexOf('}');
            if (patternIdx < formatIdx) return fullText;

            // prefix
            if (formatIdx > 0)
            {
                // The characters before '{' are removed from the front of the text one at a time
                // while they match, stopping at the first mismatch; format "$ {0}" turns "$ 12"
                // into "12".
                for (var i = 0; i < formatIdx; i++)
                {
                    if (fullText.Length > 0 && fullText[0] == format[i])
                    {
                        fullText = fullText.Remove(0, 1);
                        continue;
                    }
                    break;
                }
            }

            // postfix
            if (patternIdx < format.Length - 1 && fullText.Length > 0)
            {
                var formatPostfixIdx = patternIdx + 1;
                // The suffix is located by the first occurrence of the format's first suffix
                // character anywhere in the text. The span is then extended while the following
                // characters keep matching the format, and removed. For format "{0} kg" on "12
                // kg", the space is found at 2, endIdx grows to 5, and "12" remains.
                var fullTextIdx = fullText.IndexOf(format[formatPostfixIdx]);
                var endIdx = fullTextIdx + 1;
                while (fullTextIdx >= 0 && endIdx < fullText.Length && ++formatPostfixIdx < format.Length)
                {
                    if (fullText[endIdx] != format[formatPostfixIdx]) break;
                    endIdx ++;
                }

                if (fullTextIdx >= 0)
                {
                    fullText = fullText.Remove(fullTextIdx, endIdx - fullTextIdx);                    
                }
            }

            return fullText;
        }
    }
}

using System;
using System.Globalization;

namespace DevComponents.WPF.Controls
{
    public static class ObjectExtensions
    {
        public static double ToDouble(this object obj)
        {
            var str = obj as string;
            if (str != null)
            {
                double value;
                // CurrentUICulture is tried first, then en-US. For example, "1.5" under a culture
                // that uses a comma separator fails the first parse and succeeds as 1.5 in en-US.
                // If both parses fail, FormatException propagates.
                if (double.TryParse(str, NumberStyles.Float, CultureInfo.CurrentUICulture, out value)) return value;
                return double.Parse(str, Global.InvariantEnglishUS);
            }

            if (obj != null) return (double) Convert.ChangeType(obj, typeof (double));
            throw new InvalidOperationException("Cannot convert null to double.");
        }

        public static string ToString(this object obj, string format)
        {
            if (obj == null) return null;

            // http://www.codeproject.com/onlineTools/StringFormat.asp
            // since most people aren't aware of the syntax of composite format strings, just do the format
            // right away for most usages
            var idxOfBrace = format.IndexOf('{');
            if (idxOfBrace >= 0)
            {
                var idxOfZero = format.IndexOf('0');
                // Treated as composite format only when a '0' lies between the first '{' and the
                // first '}', e.g. "{0:N2} kg". "N2" skips this branch.
                if (idxOfBrace < idxOfZero && idxOfZero < format.IndexOf('}'))
                {
                    try
                    {
                        // The culture is passed as the second format argument, not as a provider,
                        // so "{1}" would print the culture.
                        return string.Format(format, obj, CultureInfo.CurrentUICulture);
                    }
                    catch
                    {
                        return obj.ToString();
                    }
                }
            }

            // this is the sneaky bit, call ToString(IFormat) if there is an overload, otherwise call ToString()
            dynamic dynamicObj = obj;
            try
            {
                // The dynamic call binds to ToString(string, IFormatProvider) when the runtime
                // type has one; otherwise the binder throws and the plain ToString() below is
                // used.
                return dynamicObj.ToString(format, CultureInfo.CurrentUICulture);
            }
            catch
            {
                return obj.ToString();
            }
        }
    }
}

/*
 * Converts comma-separated text to an array of T and back. ConvertFrom splits the text on commas
 * and converts each piece with Convert.ChangeType. ConvertTo joins the elements with ", ". Both
 * use the passed culture, or the invariant culture when it is null.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Converts string into array of specified type.
    /// </summary>
    /// <typeparam name="T">Element type of the array.</typeparam>
    public class CSVStringToArrayTypeConverter<T> : TypeConverter
    {
        #region Overriden methods

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(T[]) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // is a string?
            var s = value as string;
            // Any input that is not a string, including null, is passed to the base TypeConverter.
            if (s == null)
                return base.ConvertFrom(context, culture, value);

            // split and convert
            var parts = s.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // Empty entries are dropped and pieces are not trimmed. For example, "a,,b" gives two
            // parts, and ",," gives an empty array.
            T[] result = new T[parts.Length];
            // If any piece cannot be converted to T, ChangeType throws and no partial array is
            // returned.
            for (int i = 0; i < parts.Length; i++)
                result[i] = (T)System.Convert.ChangeType(parts[i], typeof(T), culture ?? CultureInfo.InvariantCulture);
            return result;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // is an array?
            var a = value as T[];
            if (a == null)
                return base.ConvertTo(context, culture, value, destinationType);

            // no data?
            if (a.Length == 0)
                return string.Empty;

            // concate all values
            StringBuilder sb = new StringBuilder();
            // The first element is written before the loop so the separator only goes between
            // elements: {1, 2, 3} becomes "1, 2, 3".
            sb.Append(System.Convert.ToString(a[0], culture ?? CultureInfo.InvariantCulture));
            for (int i = 1; i < a.Length; i++)
            {
                sb.Append(", ");
                sb.Append(System.Convert.ToString(a[i], culture ?? CultureInfo.InvariantCulture));   
            }
            return sb.ToString();
        }
        #endregion
    }
}

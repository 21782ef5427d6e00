using System;
using System.ComponentModel;
using System.Globalization;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Converts between double and string, where "Auto" stands for double.NaN.
    /// </summary>
    public class DoubleWithAutoTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var s = value as string;
            if (s != null)
            {
                s = s.Trim();
                if (string.Equals(s, "Auto", StringComparison.OrdinalIgnoreCase))
                    return double.NaN;
                return double.Parse(s, culture ?? CultureInfo.InvariantCulture);
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is double)
            {
                var d = (double)value;
                return double.IsNaN(d) ? "Auto" : d.ToString(culture ?? CultureInfo.InvariantCulture);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using Prirodor.API.Export;

namespace Prirodor.Base.Converters
{
    /// <summary>
    /// Checks a property's check box when the selected properties (the value) hold the property
    /// given as the parameter. The check boxes write the selection themselves, so nothing is
    /// converted back.
    /// </summary>
    internal class ContainsExportPropertyConverter : IValueConverter
    {
        public static readonly ContainsExportPropertyConverter Instance = new ContainsExportPropertyConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var properties = value as ICollection<ExportProperty>;
            return properties != null && properties.Contains(parameter as ExportProperty);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}

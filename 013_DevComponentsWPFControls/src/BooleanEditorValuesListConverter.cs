/*
 * Turns a PropertyGridProperty with a boolean descriptor into the value-and-label pairs a selector
 * offers. A null entry labelled NullValueDisplayString comes first when the property is nullable,
 * then true and false with their display names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Globalization;

namespace DevComponents.WPF.Controls
{
    internal class BooleanEditorValuesListConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var vm = value as PropertyGridProperty;
            if (vm == null) return null;

            var bed = vm.EditorDescriptor as BooleanEditorDescriptor;
            if (bed == null) return null;

            var items = new List<Tuple<bool?, string>>();

            if (vm.IsNullable)
            {
                items.Add(new Tuple<bool?, string>(null, bed.NullValueDisplayString));
            }

            items.Add(new Tuple<bool?, string>(true, bed.DisplayNameTrue));
            items.Add(new Tuple<bool?, string>(false, bed.DisplayNameFalse));

            return items;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way use is supported, and the list is never converted back.
            throw new NotSupportedException();
        }
    }
}

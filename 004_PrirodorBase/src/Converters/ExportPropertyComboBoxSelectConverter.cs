/*
 * Builds the item list for a combo box: a placeholder entry first, then the bound collection's
 * items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using Common;
using Common.Res;

namespace Prirodor.Base.Converters
{
    public sealed class ExportPropertyComboBoxSelectConverter : IValueConverter
    {
        /// <summary>
        /// Anonymous object with a null Caption and a localized prompt ending in an ellipsis; the
        /// same static instance heads every converted list.
        /// </summary>
        public static readonly object Default =
            new { Caption = (string)null, Text = CommonResources.Title_Select + "..." };


        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var values = (IEnumerable)value;

            var items = new List<object>();

            items.Add(Default);

            // A null source yields just the placeholder; a non-null value that is not IEnumerable
            // has already failed the cast above.
            if (value != null)
                items.AddRangeNonGeneric(values);

            return items;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

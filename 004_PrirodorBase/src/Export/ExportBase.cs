/*
 * Shared base for exporters, which turns a property of an exported object into a column header and
 * a cell value. Values are read through reflection or, for table-backed properties, by column name
 * from a DataRowView or DataRow, then formatted as culture-independent text.
 */
using System;
using System.Data;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace Prirodor.Base.Export
{
    #region ExportBase
    public abstract class ExportBase
    {
        #region Помощники
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static string ToStringValue(object value)
        {
            if (value == null)
                return string.Empty;
            // Invariant culture keeps numbers and dates the same whatever the user's regional
            // settings are, so 1.5 never becomes 1,5.
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual string CreateHeader(API.Export.ExportProperty property, API.Export.ExportProperty parent)
        {
            if (parent == null)
                return property.DisplayName;
            // A nested property gets a path-like header: parent "Address" and child "City" give
            // "Address -> City". Only one parent level is shown.
            return string.Format("{0} -> {1}", parent.DisplayName, property.DisplayName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual object GetValue(API.Export.ExportProperty property, object instance)
        {
            if (!property.IsDataTable)
                return property.Property.GetValue(instance, null);
            DataRowView view = instance as DataRowView;
            if (view != null)
                return view[property.PropertyName];
            return ((DataRow)instance)[property.PropertyName];
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ExportBase()
        {
        }
    }
    #endregion
}

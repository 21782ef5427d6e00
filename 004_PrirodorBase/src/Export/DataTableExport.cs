/*
 * Builds export settings for a collection of ADO.NET rows. It looks only at the first item; when
 * that item is a DataRow or DataRowView, it takes the last collection export info or a new Excel
 * default. It then marks the info as a data table and rebuilds its property list from the table's
 * columns. For any other item type it returns null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Prirodor.API.Export;
using Common;

namespace Prirodor.Base.Export
{
    public static class DataTableExport
    {
        /// <summary>
        /// The comparison is by exact type, so a class derived from DataRow returns false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsDataTable(Type type)
        {
            if (type == null) { throw new ArgumentNullException("type"); }
            return type == typeof (DataRow) || type == typeof (DataRowView);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ExportInfo GetExportInfo(IExportHistoryManager exportHistoryManager, IEnumerable items, bool createDefault = false)
        {
            if (exportHistoryManager == null) { throw new ArgumentNullException("exportHelper"); }
            if (items == null) { throw new ArgumentNullException("items"); }

            // Only the first item is examined, so the rest of the collection is expected to hold
            // rows of the same table.
            object firstItem = items.GetObjectAt(0);
            DataRowView drv = firstItem as DataRowView;
            DataRow dr = firstItem as DataRow;

            if (drv == null && dr == null) return null;            

            //Get information about export or default information
            ExportInfo exportInfo = createDefault ? null : exportHistoryManager.GetLastExportInfo(ExportType.Collection);
            if (exportInfo == null)
            {
                exportInfo = new ExportInfo
                {
                    Id = Guid.NewGuid(),
                    LastUpdate = DateTime.Now,
                    ExportType = ExportType.Collection,
                    Format = ExportFormat.Excel,
                    FormatSettings = createDefault 
					? exportHistoryManager.CreateSettings(ExportType.Collection, ExportFormat.Excel)
					: exportHistoryManager.GetSettings(ExportType.Collection, ExportFormat.Excel)
                };
            }

            // These are set on reused history entries too, and the Properties assignment below
            // overwrites any properties saved earlier.
            exportInfo.IsDataTable = true;
            exportInfo.TargetType = firstItem.GetType();

            List<ExportProperty> properties = new List<ExportProperty>();
            // The check above guarantees that one of drv and dr is non-null, so this never reads
            // Table from a null row.
            DataColumnCollection columns = drv?.Row.Table.Columns ?? dr.Table.Columns;
            foreach (DataColumn column in columns)
            {
                // Builds one export property per column, in column order, from the column's
                // caption, name and data type.
                ExportProperty exportProperty = new ExportProperty(column.Caption, column.ColumnName, column.DataType);
                properties.Add(exportProperty);
            }

            exportInfo.Properties = properties.ToArray();
            return exportInfo;
        }
    }
}

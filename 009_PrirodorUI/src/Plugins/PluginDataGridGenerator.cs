/*
 * Turns a collection-type plug-in analysis result into a grid control. Its columns are generated
 * automatically from the result's DataTable. The grid gets a context menu with a single
 * export-table item. If building the grid throws, for example because the result has no data, the
 * shared error label from PluginUIGenerator is returned instead. So callers always receive an
 * element and never see the exception.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using Prirodor.API.Analysis;
using Prirodor.Base;
using Prirodor.Base.Controls;
using Prirodor.Base.UI;

namespace Prirodor.UI.Plugins
{
    internal static class PluginDataGridGenerator
    {
        /// <summary>
        /// Generates the specified plugin analysis result.
        /// </summary>
        /// <param name="result">The plug-in analysis result.</param>
        public static FrameworkElement Generate(CollectionAnalysisPluginResult result)
        {
            try
            {
                var dataGrid = new DevComponents.WPF.Controls.AdvGrid
                {
                    VerticalAlignment = VerticalAlignment.Stretch,
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalContentAlignment = VerticalAlignment.Center,
                    HorizontalContentAlignment = HorizontalAlignment.Left,
                    Margin = new Thickness(),
                    Padding = new Thickness(),

                    Style = UIHelper.GetStyle(AppStyle.DataGrid),
                    AutoGenerateColumns = true,
                };

                // Binding to the table's DataView lets AutoGenerateColumns create one column per
                // DataTable column.
                dataGrid.ItemsSource = result.Data.DataTable.AsDataView();
                var cm = new ContextMenu();

                var exportTable = new MenuItem();
                // The tag and menu style identify this item as the export-table command. The click
                // handler receives the menu item as sender, and UIHelper works from that item to
                // the grid's table.
                MenuItems.SetTag(exportTable, MenuItemTag.ExportTable);
                exportTable.Style = UIHelper.GetMenuStyle(AppMenuStyle.ExportTableMenuItem);
                exportTable.Click += (sender, args) => UIHelper.ExportTabularControlTable(sender);
                cm.Items.Add(exportTable);
                dataGrid.ContextMenu = cm;

                return dataGrid;
            }
            catch (Exception e)
            {
                // The message of the exception that stopped the build appears in place of the
                // grid.
                return PluginUIGenerator.CreateError(e);
            }
        }
    }
}

/*
 * Serializes one object graph into an Excel workbook, built with the Open XML SDK in a temporary
 * file, and returns the file's bytes. Generate creates the workbook and passes the root item to
 * WriteRoot, which writes scalar properties as name/value rows on a first sheet, then collections,
 * then nested objects. WriteHeaders and WriteItem recurse through ExportProperty trees, flattening
 * nested objects into consecutive columns and placing collections either on new sheets or under a
 * title row, as the settings choose. All writers share currentWorksheetPart and currentRowIndex as
 * a cursor, so AddSheet must run before any GetCell, and callers reset the row themselves when the
 * sheet changes.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using Prirodor.API.Export;
using Common;
using Common.Res;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Sheets = DocumentFormat.OpenXml.Spreadsheet.Sheets;
using Sheet = DocumentFormat.OpenXml.Spreadsheet.Sheet;

namespace Prirodor.Base.Export
{
    internal sealed class ObjectExcelExport : ObjectExport<ObjectExcelExportSettings>
    {
        /// <summary>
        /// Path.GetTempFileName creates this file when the exporter is constructed; Generate
        /// overwrites it and deletes it in its finally block.
        /// </summary>
        private readonly string tempFilePath;
        private WorksheetPart currentWorksheetPart;
        /// <summary>
        /// One-based row that the next cell goes to. AddSheet does not reset it, so every caller
        /// that switches sheets sets it to 1 itself.
        /// </summary>
        private uint currentRowIndex;
        private Sheets sheets;
        private Sheet currentSheet;
        private WorkbookPart workbookPart;
        /// <summary>
        /// Running count used as SheetId, so sheets get ids 1, 2, 3 in the order AddSheet is
        /// called.
        /// </summary>
        private uint sheetCount;

        public ObjectExcelExport(ExportInfo exportInfo, object item)
            : base(ExportFormat.Excel, exportInfo, item)
        {
            tempFilePath = Path.GetTempFileName();
        }

        public override byte[] Generate()
        {
            try
            {
                using (var document = SpreadsheetDocument.Create(tempFilePath, SpreadsheetDocumentType.Workbook))
                {
                    workbookPart = document.AddWorkbookPart();
                    workbookPart.Workbook = new Workbook();
                    sheets = workbookPart.Workbook.AppendChild(new Sheets());
                    currentRowIndex = 1;
                    // WriteRoot adds the first sheet before checking anything, so the workbook
                    // always has at least one sheet, even when Item is null.
                    WriteRoot(CommonResources.ObjectExcelExport_Text_Root, Item, ExportInfo.Properties);
                    document.Close();
                }

                // The bytes are read from disk after the using block has closed the package, so
                // they reflect the finished workbook.
                return File.ReadAllBytes(tempFilePath);
            }
            finally
            {
                if (File.Exists(tempFilePath))
                    File.Delete(tempFilePath);
            }
        }

        private void AddSheet(string name)
        {
            // Saves the worksheet being left; the null-conditional skips this for the very first
            // sheet.
            currentWorksheetPart?.Worksheet.Save();
            currentWorksheetPart = workbookPart.AddNewPart<WorksheetPart>();
            currentWorksheetPart.Worksheet = new Worksheet(new SheetData());
            sheetCount++;
            // Id is the relationship id that links this sheet entry to its worksheet part; Name is
            // the caller's text used as given.
            currentSheet = new Sheet { Id = workbookPart.GetIdOfPart(currentWorksheetPart), SheetId = sheetCount, Name = name };
            sheets.Append(currentSheet);
        }

        /// <summary>
        /// Writes header cells along currentRowIndex from column and returns the next free column.
        /// Nested objects are flattened in place by recursing with themselves as parent, and
        /// collections get no header. For example, Name, Address{Street, City}, Orders[] starting
        /// at column 1 puts headers in A, B and C and returns 4.
        /// </summary>
        private int WriteHeaders(ExportProperty[] properties, int column = 1, ExportProperty parent = null)
        {
            foreach (ExportProperty property in properties)
            {
                if (property.IsRoot || property.IsCollection)
                {
                    if (!property.IsCollection)
                        column = WriteHeaders(property.Children, column, property);
                }
                else
                {
                    Cell cell = GetCell(GetColumnName(column), currentRowIndex);
                    cell.CellValue = new CellValue(CreateHeader(property, parent));
                    cell.DataType = new EnumValue<CellValues>(CellValues.String);
                    column++;
                }
            }

            return column;
        }

        private void WriteRoot(string sheetName, object item, ExportProperty[] properties)
        {
            AddSheet(sheetName);
            if (item == null)
                return;
            Type type = item.GetType();
            // The root must be one object: an enumerable root throws, and so does a value type or
            // string root.
            if (ReflectionHelper.IsNonStringEnumerable(type))
                throw new ArgumentException(CommonResources.ObjectExcelExport_Exception_CouldNotInitialize);
            if (type.IsValueType || type == typeof(string))
                throw new ArgumentException(CommonResources.ObjectExcelExport_Exception_CouldNotSerializeRoot);
            if (properties.Length <= 0)
                return;
            // The order is fixed: scalar rows first, then collections, then each nested object,
            // which starts over at row 1.
            ExportProperty[] nonCollections = properties.Where(_ => !_.IsCollection).ToArray();
            ExportProperty[] simpleProperties = nonCollections.Where(_ => !_.IsRoot).ToArray();
            ExportProperty[] rootProperties = nonCollections.Where(_ => _.IsRoot).ToArray();
            ExportProperty[] collectionProperties = properties.Where(_ => _.IsCollection).ToArray();
            // Each scalar takes one row, with the display name in column A and the converted value
            // in column B.
            foreach (ExportProperty property in simpleProperties)
            {
                object value = GetValue(property, item);
                Cell nameCell = GetCell(GetColumnName(1), currentRowIndex);
                nameCell.CellValue = new CellValue(property.DisplayName);
                nameCell.DataType = new EnumValue<CellValues>(CellValues.String);
            
                Cell valueCell = GetCell(GetColumnName(2), currentRowIndex);
                valueCell.CellValue = new CellValue(ExportBase.ToStringValue(property.ConvertValue(value)));
                // The cell type comes from the raw value, not from the ConvertValue result written
                // beside it.
                valueCell.DataType = new EnumValue<CellValues>(GetCellValueType(value));
            
                currentRowIndex++;
            }

            foreach (ExportProperty property in collectionProperties)
            {
                object value = GetValue(property, item);
                IEnumerable collection = value as IEnumerable;
                if (collection != null && collection.HasItems())
                {
                    if (Settings.PutCollectionsIntoSeparateSheets)
                    {
                        // Each non-empty collection gets its own sheet named after the property,
                        // starting at row 1.
                        currentRowIndex = 1;
                        AddSheet(property.DisplayName);
                    }
                    else
                    {
                        // Leaves one blank row, puts the title in column A, and starts the
                        // collection on the row after it.
                        currentRowIndex++;
                        WriteTitle(property.DisplayName, 1);
                        currentRowIndex++;
                    }

                    WriteCollection(value, property.Children);
                }
            }

            foreach (ExportProperty property in rootProperties)
            {
                object value = GetValue(property, item);
                currentRowIndex = 1;
                if (Settings.PutCollectionsIntoSeparateSheets)
                {
                    // All is true for an empty Children array too, so a nested object that holds
                    // only collections, or nothing, gets no sheet of its own here. WriteItem then
                    // creates sheets for its collections.
                    if (property.Children.All(_ => _.IsCollection))
                    {
                        WriteItem(value, property.Children);
                        continue;
                    }
                }

                AddSheet(property.DisplayName);
                // WriteHeaders returns 1 when it wrote no cell, so the row advances only if a
                // header was written. These headers ignore GenerateHeaders.
                if (WriteHeaders(property.Children) > 1)
                    currentRowIndex++;
                WriteItem(value, property.Children);
            }
        }

        /// <summary>
        /// Writes an optional header row, then one row per element, and leaves currentRowIndex on
        /// the row after the last element.
        /// </summary>
        private void WriteCollection(object collection, ExportProperty[] properties)
        {
            if (collection == null)
                return;
            if (!ReflectionHelper.IsNonStringEnumerable(collection.GetType()))
                throw new ArgumentException(CommonResources.ObjectExcelExport_Exception_CouldNotInitialize);
            if (Settings.GenerateHeaders && properties.Length > 0)
            {
                WriteHeaders(properties);
                currentRowIndex++;
            }

            foreach (object element in (IEnumerable)collection)
            {
                WriteItem(element, properties);
                currentRowIndex++;
            }
        }

        /// <summary>
        /// Writes item starting at column on the current row and returns the next free column.
        /// Nested objects continue on the same row, and collections are written below it or on new
        /// sheets. For the enumerable branch the starting column is returned unchanged.
        /// </summary>
        private int WriteItem(object item, ExportProperty[] properties, int column = 1)
        {
            // A null item writes nothing and does not advance the column.
            if (item == null)
                return column;
            Type type = item.GetType();
            if (!ReflectionHelper.IsNonStringEnumerable(type))
            {
                if (properties.Length > 0)
                {
                    ExportProperty[] nonCollections = properties.Where(_ => !_.IsCollection).ToArray();
                    ExportProperty[] collectionProperties = properties.Where(_ => _.IsCollection).ToArray();
                    foreach (ExportProperty property in nonCollections)
                    {
                        object value = GetValue(property, item);
                        if (property.IsRoot)
                        {
                            column = WriteItem(value, property.Children, column);
                        }
                        else
                        {
                            Cell cell = GetCell(GetColumnName(column), currentRowIndex);
                            cell.CellValue = new CellValue(ExportBase.ToStringValue(property.ConvertValue(value)));
                            cell.DataType = new EnumValue<CellValues>(GetCellValueType(value));
                            column++;
                        }
                    }

                    // Inside an existing block of rows, this keeps collection output from starting
                    // right after the scalar row.
                    if (nonCollections.Length > 0 && collectionProperties.Length > 0 && currentRowIndex > 1)
                        currentRowIndex++;
                    foreach (ExportProperty property in collectionProperties)
                    {
                        object value = GetValue(property, item);
                        IEnumerable collection = value as IEnumerable;
                        if (collection != null && collection.HasItems())
                        {
                            int startColumn;
                            // Only a collection whose parent is not itself a collection moves to a
                            // new sheet. Collections inside collection elements stay inline, with
                            // the title indented to column B.
                            if (Settings.PutCollectionsIntoSeparateSheets && !property.Parent.IsCollection)
                            {
                                startColumn = 1;
                                currentRowIndex = 1;
                                AddSheet(property.DisplayName);
                            }
                            else
                            {
                                currentRowIndex++;
                                startColumn = property.Parent.IsCollection ? 2 : 1;
                                WriteTitle(property.DisplayName, startColumn);
                                currentRowIndex++;
                            }

                            // value is enumerable, so this call takes the enumerable branch:
                            // optional headers at startColumn, then one row per element.
                            WriteItem(value, property.Children, startColumn);
                        }
                    }
                }
                else if (type.IsValueType || type == typeof(string))
                {
                    Cell cell = GetCell(GetColumnName(column), currentRowIndex);
                    cell.CellValue = new CellValue(ExportBase.ToStringValue(item));
                    cell.DataType = new EnumValue<CellValues>(GetCellValueType(item));
                    column++;
                }
            }
            else
            {
                if (Settings.GenerateHeaders && properties.Length > 0)
                {
                    WriteHeaders(properties, column);
                    currentRowIndex++;
                }

                // Each element is written from the same column on its own row, and the row
                // advances after each element, including any rows the element's own collections
                // used.
                foreach (object element in (IEnumerable)item)
                {
                    WriteItem(element, properties, column);
                    currentRowIndex++;
                }
            }

            return column;
        }

        private void WriteTitle(string text, int column)
        {
            Cell cell = GetCell(GetColumnName(column), currentRowIndex);
            cell.CellValue = new CellValue(text);
            cell.DataType = new EnumValue<CellValues>(CellValues.String);
        }

        private static CellValues GetCellValueType(object value)
        {
            // Only these five types are stored as numbers. Everything else, including bool,
            // DateTime, short and null, is stored as a string.
            if (value is int || value is long || value is double || value is float || value is decimal)
                return CellValues.Number;
            return CellValues.String;
        }

        /// <summary>
        /// Converts a one-based index into bijective base-26 letters. For 28: index 27 % 26 = 1
        /// gives B, remaining (28 - 1) / 26 = 1 gives A, so the result is AB; 26 gives Z and 27
        /// gives AA. Zero or less returns an empty string.
        /// </summary>
        private static string GetColumnName(int column)
        {
            int remaining = column;
            string name = string.Empty;
            while (remaining > 0)
            {
                int index = (remaining - 1) % 26;
                name = Convert.ToChar(65 + index) + name;
                remaining = (remaining - index) / 26;
            }

            return name;
        }

        private Cell GetCell(string columnName, uint rowIndex)
        {
            SheetData sheetData = currentWorksheetPart.Worksheet.GetFirstChild<SheetData>();
            string cellReference = columnName + rowIndex;
            Row row;
            // Rows are found by a linear scan, and a missing row is appended at the end of
            // SheetData, so rows keep the order in which they were first requested.
            if (sheetData.Elements<Row>().Count(_ => _.RowIndex == rowIndex) != 0)
            {
                row = sheetData.Elements<Row>().First(_ => _.RowIndex == rowIndex);
            }
            else
            {
                row = new Row { RowIndex = rowIndex };
                sheetData.Append(row);
            }

            // An existing cell with the same reference is returned, so a later write to that
            // position replaces the earlier value and type.
            if (row.Elements<Cell>().Count(_ => _.CellReference.Value == columnName + rowIndex) > 0)
            {
                return row.Elements<Cell>().First(_ => _.CellReference.Value == cellReference);
            }

            // New cells are appended to the row in the order they are first requested.
            Cell cell = new Cell { CellReference = cellReference };
            row.Append(cell);
            return cell;
        }
    }
}

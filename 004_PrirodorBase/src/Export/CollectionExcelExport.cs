/*
 * Turns a sequence of objects into a one-sheet Excel workbook with the OpenXml SDK and returns the
 * file's bytes. Generate builds the package in a temporary file, then GenerateHeaders and
 * GenerateData walk the ExportProperty tree recursively, placing each cell through GetCell. They
 * share _worksheetPart and the current row _rowCount, which Generate sets before the helpers run.
 * Nested collections push _rowCount down to add their own rows.
 */
namespace Prirodor.Base.Export
{
	using System;
	using System.Collections;
	using System.Linq;
	using Prirodor.API.Export;
	using Common;
	using DocumentFormat.OpenXml;
	using DocumentFormat.OpenXml.Packaging;
	using DocumentFormat.OpenXml.Spreadsheet;

	internal sealed class CollectionExcelExport : ACollectionExport<CollectionExcelExportSettings>
	{
		/// <summary>
		/// Created by GetTempFileName in the constructor; Generate writes the package here, reads
		/// it back and deletes it in its finally block.
		/// </summary>
		private readonly string _tempFilePath;

		private WorksheetPart _worksheetPart;
		/// <summary>
		/// One-based row that the next cells go to; header rows, data rows and nested collections
		/// each advance it.
		/// </summary>
		private uint _rowCount;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CollectionExcelExport(ExportInfo exportInfo, IEnumerable data)
			: base(ExportFormat.Excel, exportInfo, data)
		{
			_tempFilePath = System.IO.Path.GetTempFileName();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override byte[] Generate()
		{
			try
			{
				// The package must be disposed before ReadAllBytes below, so that the read sees
				// the saved workbook.
				using (var document = SpreadsheetDocument.Create(this._tempFilePath, SpreadsheetDocumentType.Workbook))
				{
					var workbookPart = document.AddWorkbookPart();
					workbookPart.Workbook = new Workbook();

					this._worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
					this._worksheetPart.Worksheet = new Worksheet(new SheetData());

					var sheets = document.WorkbookPart.Workbook.AppendChild(new Sheets());
					var sheet = new Sheet
					{
						Id = document.WorkbookPart.GetIdOfPart(this._worksheetPart),
						SheetId = 1,
						Name = this.Settings.SheetName,
					};

					sheets.Append(sheet);

					// Excel rows are one-based, so headers go on row 1 and data starts on row 1 or
					// 2.
					this._rowCount = 1;

					if (this.Settings.GenerateHeaders)
					{
						this.GenerateHeaders(this.ExportInfo.Properties);
						++this._rowCount;
					}

					foreach (var item in this.Data)
					{
						this.GenerateData(item, this.ExportInfo.Properties);
						++this._rowCount;
					}

					this._worksheetPart.Worksheet.Save();

					document.Close();
				}

				return System.IO.File.ReadAllBytes(this._tempFilePath);
			}
			finally
			{
				if (System.IO.File.Exists(this._tempFilePath))
					System.IO.File.Delete(this._tempFilePath);
			}
		}

		/// <summary>
		/// Writes one header cell per plain property on the current row, descends into root
		/// properties passing them as parent, skips collections, and returns the next free column.
		/// Example: Name, Address(root: City, Zip), Orders(collection) starting at 1 fill A, B, C
		/// and return 4.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int GenerateHeaders(ExportProperty[] properties, int columnIndex = 1, ExportProperty parent = null)
		{
			foreach (var property in properties)
			{
				if (!property.IsRoot && !property.IsCollection)
				{
					var cell = this.GetCell(GetColumnName(columnIndex), this._rowCount);

					cell.CellValue = new CellValue(CreateHeader(property, parent));
					cell.DataType = new EnumValue<CellValues>(CellValues.String);

					columnIndex++;
				}
				else if (!property.IsCollection)
					columnIndex = this.GenerateHeaders(property.Children, columnIndex, property);
			}

			return columnIndex;
		}

		/// <summary>
		/// Writes the item's cells on the current row from columnIndex and returns the next free
		/// column; a null item writes nothing and returns columnIndex unchanged. An enumerable item
		/// becomes a block of new rows instead.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int GenerateData(object item, ExportProperty[] properties, int columnIndex = 1)
		{
			if (item == null)
				return columnIndex;

			var itemType = item.GetType();

			if (!ReflectionHelper.IsNonStringEnumerable(itemType))
			{
				if (properties.Length > 0)
				{
					// Plain properties go first because each collection moves _rowCount down, and
					// a plain cell written after it would land on the nested rows.
					var plainPropertiesToExport = properties.Where(e => !e.IsCollection).ToArray();
					var collectionsPropertiesToExport = properties.Where(e => e.IsCollection).ToArray();

					foreach (var property in plainPropertiesToExport)
					{
						var value = this.GetValue(property, item);

						if (property.IsRoot)
							columnIndex = this.GenerateData(value, property.Children, columnIndex);
						else
						{
							var cell = this.GetCell(GetColumnName(columnIndex), this._rowCount);

							cell.CellValue = new CellValue(ExportBase.ToStringValue(property.ConvertValue(value)));
							cell.DataType = new EnumValue<CellValues>(GetDataType(value));

							columnIndex++;
						}
					}

					foreach (var property in collectionsPropertiesToExport)
					{
						var value = this.GetValue(property, item);

						columnIndex = this.GenerateData(value, property.Children, columnIndex);
					}
				}
				else if (itemType.IsValueType || itemType == typeof(string))
				{
					// Without property metadata, a value type or string is written as a single
					// cell; other objects write nothing.
					var cell = this.GetCell(GetColumnName(columnIndex), this._rowCount);
					
					cell.CellValue = new CellValue(ExportBase.ToStringValue(item));
					cell.DataType = new EnumValue<CellValues>(GetDataType(item));
					
					columnIndex++;
				}
			}
			else
			{
				// The collection opens below the current row, and its rows start at column B,
				// leaving A as an indent. Example: an item on row 2 with two elements and headers
				// on puts headers on row 3 and elements on rows 4 and 5.
				++this._rowCount;

				if (this.Settings.GenerateHeaders && properties.Length > 0)
				{
					this.GenerateHeaders(properties, 2);
					++this._rowCount;
				}

				foreach (var obj in (IEnumerable)item)
				{
					this.GenerateData(obj, properties, 2);
					++this._rowCount;
				}
			}

			return columnIndex;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static CellValues GetDataType(object value)
		{
			// Only these boxed types become numeric cells; other integer types, dates and
			// everything else are stored as text.
			if (value is int || value is long || value is double || value is float || value is decimal)
				return CellValues.Number;

			return CellValues.String;
		}

		// https://stackoverflow.com/questions/181596/how-to-convert-a-column-number-e-g-127-into-an-excel-column-e-g-aa/182924#182924
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string GetColumnName(int index)
		{
			// Bijective base 26: 28 gives modulo 1 ('B') and dividend 1, then modulo 0 ('A'), so
			// "AB"; 26 gives "Z". An index of 0 or less gives an empty string.
			var dividend = index;

			var columnName = string.Empty;

			while (dividend > 0)
			{
				int modulo = (dividend - 1) % 26;
				columnName = Convert.ToChar(65 + modulo).ToString() + columnName;
				dividend = (dividend - modulo) / 26;
			}

			return columnName;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Cell GetCell(string columnName, uint rowIndex)
		{
			var sheetData = this._worksheetPart.Worksheet.GetFirstChild<SheetData>();
			var cellReference = columnName + rowIndex;
			
			// If the worksheet does not contain a row with the specified row index, insert one.
			Row row;

			// Rows and cells are appended rather than inserted in place, so they stay ordered only
			// while callers move to rising rows and, within a row, rising columns. Each lookup
			// scans all rows.
			if (sheetData.Elements<Row>().Count(r => r.RowIndex == rowIndex) != 0)
			{
				row = sheetData.Elements<Row>().First(r => r.RowIndex == rowIndex);
			}
			else
			{
				row = new Row { RowIndex = rowIndex };
				sheetData.Append(row);
			}
			
			// If there is not a cell with the specified column name, insert one.
			if (row.Elements<Cell>().Count(c => c.CellReference.Value == columnName + rowIndex) > 0)
			{
				return row.Elements<Cell>().First(c => c.CellReference.Value == cellReference);
			}
			else
			{
				var newCell = new Cell() { CellReference = cellReference };
				
				row.Append(newCell);
				
				return newCell;
			}
		}
	}
}

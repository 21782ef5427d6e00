using Prirodor.API.Export;
using Common;
using Common.Res;
using MoreLinq;
using System;
using System.Collections;
using System.Linq;
using System.Text;

namespace Prirodor.Base.Export
{
	/// <summary>
	/// Export to CSV-file.
	/// </summary>
	internal sealed class CollectionCsvExport : ACollectionExport<CollectionCsvExportSettings>
	{
		/// <summary>
		/// Format with the quote on both sides of the value; for a quote of " and a value of ab it
		/// yields "ab". When the quote description is empty, values are written bare.
		/// </summary>
		private readonly string _elementFormatString;
		private readonly string _quotationCharacter;
		private readonly string _delimiterString;

		private readonly StringBuilder _builder;

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="exportInfo">Информация об экспортируемой коллекции.</param>
		/// <param name="data">Экспортируемая коллекция.</param>
		public CollectionCsvExport(ExportInfo exportInfo, IEnumerable data)
			: base(ExportFormat.Csv, exportInfo, data)
		{
			_builder = new StringBuilder();
			_quotationCharacter = EnumHelper.GetDescription(Settings.QuotationCharacter);
			_delimiterString = Settings.GetDelimiterString();
			// The doubled braces survive string.Format as a literal {0}, so the quote text is
			// baked in once and each value is formatted later.
			_elementFormatString = string.Format("{0}{{0}}{0}", _quotationCharacter);
		}

		#endregion

		#region ExportBase

		/// <summary>
		/// Generates the exported data.
		/// </summary>
		public override byte[] Generate()
		{
			// Every column is followed by a delimiter, so each header or data line ends with one
			// that has to be trimmed before the line break.
			if (Settings.GenerateHeaders)
			{
				FillHeader(ExportInfo.Properties);
				RemoveLastSeparator();
				_builder.AppendLine();
			}

			foreach (var rowObject in Data)
			{
				FillRow(rowObject, ExportInfo.Properties);
				RemoveLastSeparator();
				_builder.AppendLine();
			}

			// The whole text is built in memory and encoded once, so the chosen Encoding decides
			// which characters survive; a null Encoding throws here.
			return Settings.Encoding.GetBytes(_builder.ToString());
		}
	    #endregion

		#region Service methods

	    /// <summary>
	    /// Only one character is removed, so a custom delimiter longer than one character leaves
	    /// its leading part at the end of the line.
	    /// </summary>
	    private void RemoveLastSeparator()
	    {
	        // Guards against an empty builder, which happens when no columns were written yet, and
	        // against a line that already ends with a line break (a nested block or a null row).
	        if (_builder.Length > 0 && _builder[_builder.Length - 1] != '\n')
	        {
	            _builder.Remove(_builder.Length - 1, 1);
	        }
	    }

	    /// <summary>
		/// Добавляет строку с заголовками колонок таблицы.
		/// </summary>
		/// <param name="properties">Свойства объекта, информация о которых используется для генерации заголовков.</param>
		/// <param name="parent">Свойства-родители для текущей генерируемой строки. В случае первого вызова - должен быть null.</param>
		private void FillHeader(ExportProperty[] properties, ExportProperty parent = null)
		{
			foreach (var property in properties)
			{
				// Root properties contribute no column of their own, only their children.
				// Collection properties are skipped entirely, because their headers are written
				// with the nested rows instead.
				if (!property.IsRoot && !property.IsCollection)
				{
					// Добавляет по очереди каждый элемент строки:
					// 1. Добавляются стартовые кавычки
					// 2. Экранируются все кавычки внутри строки
					// 3. Добавляется закрывающая кавычка.

					_builder.AppendFormat(_elementFormatString, PrepareForRowStr(CreateHeader(property, parent)));
					_builder.Append(_delimiterString);
					continue;
				}
                
                if (!property.IsCollection)
                    FillHeader(property.Children, property);
			}
		}

		/// <summary>
		/// Добавляет строку с данными объекта.
		/// </summary>
		/// <param name="value">Экспортируемый объект.</param>
		/// <param name="properties">Свойства объекта, которые будут экспортированы.</param>
		private void FillRow(object value, ExportProperty[] properties)
		{
			// A null object writes no cells at all, so later columns in that row shift left.
			if (value == null)
				return;

			// Выбираем свойства, которые содержат в себе внутренние свойства.
	        var innerPropertyObjects = properties.Where(p => !p.IsCollection).ToArray();
            
            // Выбираем свойства, которые являются коллекциями.
			var collectionProperties = properties.Where(p => p.IsCollection).ToArray();

			var valuesType = value.GetType();

			// Strings are enumerable but count as single values; any other enumerable is written
			// as a nested block of lines.
			if (!ReflectionHelper.IsNonStringEnumerable(valuesType))
			{
				// With no property descriptions, only value types and strings are written; other
				// objects produce nothing.
				if (properties.Length > 0)
				{
					foreach (var innerPropertyInfo in innerPropertyObjects)
					{
						var innerValue = GetValue(innerPropertyInfo, value);

						if (innerPropertyInfo.IsRoot)
							FillRow(innerValue, innerPropertyInfo.Children);
						else
						{
							// Добавляет по очереди каждый элемент строки:
							// 1. Добавляются стартовые кавычки
							// 2. Экранируются все кавычки внутри строки
							// 3. Добавляется закрывающая кавычка.
							_builder.AppendFormat(_elementFormatString, PrepareForRowStr(innerPropertyInfo.ConvertValue(innerValue)));
							_builder.Append(_delimiterString);
						}
					}

					// Collections are written after all scalar columns, so their nested lines
					// follow the parent's cells.
					foreach (var collDef in collectionProperties)
					{
						var innerValue = GetValue(collDef, value);
						FillRow(innerValue, collDef.Children);
					}
				}
				else
				{
					// Коллекция может содержать только объекты сложных типов, или только простые типы.
					if (valuesType.IsValueType || valuesType == typeof(string))
					{
						// Добавляет по очереди каждый элемент строки:
						// 1. Добавляются стартовые кавычки
						// 2. Экранируются все кавычки внутри строки
						// 3. Добавляется закрывающая кавычка.
						_builder.AppendFormat(_elementFormatString, PrepareForRowStr(value));
						_builder.Append(_delimiterString);
					}
				}
			}
			else
			{
				// A nested collection starts on a new line, so the parent row's trailing delimiter
				// stays and only the nested lines get trimmed.
				_builder.AppendLine();
                
				if (Settings.GenerateHeaders && properties.Length > 0)
				{
					// Each nested line starts with one delimiter, indenting it by a single empty
					// column whatever the nesting depth.
					_builder.Append(_delimiterString);
					FillHeader(properties);
					RemoveLastSeparator();
					_builder.AppendLine();
				}

				foreach (var cVal in (IEnumerable)value)
				{
					_builder.Append(_delimiterString);
					FillRow(cVal, properties);
				    RemoveLastSeparator();
					_builder.AppendLine();
				}
			}
		}

		/// <summary>
		/// Прeвращает объект в строку, с экранированием всех кавычек внутри строки.
		/// </summary>
		/// <param name="value">Объект, значение которого будет обработано.</param>
		/// <returns>Строка с экранированными кавычками.</returns>
		private string PrepareForRowStr(object value)
		{
			if (value == null)
				return null;

		    var str = ExportBase.ToStringValue(value);

            // Without a quote character, nothing is escaped and the value is returned as is.
            if (string.IsNullOrEmpty(_quotationCharacter))
                return str;

			// A quote inside a value is doubled, so with " the value a"b becomes a""b.
			return str.Replace(_quotationCharacter, string.Concat(_quotationCharacter, _quotationCharacter));
		}

	    #endregion
	}
}

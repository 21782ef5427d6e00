using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace Prirodor.API.Analysis
{
	/// <summary>
	/// Represents the data to be shown in DataGrid or any other grid view.
	/// </summary>
	public sealed class GridData
	{
		#region Public properties

        /// <summary>
        /// Gets or sets the grid's data table.
        /// </summary>
        [XmlElement("data-table")]
        public DataTable DataTable { get; set; }

        #endregion

        /// <summary>
		/// Initializes a new instance of the <see cref="GridData"/> class.
		/// </summary>
		public GridData()
        {
            this.DataTable = new DataTable();
            // The name is set because DataTable XML serialization needs a table name.
            this.DataTable.TableName = "Result";
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GridData" /> class with specified set of data to be shown.
		/// </summary>
		/// <param name="items">
		/// The collection which will be shown in grid-view.
		/// Non-supported variables and <code>null</code> values will be shown as empty string.
		/// Please note that enumeration items should have public getters for properties.
		/// <code>null</code> is allowed and render empty grid.
		/// </param>
		public GridData(IEnumerable items) :
			this()
		{
			if (items == null)
			{
				return;
			}

			// This flag is true until the columns have been built; the first
			// item's runtime type fixes the columns for all rows.
			bool headersPending = true;
            PropertyInfo[] properties = null;
			foreach (object item in items)
			{
				if (item == null)
				{
					this.DataTable.Rows.Add(this.DataTable.NewRow());
					continue;
				}

				if (headersPending)
				{
					// Null items are shown as empty rows. Later items whose type does not declare
					// a stored property show that value as empty.
					Type type = item.GetType();
					properties = CreateHeaders(type);
					headersPending = false;
				}

				var rowData = new List<object>();
				foreach (PropertyInfo property in properties)
				{
					rowData.Add(property.DeclaringType.IsInstanceOfType(item) ? property.GetValue(item, null) : null);
				}

				// Values go in the same order as the columns, so every row lines up with the
				// headers.
				this.DataTable.Rows.Add(rowData.ToArray());
			}
		}

		private PropertyInfo[] CreateHeaders(Type type)
		{
			// Only public properties are used, including those with a public getter only.
			PropertyInfo[] properties = type.GetProperties();
			var readable = new List<PropertyInfo>();
			foreach (PropertyInfo property in properties)
			{
				if (property.GetIndexParameters().Length > 0)
				{
					continue;
				}

				readable.Add(property);
				var column = new DataColumn();
				column.ColumnName = property.Name;
				column.Caption = property.Name;

				// User-friendly display name 
				object[] attributes;
				// Caption sources are tried in order: Display, then DisplayName, then Description,
				// and otherwise the property name.
				if ((attributes = property.GetCustomAttributes(typeof (DisplayAttribute), false)).Length > 0)
				{
					column.Caption = ((DisplayAttribute) attributes[0]).GetName();
				}
				else if ((attributes = property.GetCustomAttributes(typeof(DisplayNameAttribute), false)).Length > 0)
				{
					column.Caption = ((DisplayNameAttribute)attributes[0]).DisplayName;
				}
				else if ((attributes = property.GetCustomAttributes(typeof(DescriptionAttribute), false)).Length > 0)
				{
					column.Caption = ((DescriptionAttribute)attributes[0]).Description;
				}

				this.DataTable.Columns.Add(column);
			}
			return readable.ToArray();
		}
	}
}

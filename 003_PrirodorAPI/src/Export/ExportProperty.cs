using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Data;
using Prirodor.API.Domains;
using Prirodor.API.Http;
using System.Globalization;

namespace Prirodor.API.Export
{
	/// <summary>
	/// Represents a property that can be exported to other format like HTML, XML, RTF and etc.
	/// </summary>
	public sealed class ExportProperty
	{
		/// <summary>
		/// The cache is static and shared by all instances, so each converter type is created once
		/// and reused with its state.
		/// </summary>
		private static readonly Dictionary<Type, object> ConvertersCache = new Dictionary<Type, object>();
		private readonly List<ExportProperty> _children = new List<ExportProperty>();

		#region Public properties

		/// <summary>
		/// Gets the <see cref="PropertyInfo"/> of the property.
		/// </summary>
		public PropertyInfo Property { get; }

		/// <summary>
		/// Gets the display name of the property.
		/// </summary>
		public string DisplayName { get; }

		/// <summary>
		/// Gets the <see cref="ExportPropertyAttribute"/> which defines the property.
		/// </summary>
		public ExportPropertyAttribute ExportAttribute { get; }

		/// <summary>
		/// Gets the type of the property declared for the property in the class.
		/// </summary>
		/// <remarks>
		/// In case the declared property is enumerable, then this property
		/// contains the element type and <see cref="IsCollection"/> is set to <c>true</c>.
		/// </remarks>
		public Type PropertyType { get; }

		/// <summary>
		/// Gets the name of the property in the declaring class.
		/// </summary>
		public string PropertyName { get; }

		/// <summary>
		/// Gets the XML tag name for the property in the XML export serialized form.
		/// </summary>
		public string Identifier { get; }

		/// <summary>
		/// Gets the parent property of the current one for member properties.
		/// </summary>
		public ExportProperty Parent { get; }

		/// <summary>
		/// Gets the child exportable <see cref="ExportProperty"/> of current <see cref="ExportProperty"/>.
		/// </summary>
		public ExportProperty[] Children
		{
			get
			{
				// A copy is returned, so callers cannot change the children list.
				return _children.ToArray();
			}
		}

		/// <summary>
		/// Gets value indicating whether the current instance is group root property.
		/// </summary>
		public bool IsRoot
		{
			get
			{
				// Each call copies the child list just to count it.
				return Children.Length > 0;
			}
		}

		/// <summary>
		/// Gets value indicating whether the current instance property is <see cref="IEnumerable"/>. 
		/// </summary>
		public bool IsCollection { get; }

		/// <summary>
		/// Gets value indicating whether the current instance represents a data table column.
		/// </summary>
		public bool IsDataTable { get; }

		internal bool FullTextSearch { get; }

		/// <summary>
		/// Gets the full path of the current member export property.
		/// </summary>
		public string Path
		{
			get
			{
				var path = new List<ExportProperty> { this };
				var parent = Parent;
				while (parent != null)
				{
					path.Add(parent);
					parent = parent.Parent;
				}
				// The list was gathered from leaf to root; it is reversed so the path reads from
				// root to leaf, for example "page.links.url".
				path.Reverse();

				var sb = new StringBuilder();
				foreach (ExportProperty prop in path)
				{
					sb.Append(prop.Identifier);
					sb.Append(".");
				}
				// Drops the trailing "." added after the last segment.
				sb.Remove(sb.Length - 1, 1);
				return sb.ToString();
			}
		}

		/// <summary>
		/// Gets the full binding path to implement Master-Details grid structure for DataGrid view.
		/// </summary>
		public string BindingPath
		{
			get
			{
				var path = new List<ExportProperty> { this };
				var parent = Parent;
				while (parent != null)
				{
					path.Add(parent);
					parent = parent.Parent;
				}
				path.Reverse();

				var sb = new StringBuilder();
				foreach (ExportProperty prop in path)
				{
					sb.Append(prop.PropertyName);
					sb.Append(".");
				}
				sb.Remove(sb.Length - 1, 1);
				return sb.ToString();
			}
		}

		public string FullDisplayName
		{
			get
			{
				var path = new List<ExportProperty> { this };
				var parent = Parent;
				while (parent != null)
				{
					path.Add(parent);
					parent = parent.Parent;
				}
				path.Reverse();

				var sb = new StringBuilder();
				foreach (ExportProperty prop in path)
				{
					sb.Append(prop.DisplayName);
					sb.Append(" > ");
				}
				// Drops the trailing " > " of three characters, for example "Page > Links > Url".
				sb.Remove(sb.Length - 3, 3);
				return sb.ToString();
			}
		}

		internal DownloadType? DownloadType { get; }

		internal string DownloadFileName { get; }

		#endregion

		/// <summary>
		/// Used for data-table columns that have no PropertyInfo; ExportAttribute stays null here
		/// and ConvertValue relies on that check.
		/// </summary>
		internal ExportProperty(string caption, string columnName, Type type)
		{
			DisplayName = caption;
			PropertyName = columnName;
			Identifier = columnName;
			PropertyType = type;
			IsDataTable = true;
		}

		internal ExportProperty(PropertyInfo property, string displayName, ExportPropertyAttribute exportAttribute, string identifier, ExportProperty parent, DownloadAttribute downloadAttr)
		{
			if (property == null)
			{
				throw new ArgumentNullException("property");
			}

			if (exportAttribute == null)
			{
				throw new ArgumentNullException("exportAttribute");
			}

			Property = property;
			DisplayName = displayName;
			PropertyName = property.Name;
			ExportAttribute = exportAttribute;
			FullTextSearch = exportAttribute.FullTextSearch;
			Parent = parent;

			Identifier = identifier;

			string exportAttributeXmlIdentifier = exportAttribute.Identifier;
			// Without an identifier from the caller, the attribute's Identifier is required. If
			// both are given, the exception below makes the two sources exclusive.
			if (string.IsNullOrEmpty(identifier))
			{
				Identifier = exportAttributeXmlIdentifier ?? throw new ArgumentException($"Xml name is not set for property '{property.Name}'");
			}
			else if (exportAttributeXmlIdentifier != null)
			{
				throw new ArgumentException($"Xml name is set both on ExportAttribute and via XmlAttribute for property '{property.Name}'");
			}

			Type type = property.PropertyType;
			// String is excluded even though it is IEnumerable, so text properties are not treated
			// as collections of characters.
			if (IsNonStringEnumerable(property.PropertyType))
			{
				IsCollection = true;
				if (property.PropertyType.IsArray)
				{
					type = property.PropertyType.GetElementType();
				}
				else
				{
					// Single() throws unless the collection type has exactly one generic argument,
					// so non-generic collections and dictionaries cannot be exported this way.
					type = property.PropertyType.GetGenericArguments().Single();
				}
			}
			PropertyType = type;

			if (downloadAttr != null)
			{
				DownloadType = downloadAttr.Type;
				DownloadFileName = downloadAttr.FileName;
			}
		}

		internal string ConvertValue(object value)
		{
			// A null value becomes an empty string before any converter runs.
			if (value == null)
			{
				return string.Empty;
			}

			string str;
			if ((this.ExportAttribute != null) && (this.ExportAttribute.ConverterType != null))
			{
				str = ConvertWithConverter(value);
			}
			else
			{
				// The invariant culture keeps numbers and dates the same whatever the user locale
				// is, for example 1.5 rather than 1,5.
				str = Convert.ToString(value, CultureInfo.InvariantCulture);
			}
			return str;
		}

		private string ConvertWithConverter(object value)
		{
			return GetConverter(this.ExportAttribute.ConverterType).Convert(value, null, this.ExportAttribute.ConverterParameter, null).ToString();
		}

		private static IValueConverter GetConverter(Type converterType)
		{
			if (converterType == null)
			{
				throw new ArgumentNullException("converterType");
			}

			object converter;
			if (!ConvertersCache.TryGetValue(converterType, out converter))
			{
				converter = (IValueConverter)Activator.CreateInstance(converterType);
				ConvertersCache.Add(converterType, converter);
			}

			return (IValueConverter)converter;
		}

		internal void AddChildren(ExportProperty[] properties)
		{
			if (properties == null)
			{
				throw new ArgumentNullException("properties");
			}

			foreach (ExportProperty child in properties)
			{
				AddChild(child);
			}
		}

		internal void AddChild(ExportProperty property)
		{
			if (property == null)
			{
				throw new ArgumentNullException("property");
			}

			// The same instance cannot be added twice; Contains uses reference equality, since
			// Equals is not overridden.
			if (_children.Contains(property))
			{
				throw new ArgumentException("Property already is already added as child");
			}

			_children.Add(property);
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			return this.PropertyName;
		}

		private static bool IsNonStringEnumerable(Type type)
		{
			if (type == null || type == typeof(string))
			{
				return false;
			}

			return typeof (IEnumerable).IsAssignableFrom(type);
		}
	}
}

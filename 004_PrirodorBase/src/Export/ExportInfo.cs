using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Prirodor.API.Export;
using Prirodor.Base.Model;
using Common;
using Common.Res;

namespace Prirodor.Base.Export
{
	[XmlRoot(ElementName = "export-info")]
	public sealed class ExportInfo
		: AppXmlFile
	{
		private Guid id;
		private ExportFormat format;
		/// <summary>
		/// Not serialized itself; TargetTypeName carries it as an assembly-qualified name.
		/// </summary>
		private Type targetType;
		private ExportType exportType;
		private ExportFormatSettings formatSettings;
		private ExportProperty[] properties;
		private DateTime lastUpdate;
		private bool isDataTable;

		[XmlAttribute(AttributeName = "id")]
		public Guid Id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return id; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Change notification fires only when the value actually differs, so assigning the
				// current value raises nothing; the other setters follow the same pattern.
				if (value != id)
				{
					id = value;
					OnPropertyChanged(nameof(Id));
				}
			}
		}

		[XmlAttribute(AttributeName = "format")]
		public ExportFormat Format
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return format; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (value != format)
				{
					format = value;
					OnPropertyChanged(nameof(Format));
				}
			}
		}

		[XmlIgnore]
		public Type TargetType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return targetType; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (value != targetType)
				{
					targetType = value;
					OnPropertyChanged(nameof(TargetType));
				}
			}
		}

		[XmlElement(ElementName = "target-type")]
		public string TargetTypeName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return TargetType.AssemblyQualifiedName; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The one-argument Type.GetType returns null for an unknown name, which leaves
				// TargetType null and makes the indexer report the empty-type error.
				TargetType = Type.GetType(value);
			}
		}

		[XmlAttribute(AttributeName = "export-type")]
		public ExportType ExportType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return exportType; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (value != exportType)
				{
					exportType = value;
					OnPropertyChanged(nameof(ExportType));
				}
			}
		}

		[XmlElement(ElementName = "format-settings")]
		public ExportFormatSettings FormatSettings
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return formatSettings; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Compared by reference, so assigning an equal but separate settings object still
				// raises a notification.
				if (!ReferenceEquals(value, formatSettings))
				{
					formatSettings = value;
					OnPropertyChanged(nameof(FormatSettings));
				}
			}
		}

		[XmlIgnore]
		public ExportProperty[] Properties
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return properties; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Array reference comparison: replacing the array fires a notification, but
				// editing its elements in place does not.
				if (value != properties)
				{
					properties = value;
					OnPropertyChanged(nameof(Properties));
				}
			}
		}

		[XmlArray(ElementName = "properties")]
		[XmlArrayItem("i")]
		public string[] PropertiesList
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Properties.GetPaths(); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Builds the full cached tree for TargetType and keeps the items whose path is
				// listed. ToTree then drops any chosen item whose parent is set, so only top-level
				// choices remain. A kept collection item brings all of its cached children,
				// whatever the path list says about them.
				Properties = ExportPropertiesHelper.ToTree(ExportPropertiesHelper.ToItems(value, ExportPropertiesHelper.GetByType(TargetType)));
			}
		}

		[XmlElement(ElementName = "last-update")]
		public DateTime LastUpdate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return lastUpdate; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (value != lastUpdate)
				{
					lastUpdate = value;
					OnPropertyChanged(nameof(LastUpdate));
				}
			}
		}

		[XmlIgnore]
		public bool IsDataTable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return isDataTable; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Neither serialized nor notified; it only blocks Clone.
				isDataTable = value;
			}
		}

		[XmlIgnore]
		public override string this[string columnName]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns the first error for the named member, or null when it is valid; only
				// these three members are checked.
				if (columnName == ReflectionHelper.GetPropertyName(() => FormatSettings) && FormatSettings.HasErrors())
				{
					return FormatSettings.GetErrors().First();
				}
				if (columnName == ReflectionHelper.GetPropertyName(() => Properties) && (Properties == null || Properties.Length == 0))
				{
					return CommonResources.ExportInfo_Error_NoProperties;
				}
				if (columnName == ReflectionHelper.GetPropertyName(() => TargetType) && TargetType == null)
				{
					return CommonResources.ExportInfo_Error_EmptyTargetType;
				}
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExportInfo()
		{
			// XmlSerializer also runs this constructor, so a loaded file then overwrites the
			// generated Id, and the empty array keeps PropertiesList readable before any
			// selection.
			Id = Guid.NewGuid();
			Properties = new ExportProperty[0];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExportInfo Clone()
		{
			// A data-table export is not reproduced by copying these fields, so cloning it is
			// refused.
			if (IsDataTable)
			{
				throw new InvalidOperationException("Cannot clone DataTable export info");
			}

			// The clone gets a fresh Id and the current time. FormatSettings is deep-cloned, but
			// the Properties array is shared by reference.
			return new ExportInfo
			{
				Id = Guid.NewGuid(),
				LastUpdate = DateTime.Now,
				Format = Format,
				FormatSettings = FormatSettings.Clone(),
				Properties = Properties,
				TargetType = TargetType,
				ExportType = ExportType,
			};
		}
	}

	public static class ExportPropertiesHelper
	{
		/// <summary>
		/// Filled lazily, one entry per type, and never cleared. The ExportProperty objects in it
		/// are shared by every caller asking for the same type.
		/// </summary>
		private static readonly Dictionary<Type, ExportProperty[]> propertiesStore = new Dictionary<Type, ExportProperty[]>();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ExportProperty[] GetByType(this Type type)
		{
			if (type == null)
			{
				throw new ArgumentNullException(nameof(type));
			}

			ExportProperty[] result;
			// The first request for a type builds its tree; later requests return the same array
			// instance.
			if (!propertiesStore.TryGetValue(type, out result))
			{
				result = GetByTypeHelper(type);
				propertiesStore.Add(type, result);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ExportProperty[] ToTree(this IEnumerable<ExportProperty> properties)
		{
			if (properties == null)
			{
				throw new ArgumentNullException(nameof(properties));
			}

			var result = new List<ExportProperty>();

			// Only filters roots and keeps their existing Children; it does not link items
			// together.
			foreach (var value in properties.Where(i => i.Parent == null))
			{
				result.Add(value);
			}

			return result.ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ExportProperty[] GetItemsRecursive(this IEnumerable<ExportProperty> properties)
		{
			if (properties == null)
			{
				throw new ArgumentNullException(nameof(properties));
			}

			var result = new List<ExportProperty>();

			foreach (var item in properties)
			{
				result.Add(item);
				// Pre-order depth-first: each item is followed by all of its descendants before
				// its next sibling.
				result.AddRange(GetItemsRecursive(item.Children));
			}

			return result.ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ExportProperty[] GetParentsRecursive(this ExportProperty property)
		{
			var result = new List<ExportProperty>();

			// Walks upward, so the result starts with the direct parent and ends with the
			// top-level ancestor.
			for (var current = property.Parent; current != null; current = current.Parent)
			{
				result.Add(current);
			}

			return result.ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ExportProperty[] ToItems(string[] paths, IEnumerable<ExportProperty> tree)
		{
			if (paths == null)
			{
				throw new ArgumentNullException(nameof(paths));
			}

			var items = tree.GetItemsRecursive();
			var result = new List<ExportProperty>();

			foreach (var item in items)
			{
				// Exact, case-sensitive match. The result follows tree order rather than the order
				// of paths, and paths that match nothing are ignored.
				if (paths.Contains(item.Path, StringComparer.Ordinal))
				{
					result.Add(item);
				}
			}

			return result.ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string[] GetPaths(this IEnumerable<ExportProperty> items)
		{
			// A list made only of roots is expanded to all descendants; a list with any child item
			// is taken as already flat.
			var result = items.IsTree()
				? items.GetItemsRecursive()
				: items;

			return result.Select(i => i.Path).ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsTree(this IEnumerable<ExportProperty> items)
		{
			// True for an empty list, as All holds on no items.
			return items.All(i => i.Parent == null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] ExportCollection(ExportInfo exportInfo, IEnumerable data)
		{
			if (exportInfo == null)
			{
				throw new ArgumentNullException(nameof(exportInfo));
			}
			// The ExportInfo is validated before the data is checked, so an invalid definition
			// fails even with null data.
			exportInfo.ThrowOnErrors(nameof(exportInfo));
			if (data == null)
			{
				throw new ArgumentNullException(nameof(data));
			}

			// Each supported format maps to its own collection exporter; any other value throws.
			switch (exportInfo.Format)
			{
				case ExportFormat.Excel:
					return new CollectionExcelExport(exportInfo, data).Generate();
				case ExportFormat.Csv:
					return new CollectionCsvExport(exportInfo, data).Generate();
				case ExportFormat.Xml:
					return new CollectionXmlExport(exportInfo, data).Generate();
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] ExportObject(ExportInfo exportInfo, object item)
		{
			if (exportInfo == null)
			{
				throw new ArgumentNullException(nameof(exportInfo));
			}
			exportInfo.ThrowOnErrors(nameof(exportInfo));
			if (item == null)
			{
				throw new ArgumentNullException(nameof(item));
			}

			// Single objects support only Excel and XML, so Csv falls into the default branch and
			// throws.
			switch (exportInfo.Format)
			{
				case ExportFormat.Excel:
					return new ObjectExcelExport(exportInfo, item).Generate();
				case ExportFormat.Xml:
					return new ObjectXmlExport(exportInfo, item).Generate();
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ExportProperty[] GetByTypeHelper(Type type, ExportProperty parent = null)
		{
			var result = new List<ExportProperty>();
			var properties = type.GetProperties();
			foreach (var property in properties)
			{
				var atts = property.GetCustomAttributes(typeof(ExportPropertyAttribute), false);
				// Only public properties declaring exactly one ExportPropertyAttribute directly
				// (inherited attributes are not searched) become export items.
				if (atts.Length == 1)
				{
					var display = ReflectionHelper.GetAttribute<DisplayAttribute>(property);
					var att = atts.Cast<ExportPropertyAttribute>().First();
					var download = ReflectionHelper.GetAttribute<DownloadAttribute>(property);
					// Each exported property needs a DisplayAttribute, as its display name is read
					// from it unconditionally.
					var item = new ExportProperty(property, display.GetName(), att, ReflectionHelper.GetXmlName(property, false), parent, download);

					// Identifiers must be unique at one level, ignoring case; two properties whose
					// identifiers differ only by case make the whole build throw.
					if (result.Any(i => string.Equals(i.Identifier, item.Identifier, StringComparison.OrdinalIgnoreCase)))
					{
						throw new Exception(string.Format("Duplicated identifier \"{0}\" in {1}", item.Identifier, property.DeclaringType));
					}

					result.Add(item);
					// Only collection properties get children, built from the element type's own
					// properties (PropertyType already holds the element type), with this item as
					// parent.
					if (item.IsCollection)
					{
						item.AddChildren(GetByTypeHelper(item.PropertyType, item));
					}
				}
			}

			// Stable sort keys: non-root plain items 1, collections 2, remaining root items 3. For
			// example, a root-level plain property comes after a collection, while plain children
			// come before their collection siblings.
			return result.OrderBy(p => !p.IsRoot && !p.IsCollection ? 1 : (p.IsCollection ? 2 : 3)).ToArray();
		}
	}
}

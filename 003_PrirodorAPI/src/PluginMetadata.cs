using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using Prirodor.API.Analysis;
using Prirodor.API.Export;
using Prirodor.API.Reports;
using Prirodor.API.SEO;

namespace Prirodor.API
{
	/// <summary>
	/// Represents metadata of plugin with specified identifier.
	/// </summary>
	public class PluginMetadata : IPluginMetadata, IExportable, INotifyPropertyChanged
	{
		#region Public properties

		/// <summary>
		/// Gets the identifier of entire plugin which consists of <see cref="PackageId"/> and <see cref="Id"/>.
		/// </summary>
		[XmlIgnore]
		public string Identifier => string.Join(".", PackageId, Id);

		/// <summary>
		/// Gets the package identifier of the package where plugin belongs.
		/// </summary>
		[XmlElement("package-id")]
		[Display(Name = "PluginMetadata_PackageId", ResourceType = typeof(ApiResources))]
		[ExportProperty]
		public string PackageId { get; set; }

		/// <summary>
		/// Gets the identifier of exported plugin.
		/// </summary>
		[XmlElement("plugin-id")]
		[Display(Name = "PluginMetadata_Id", ResourceType = typeof(ApiResources))]
		[ExportProperty]
		public string Id { get; set; }

		/// <summary>
		/// Gets the name of plugin.
		/// </summary>
		[XmlElement("name")]
		[Display(Name = "PluginMetadata_Name", ResourceType = typeof(ApiResources))]
		[ExportProperty]
		public string Name { get; set; }

		/// <summary>
		/// Gets the description of plugin.
		/// </summary>
		[XmlIgnore]
		public string Description { get; private set; }

		/// <summary>
		/// Gets minimum required version of Prirodor to run plugin correctly.
		/// </summary>
		[XmlIgnore]
		public string MinVersion { get; private set; }

		/// <summary>
		/// Gets the type of plugin.
		/// </summary>
		[XmlIgnore]
		[Display(Name = "PluginMetadata_PluginType", ResourceType = typeof(ApiResources))]
		public PluginType PluginType { get; private set; }

		#endregion

		#region Public methods
		
		/// <summary>
		/// Creates metadata from specified instance of <see cref="IPluginMetadata"/>.
		/// </summary>
		/// <param name="metadata">The instance of <see cref="IPluginMetadata"/>.</param>
		/// <param name="packageId">The parent package identifier.</param>
		/// <param name="pluginType">The type of plugin.</param>
		/// <returns>The new instance of <see cref="PluginMetadata"/>.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="metadata"/> is <c>null</c>.</exception>
		public static PluginMetadata Create(IPluginMetadata metadata, string packageId, PluginType pluginType)
		{
			if (metadata == null)
			{
				throw new ArgumentNullException("metadata");
			}

			return new PluginMetadata
			{
				PackageId = packageId,
				Id = metadata.Id,
				Name = metadata.Name,
				Description = metadata.Description,
				MinVersion = metadata.MinVersion,
				PluginType = pluginType
			};
		}

		/// <summary>
		/// Creates metadata from <see cref="PluginMetadataAttribute"/> specified for type.
		/// </summary>
		/// <param name="pluginType">The type of plugin which instance of <see cref="PluginMetadataAttribute"/> defines.</param>
		/// <param name="packageId">The parent package identifier.</param>
		/// <returns>The new instance of <see cref="PluginMetadata"/>.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="pluginType"/> is <c>null</c>.</exception>
		public static PluginMetadata Create(Type pluginType, string packageId)
		{
			if (pluginType == null)
			{
				throw new ArgumentNullException("pluginType");
			}

			// Only the attributes declared on the type itself are read; a PluginMetadataAttribute
			// on a base class is ignored because inherit is false.
			PluginMetadataAttribute[] metadataAttributes = pluginType
				.GetCustomAttributes(typeof(PluginMetadataAttribute), false)
				.Cast<PluginMetadataAttribute>()
				.ToArray();

			var metadata = new PluginMetadata();
			// A type without the attribute yields metadata whose properties are all null and
			// PluginType is None, rather than an exception.
			if (metadataAttributes.Length == 0)
			{
				// Other attributes like Export are mandatory, no need to throw the exception here.
				return metadata;
			}

			// AttributeUsage does not set AllowMultiple, so at most one instance can be present
			// and the first is the only one.
			PluginMetadataAttribute metadataAttribute = metadataAttributes[0];
			metadata.PackageId = packageId;
			metadata.Id = metadataAttribute.Id;
			metadata.Name = metadataAttribute.Name;
			metadata.Description = metadataAttribute.Description;
			metadata.MinVersion = metadataAttribute.MinVersion;
			// The plugin type is worked out from the class hierarchy, unlike the other overload,
			// where the caller supplies it.
			metadata.PluginType = GetPluginType(pluginType);
			return metadata;
		}

		#endregion

		/// <summary>
		/// Returns: a string that represents the current object.
		/// </summary>
		public override string ToString()
		{
			// Can return null when the metadata was built from a type without
			// PluginMetadataAttribute.
			return Name;
		}

		/// <summary>
		/// A plug-in is known by its identifier, so the metadata read from a project or template
		/// stands for the loaded plug-in's own.
		/// </summary>
		public override bool Equals(object obj) => obj is PluginMetadata other && other.Identifier == Identifier;

		public override int GetHashCode() => Identifier.GetHashCode();

		/// <summary>
		/// The checks run in a fixed order and the first match wins, so a type matching more than
		/// one base class is reported as Analysis before SeoTip before Report.
		/// </summary>
		private static PluginType GetPluginType(Type type)
		{
			if (Implements(type, typeof(AnalysisPlugin)))
			{
				return Prirodor.API.PluginType.Analysis;
			}

			if (Implements(type, typeof(SeoTipPlugin)))
			{
				return Prirodor.API.PluginType.SeoTip;
			}

			if (Implements(type, typeof(ReportPlugin)))
			{
				return Prirodor.API.PluginType.Report;
			}

			return Prirodor.API.PluginType.None;
		}

		private static bool Implements(Type type, Type implementingType)
		{
			if (type == null)
			{
				throw new ArgumentNullException("type");
			}

			if (implementingType == null)
			{
				throw new ArgumentNullException("implementingType");
			}

			// Covers the base class itself, any class derived from it, and interface types when
			// one is passed as the target.
			return (type == implementingType) || type.IsSubclassOf(implementingType) || (type.GetInterfaces().Contains(implementingType));
		}

		#region INotifyPropertyChanged Members

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		#endregion
	}
}

using System;
using System.ComponentModel.Composition;

namespace Prirodor.API
{
	/// <summary>
	/// MEF metadata attribute of <see cref="AnalysisPlugin"/>.
	/// </summary>
	[MetadataAttribute]
	[AttributeUsage(AttributeTargets.Class)]
	public class PluginMetadataAttribute : Attribute, IPluginMetadata
	{
		/// <summary>
		/// Initializaes a new instance of the <see cref="PluginMetadataAttribute" /> class with specified identifier and name.
		/// </summary>
		/// <param name="id">The identifier of plugin.</param>
		/// <param name="name">The name of plugin.</param>
		public PluginMetadataAttribute(string id, string name)
		{
			this.Id = id;
			this.Name = name;
            // Default minimum version; a plugin declared through this attribute may state
            // its own through the MinVersion property.
            this.MinVersion = "2.0.0";
		}

		#region Public properties

		/// <summary>
		/// Gets the identifier of plugin.
		/// </summary>
		public string Id { get; }

		/// <summary>
		/// Gets the name of plugin.
		/// </summary>
		public string Name { get; }

		/// <summary>
		/// Gets the description of plugin.
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		/// Gets the minimum version of Prirodor required to run plugin.
		/// </summary>
		public string MinVersion { get; set; }

		#endregion
	}
}

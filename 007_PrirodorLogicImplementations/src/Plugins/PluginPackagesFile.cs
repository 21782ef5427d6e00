namespace Prirodor.Logic.Implementations.Plugins
{
	using System.Xml.Serialization;
	using System.Runtime.CompilerServices;
	using System.ComponentModel.Composition;
	using Prirodor.API;
	using System.IO.Compression;
	using System.Xml;
	using System.Collections.Generic;
	using Prirodor.Base;
	using Prirodor.Base.App;
	using Prirodor.Base.IO;
	using Prirodor.Libraries.Interfaces;
	using Prirodor.Libraries.Plugins;
	using Common;
	using Common.Res;

	/// <summary>
	/// Represents plugin package file.
	/// </summary>
	public class PluginPackagesFile
	{
		/// <summary>
		/// Initializes a new instance of the PluginPackagesFile class.
		/// </summary>
		public PluginPackagesFile()
		{
			// The list starts empty so that a new instance, or XML with no packages element, still
			// gives a usable collection.
			Packages = new List<InstalledPackage>();
		}

		/// <summary>
		/// Gets or sets checksum.
		/// </summary>
		[XmlAttribute("checksum")]
		public string Checksum { get; set; }

		/// <summary>
		/// Gets or sets packages.
		/// </summary>
		[XmlArrayItem("i")]
		[XmlArray("packages")]
		public List<InstalledPackage> Packages { get; set; }

		/// <summary>
		/// Clears collection.
		/// </summary>
		public void Clear()
		{
			Packages.Clear();
			// The checksum is set to empty rather than null, so it still writes out as an empty
			// attribute.
			Checksum = string.Empty;
		}
	}
}

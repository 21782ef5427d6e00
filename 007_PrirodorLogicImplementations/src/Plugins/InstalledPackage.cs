namespace Prirodor.Logic.Implementations.Plugins
{
	using System.ComponentModel;
	using System;
	using System.Xml.Serialization;
	using System.Runtime.CompilerServices;
	using System.ComponentModel.Composition;
	using Prirodor.API;
	using System.IO.Compression;
	using System.Xml;
	using Prirodor.Base;
	using Prirodor.Base.App;
	using Prirodor.Base.IO;
	using Prirodor.Libraries.Interfaces;
	using Prirodor.Libraries.Plugins;
	using Common;
	using Common.Res;

	/// <summary>
	/// Represents installed package.
	/// </summary>
	public class InstalledPackage : INotifyPropertyChanged
	{
		/// <summary>
		/// Gets or sets id.
		/// </summary>
		[XmlElement("package-id")]
		public string Id { get; set; }

		/// <summary>
		/// Gets or sets identifier.
		/// </summary>
		[XmlElement("identifier")]
		public string Identifier { get; set; }

		/// <summary>
		/// Gets or sets name.
		/// </summary>
		[XmlElement("name")]
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets installed.
		/// </summary>
		[XmlElement("installed")]
		public DateTime Installed { get; set; }

		/// <summary>
		/// Gets or sets checksum.
		/// </summary>
		[XmlElement("checksum")]
		public string Checksum { get; set; }

		/// <summary>
		/// Gets or sets version.
		/// </summary>
		[XmlElement("version")]
		public string Version { get; set; }

		/// <summary>
		/// Gets or sets created.
		/// </summary>
		[XmlElement("created")]
		public DateTime Created { get; set; }

		#region Additional interfaces

		/// <inheritdoc />
		public event PropertyChangedEventHandler PropertyChanged;

		#endregion
	}
}

/*
 * XML model of a package manifest with the root element "package", covering id, version, name,
 * creation time and checksum. It provides a shared serializer and the manifest file name.
 */
using Prirodor.Base.Model;
using System;
using System.Xml.Serialization;

namespace Prirodor.Libraries.Plugins
{
	[XmlRoot("package")]
	public class PluginPackageInfo : AppXmlFile
    {
		public static readonly XmlSerializer Serializer = new XmlSerializer(typeof(PluginPackageInfo));

		public const string FileName = "package.xml";

		[XmlElement("package-id")]
		public string? PackageId { get; set; }

		[XmlElement("package-version")]
		public string PackageVersion { get; set; }

		[XmlElement("package-name")]
		public string? PackageName { get; set; }

		[XmlElement("created")]
		public DateTime Created { get; set; }

		[XmlElement("checksum")]
		public string? Checksum { get; set; }

		public PluginPackageInfo()
        {
			PackageVersion = "2.0.0.0";
        }
	}
}

namespace Prirodor.Logic.Implementations.Plugins
{
	using System;
	using System.Runtime.CompilerServices;
	using System.ComponentModel.Composition;
	using Prirodor.API;
	using System.IO;
	using System.IO.Compression;
	using Prirodor.Base;
	using Prirodor.Base.App;
	using Prirodor.Base.IO;
	using Prirodor.Libraries.Interfaces;
	using Prirodor.Libraries.Plugins;
	using Common;
	using Common.Res;

	/// <summary>
	/// Contains plugins extensions.
	/// </summary>
	public static class PluginsExtensions
	{
		/// <summary>
		/// Converts plugin instance to plugin metadata.
		/// </summary>
		/// <param name="item">Plugin to convert.</param>
		/// <param name="packageId">Package id.</param>
		/// <returns>PluginMetadata instance.</returns>
		public static PluginMetadata ToPluginMetadata(this APlugin item, string packageId)
		{
			// Metadata comes from the runtime type, so a subclass instance gives the subclass's
			// metadata, not that of the declared type.
			return PluginMetadata.Create(item.GetType(), packageId);
		}

		/// <summary>
		/// Converts plugin type to plugin metadata.
		/// </summary>
		/// <param name="type">Plugin type to convert.</param>
		/// <param name="packageId">Package id.</param>
		/// <returns>PluginMetadata instance.</returns>
		public static PluginMetadata ToPluginMetadata(this Type type, string packageId)
		{
			return PluginMetadata.Create(type, packageId);
		}

		/// <summary>
		/// Converts installed package to package info.
		/// </summary>
		/// <param name="package">Installed package to convert.</param>
		/// <returns>Instance of PluginPackageInfo.</returns>
		public static PluginPackageInfo ToInfo(this InstalledPackage package)
		{
			// Only id, name, version and creation time are copied; Identifier, Installed and
			// Checksum are not carried into the info.
			return new PluginPackageInfo
			{
				PackageId = package.Id,
				PackageName = package.Name,
				PackageVersion = package.Version,
				Created = package.Created
			};
		}
	}
}

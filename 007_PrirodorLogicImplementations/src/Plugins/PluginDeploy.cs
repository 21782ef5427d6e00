namespace Prirodor.Logic.Implementations.Plugins
{
	using System;
	using System.Runtime.CompilerServices;
	using System.ComponentModel.Composition;
	using Prirodor.API;
	using System.IO;
	using System.IO.Compression;
	using System.Collections.Generic;
	using System.Linq;
	using System.Security.Cryptography.X509Certificates;
	using Prirodor.Base;
	using Prirodor.Base.App;
	using Prirodor.Base.IO;
	using Prirodor.Libraries.Interfaces;
	using Prirodor.Libraries.Plugins;
	using Common;
	using Common.Res;

	/// <summary>
	/// Represents plugins deploy.
	/// </summary>
	public static class PluginDeploy
	{
		/// <summary>
		/// Generates .plugin file (package) from specified files.
		/// </summary>
		/// <param name="pluginsManager">PluginsManager instance.</param>
		/// <param name="softwareDefaults">ISoftwareDefaults instance.</param>
		/// <param name="appTemp">IAppTemp instance.</param>
		/// <param name="info">Info with package metadata.</param>
		/// <param name="outputDirectory">Output directory with generated .plugin file.</param>
		/// <param name="pathsToFiles">Paths to files with input data. Can be signed or not signed at the same time.</param>
		/// <returns>Path to generated .plugin file.</returns>
		public static string GeneratePackage(IPluginsManager pluginsManager, ISoftwareDefaults softwareDefaults, IAppTemp appTemp, PluginPackageInfo info, string outputDirectory, params string[] pathsToFiles)
		{
			if (pluginsManager == null)
			{
				throw new ArgumentNullException("pluginsManager");
			}

			if (softwareDefaults == null)
			{
				throw new ArgumentNullException("softwareDefaults");
			}

			if (appTemp == null)
			{
				throw new ArgumentNullException("appTemp");
			}

			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			// The id is checked before any file is touched, so a bad id fails without creating a
			// temp directory or output file.
			if (!PluginPackage.IsValidId(info.PackageId))
			{
				throw new PackageValidationException(CommonResources.PluginDeploy_Text_InvalidPackageId);
			}

			if (string.IsNullOrWhiteSpace(info.PackageName))
			{
				throw new PackageValidationException(CommonResources.PluginDeploy_Text_InvalidPackageName);
			}

			if (string.IsNullOrWhiteSpace(outputDirectory))
			{
				throw new ArgumentNullOrWhiteSpaceException("outputDirectory");
			}

			if (!Directory.Exists(outputDirectory))
			{
				throw new DirectoryNotFoundException(string.Format(CommonResources.PluginDeploy_Text_OutputDirNotExists, outputDirectory));
			}

			// A call with no file arguments passes an empty array, so this catches that case;
			// every listed file must exist before anything is copied.
			if (pathsToFiles.Length == 0)
			{
				throw new ArgumentException(CommonResources.PluginDeploy_Text_NotInputFiles, "pathsToFiles");
			}

			foreach (string pathToFile in pathsToFiles)
			{
				if (!File.Exists(pathToFile))
				{
					throw new FileNotFoundException(CommonResources.PluginDeploy_Text_FileNotFound, pathToFile);
				}

				// The info record is written into the archive under this name, so an input file
				// with the same name, in any letter case, would clash with it.
				if (string.Equals(Path.GetFileName(pathToFile), PluginPackageInfo.FileName, StringComparison.OrdinalIgnoreCase))
				{
					throw new ArgumentException(string.Format(CommonResources.PluginDeploy_Text_CantContainFile, PluginPackageInfo.FileName));
				}
			}

			// copying files
			string tempDir = appTemp.GetTempPath(true);

			foreach (string path in pathsToFiles)
			{
				// Files are copied by file name only, so two inputs with the same name from
				// different folders make File.Copy throw on the second one.
				File.Copy(path, Path.Combine(tempDir, Path.GetFileName(path)));
			}

			PluginPackage package = new PluginPackage(softwareDefaults, tempDir);
			package.Load(pluginsManager);

			string[] signedFilesNames;

			// Add-ons must not bundle the host's own signed assemblies; every matching file name
			// is listed in the message.
			bool containsAppAssemblies = ContainsAppAssemblies(package.Files, out signedFilesNames);

			// The temp copy is deleted after the signature check, so later checks work only from what
			// the loaded package holds.
			appTemp.DeleteDirectory(tempDir);

			if (containsAppAssemblies)
			{
				throw new PackageValidationException(TextHelper.StringFormat(CommonResources.PluginDeploy_Text_ContainsAppAssemblies, string.Join(Environment.NewLine, signedFilesNames)));
			}

			if (package.AllPluginsCount == 0)
			{
				throw new PackageValidationException(CommonResources.PluginDeploy_Text_NoPlugins);
			}

			string[] ids = package.GetAllPlugins(true).Select(i => i.Metadata.Id).ToArray();

			// Plugin ids must be unique within a package; for example ids A, B, A give 3 entries
			// but 2 distinct, which is rejected.
			if (ids.Length != ids.Distinct().Count())
			{
				throw new PackageValidationException(CommonResources.PluginDeploy_Text_DuplicateIds);
			}

			// ensurance that all plugins will be correctly loaded.
			foreach (PluginWrapper plugin in package.GetAllPlugins(false))
			{
				try
				{
					// Creating each plugin instance here turns a MEF contract mismatch into a
					// validation error at build time instead of at install time.
					plugin.GetValue();
				}
				catch (CompositionContractMismatchException e)
				{
					throw new PackageValidationException(e.Message);
				}

				if (plugin.DisabledReason != null)
				{
					// Only invalid metadata and load errors block packaging; other disable reasons
					// are allowed through.
					if (plugin.DisabledReason.Value.In(PluginDisableReason.EmptyName, PluginDisableReason.InvalidId))
					{
						throw new PackageValidationException(TextHelper.StringFormat(CommonResources.PluginDeploy_Text_InvalidMetadata, plugin.GetValue().GetType().Name, plugin.DisabledReason.Value.GetDisplayName()));
					}
				}
			}

			// The checksum is taken from the original input files and stored in the info record
			// that is written last.
			info.Checksum = PluginPackage.CreateChecksum(pathsToFiles);

			string pluginPath = Path.Combine(outputDirectory, PluginPackage.PackageFileName);

			// Update mode would open and add to an existing archive, so any old package is deleted
			// first to start from an empty one.
			if (File.Exists(pluginPath))
			{
				File.Delete(pluginPath);
			}

			using (ZipArchive archive = ZipFile.Open(pluginPath, ZipArchiveMode.Update))
			{
				foreach (string path in pathsToFiles)
				{
					archive.CreateEntry(Path.GetFileName(path), new FileStream(path, FileMode.Open));
				}

				// The info record goes in after all input files.
				archive.CreateEntry(PluginPackageInfo.FileName, PluginPackageInfoToXml(info), null);
			}

			return pluginPath;
		}

		/// <summary>
		/// Checks if the files contain assemblies signed by the application's own certificate.
		/// </summary>
		/// <param name="files">Assemblies list to check.</param>
		/// <param name="filesNames">Found signed files names.</param>
		/// <returns>True if at least one file is signed by the application's certificate, otherwise, false.</returns>
		private static bool ContainsAppAssemblies(string[] files, out string[] filesNames)
		{
			List<string> signedFileNames = new List<string>();

			foreach (string file in files)
			{
				X509Certificate x509Certificate;

				try
				{
					// Files with no signature, or that cannot be read as signed, throw here and
					// are skipped as not belonging to the host.
					x509Certificate = X509Certificate.CreateFromSignedFile(file);
				}
				catch
				{
					continue;
				}

				if (Sec.IsSignedByMe(x509Certificate))
				{
					string name = Path.GetFileName(file);
					signedFileNames.Add(name);
				}
			}

			filesNames = signedFileNames.ToArray();

			return signedFileNames.Count > 0;
		}

		/// <summary>
		/// Serializes plugin package info to XML.
		/// </summary>
		/// <param name="info">Plugin package info to serialize.</param>
		/// <returns>Serialized info.</returns>
		private static string PluginPackageInfoToXml(PluginPackageInfo info)
		{
			using (StringWriter stringwriter = new StringWriter())
			{
				PluginPackageInfo.Serializer.Serialize(stringwriter, info);

				return stringwriter.ToString();
			}
		}
	}
}

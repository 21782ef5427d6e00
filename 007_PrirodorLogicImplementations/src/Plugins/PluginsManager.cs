/*
 * Manages plugin packages alongside the built-in plugins composed from the executing assembly.
 * Packages arrive as zip files that are extracted to a temporary directory, checked against their
 * manifest checksum, and then either only test-loaded or copied into a per-install subfolder of
 * the plugin directory. The list of installed packages is kept in an XML file carrying its own
 * checksum. Initialize must run before any other member, because it loads that list, rebuilds a
 * PluginPackage for each entry and composes the built-in parts. Plugin queries merge the base
 * container's results with those of every installed package.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using System.Xml.Serialization;
using Prirodor.API;
using Prirodor.API.Analysis;
using Prirodor.API.Reports;
using Prirodor.API.SEO;
using Prirodor.Base;
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Plugins;
using Common;
using Common.Res;
using Common.WPF;

namespace Prirodor.Logic.Implementations.Plugins
{
	/// <summary>
	/// Implements APlugin management in the application. (For developers:  Enables extending the
	/// application by GUEST programs (APlugins).)
	/// </summary>
	public class PluginsManager : PluginsImportContainer, IPluginsManager
	{
		/// <summary>
		/// Access to temporal directory.
		/// </summary>
		private readonly IAppTemp _appTemp;

		/// <summary>
		/// Plugin directory.
		/// </summary>
		private readonly string _pluginDirectory;

		/// <summary>
		/// Initialization manager.
		/// </summary>
		private readonly IInitializationManager _initializationManager;

		/// <summary>
		/// Path to the file containing configuration of installed plugin packages.
		/// </summary>
		private readonly string _pluginPackagesFile;

		/// <summary>
		/// Serializer used to serialize info of installed plugin packages.
		/// </summary>
		private static readonly XmlSerializer PackagesSerializer = new XmlSerializer(typeof(PluginPackagesFile));

		/// <summary>
		/// Collection of plugin packages.
		/// </summary>
		private readonly Dictionary<string, PluginPackage> _packages = new Dictionary<string, PluginPackage>();

		/// <summary>
		/// Cached info about installed packages from <see cref="_pluginPackagesFile"/> file.
		/// </summary>
		private PluginPackagesFile _installedPackages;

		/// <inheritdoc />
		public override int PluginsCount => base.PluginsCount + GetInstalledPackages().SumOrDefault(i => i.PluginsCount);

		/// <inheritdoc />
		public override int AllPluginsCount => base.AllPluginsCount + GetInstalledPackages().SumOrDefault(i => i.AllPluginsCount);

		/// <summary>
		/// Application hub.
		/// </summary>
		private readonly IAppHub _appHub;

		/// <summary>
		/// Default info of software.
		/// </summary>
		private readonly ISoftwareDefaults _softwareDefaults;

		/// <inheritdoc />
		public override string PackageId => Identifiers.PluginsManager;

		/// <summary>
		/// Indicates losaded plugins state.
		/// </summary>
		private bool _initialized;

		/// <inheritdoc />
		public ObservableCollection<PluginErrorEventArgs> Errors { get; } = new ObservableCollection<PluginErrorEventArgs>();

		/// <inheritdoc />
		public PluginsManager(ISoftwareDefaults softwareDefaults, IStorageProvider storageProvider, IAppTemp appTemp, IInitializationManager initializationManager, IAppHub appHub) : base(softwareDefaults)
		{
			// The ?. on storageProvider sends a null provider to the ArgumentNullException, which
			// makes the dereference on the next line safe; a provider that returns a null folder
			// path is reported the same way.
			_softwareDefaults = softwareDefaults ?? throw new ArgumentNullException(nameof(softwareDefaults));
			_appTemp = appTemp ?? throw new ArgumentNullException(nameof(appTemp));
			_initializationManager = initializationManager ?? throw new ArgumentNullException(nameof(initializationManager));
			_appHub = appHub ?? throw new ArgumentNullException(nameof(appHub));
			_pluginDirectory = storageProvider?.GetFolderPath(StorageFolderTypes.Plugins) ?? throw new ArgumentNullException(nameof(storageProvider));
			_pluginPackagesFile = storageProvider.GetFilePath(StorageFileTypes.PluginsConfiguration);
		}

		/// <inheritdoc />
		public PluginPackage[] GetInstalledPackages()
		{
			Sec.Check(Assembly.GetCallingAssembly());
			// Maps each entry of the installed list to its loaded package in file order, which is
			// the order the plugin queries below walk packages.
			return _installedPackages.Packages.Select(i => GetPackage(i.Id)).ToArray();
		}

		/// <inheritdoc />
		public PluginPackage LoadPackage(string packagePath, out string[] errors)
		{
			Sec.Check(Assembly.GetCallingAssembly());
			// Extracts the zip into a fresh temporary directory; this throws for a blank path, a
			// missing file or a wrong extension.
			var directory = GetDirectory(packagePath);
			var info = GetPackageInfo(directory);
			if (info == null)
			{
				errors = new[] { CommonResources.PluginPackages_Text_CantLoadPackageXml };
				return null;
			}
			if (!CheckDirectory(info.Checksum, directory))
			{
				errors = new[] { CommonResources.PluginPackages_Text_PackageNotValid };
				return null;
			}
			// Unlike InstallPackage, this test load skips the compatibility check and never
			// registers the package, so _packages and the packages file stay unchanged.
			var package = new PluginPackage(_softwareDefaults, info, directory);
			package.Load(this);
			if (package.PluginsCount == 0)
			{
				errors = new[] { CommonResources.PluginPackages_Text_PackageNoPlugins };
				return null;
			}
			// The temporary directory is removed only on this successful path.
			DeleteDirectory(directory);
			errors = new string[0];
			return package;
		}

		/// <inheritdoc />
		public PluginPackage InstallPackage(string packagePath)
		{
			Sec.Check(Assembly.GetCallingAssembly());
			var directory = GetDirectory(packagePath);
			var info = GetPackageInfo(directory);
			if (info == null)
			{
				throw new PackageValidationException(CommonResources.PluginPackages_Text_CantLoadPackageXml);
			}
			if (!info.IsCompatible(_softwareDefaults))
			{
				throw new PackageValidationException(CommonResources.PluginPackages_Text_PackageNotCompatible);
			}
			if (!CheckDirectory(info.Checksum, directory))
			{
				throw new PackageValidationException(CommonResources.PluginPackages_Text_PackageNotValid);
			}
			// Reinstalling the same id replaces the loaded package: its entry is removed here and
			// kept in existingInstalled so the catch block can restore it.
			var existing = GetPackage(info.PackageId);
			InstalledPackage existingInstalled = null;
			if (existing != null)
			{
				existingInstalled = _installedPackages.Packages.Single(i => i.Id == existing.PackageId);
				_installedPackages.Packages.Remove(existingInstalled);
				RemovePackage(existing);
			}
			InstalledPackage installedPackage = null;
			PluginPackage package = null;
			try
			{
				var files = Directory.GetFiles(directory);
				// Identifier is a SHA1 hash of the current UTC tick count, which gives each
				// install its own folder name under the plugin directory. Checksum covers every
				// extracted file, manifest included, and CreatePackage later compares it with the
				// checksum computed after loading.
				installedPackage = new InstalledPackage
				{
					Identifier = SecurityHelper.CreateChecksum(DateTime.UtcNow.Ticks.ToString(CultureInfo.InvariantCulture), HashAlgorithms.SHA1),
					Id = info.PackageId,
					Name = info.PackageName,
					Installed = DateTime.Now,
					Checksum = PluginPackage.CreateChecksum(files),
					Version = info.PackageVersion,
					Created = info.Created
				};
				var instalationDirectory = Path.Combine(_pluginDirectory, installedPackage.Identifier);
				// The old install's folder is not touched here; on the next Initialize, folders
				// whose name matches no saved Identifier are deleted.
				Directory.CreateDirectory(instalationDirectory);
				foreach (var file in files)
				{
					File.Copy(file, Path.Combine(instalationDirectory, Path.GetFileName(file)));
				}
				_installedPackages.Packages.Add(installedPackage);
				// The file is saved before CreatePackage runs, so a failure there reaches the
				// catch block with the new entry already persisted, and the catch undoes it.
				UpdatePackagesFile();
				DeleteDirectory(directory);
				package = CreatePackage(installedPackage);
				// Returns the registered instance looked up by id; this is null if CreatePackage
				// rejected the package.
				return GetPackage(installedPackage.Id);
			}
			catch
			{
				// Rollback when a package was replaced: drop whatever the new install registered,
				// put the previous entry back, persist, and rebuild the previous package from its
				// still-present folder.
				if (existingInstalled != null)
				{
					//Rollback
					if (package != null)
					{
						RemovePackage(package);
					}
					// Guards against the failure happening before the new entry was added to the
					// list.
					if (installedPackage != null && _installedPackages.Packages.Contains(installedPackage))
					{
						_installedPackages.Packages.Remove(installedPackage);
					}
					_installedPackages.Packages.Add(existingInstalled);
					UpdatePackagesFile();
					CreatePackage(existingInstalled);
					DeleteDirectory(directory);
				}
				else if (installedPackage != null && _installedPackages.Packages.Remove(installedPackage))
				{
					UpdatePackagesFile();
				}
				// The original exception always propagates after cleanup.
				throw;
			}
		}

		/// <inheritdoc />
		public void UninstallPackage(PluginPackage package)
		{
			Sec.Check(Assembly.GetCallingAssembly());
			if (package == null)
			{
				throw new ArgumentNullException(nameof(package));
			}
			if (!CanUninstall(package))
			{
				throw new PluginPackageException("Only external plugin packages can be uninstalled.");
			}
			// Single throws if the id has no entry or more than one; CanUninstall above has
			// already confirmed that at least one exists.
			var installed = _installedPackages.Packages.Single(i => i.Id == package.PackageId);
			_installedPackages.Packages.Remove(installed);
			UpdatePackagesFile();
			RemovePackage(package);
		}

		/// <inheritdoc />
		public PluginPackage GetPackage(string id)
			=> _packages.SingleOrDefault(i => i.Key == id).Value;

		/// <inheritdoc />
		public void Initialize()
		{
			Sec.Check(Assembly.GetCallingAssembly());
			// Runs before the packages file is read, so a confirmed reset leaves the steps below
			// to start from an empty list and plugin directory.
			IntializationOfPluginsFromCommandLine();
			var catalog = new AssemblyCatalog(Assembly.GetExecutingAssembly());
			Catalog = catalog;
			_installedPackages = LoadPackagesFile(_pluginPackagesFile);
			// If the stored checksum no longer matches, all entries are dropped here, before any
			// package is built.
			CheckInstalledPackages();
			foreach (InstalledPackage installed in _installedPackages.Packages.ToArray())
			{
				// Iterates a copy because CreatePackage can call UninstallPackage, which removes
				// entries from the list being walked.
				AddPackage(installed);
			}
			Directory.CreateDirectory(_pluginDirectory);
			//Removes package directory which is not saved in config file.
			foreach (var directory in Directory.GetDirectories(_pluginDirectory))
			{
				var name = FileSystemHelper.GetLastDirectoryName(directory);
				// Deletes folders left by an earlier install or replacement that no saved entry
				// refers to.
				if (_installedPackages.Packages.All(i => i.Identifier != name))
				{
					FileSystemHelper.TryDeleteDirectory(directory, true);
				}
			}
			// Composition happens only after packages are registered; _initialized is set last, so
			// plugin errors raised during these steps are handled synchronously.
			CompositionContainer = new CompositionContainer(Catalog);
			CompositionContainer.ComposeParts(this);
			ReloadPlugins();
			_initialized = true;
		}

		/// <inheritdoc />
		public override PluginWrapper<TPlugin> GetPlugin<TPlugin>(string identifier)
		{
			// Built-in plugins take precedence; otherwise the first package in installed order
			// that has the identifier wins.
			return base.GetPlugin<TPlugin>(identifier) ?? GetInstalledPackages().Select(i => i.GetPlugin<TPlugin>(identifier)).FirstOrDefault(i => i != null);
		}

		/// <inheritdoc />
		public override PluginWrapper<TPlugin>[] GetPlugins<TPlugin>(bool onlyEnabled)
		{
			var result = new List<PluginWrapper<TPlugin>>();
			result.AddRange(base.GetPlugins<TPlugin>(onlyEnabled));
			foreach (var package in GetInstalledPackages())
			{
				result.AddRange(package.GetPlugins<TPlugin>(onlyEnabled));
			}
			return result.ToArray();
		}

		/// <inheritdoc />
		public PluginWrapper<TPlugin>[] GetBuildinPlugins<TPlugin>(bool onlyEnabled) where TPlugin : APlugin
			=> base.GetPlugins<TPlugin>(onlyEnabled);

		/// <inheritdoc />
		public PluginWrapper<TPlugin>[] GetExternalPlugins<TPlugin>(bool onlyEnabled) where TPlugin : APlugin
		{
			var all = GetPlugins<TPlugin>(onlyEnabled);
			var build = GetBuildinPlugins<TPlugin>(onlyEnabled);
			// Except leaves plugins that come from packages; they are sorted by metadata name,
			// while GetPlugins keeps built-in-then-package order.
			return all.Except(build).OrderBy(i => i.Metadata.Name).ToArray();
		}

		/// <inheritdoc />
		public override PluginWrapper[] GetAllPlugins(bool onlyEnabled)
		{
			var result = new List<PluginWrapper>();
			result.AddRange(base.GetAllPlugins(onlyEnabled));
			foreach (var package in GetInstalledPackages())
			{
				result.AddRange(package.GetAllPlugins(onlyEnabled));
			}
			return result.ToArray();
		}

		/// <inheritdoc />
		public override PluginWrapper<TPlugin>[] GetPlugins<TPlugin>(IEnumerable<PluginMetadata> plugins)
		{
			var result = new List<PluginWrapper<TPlugin>>();
			// Materialized once so the sequence is enumerated a single time even though it is
			// passed to the base and to every package.
			var metadata = plugins.ToArray();
			result.AddRange(base.GetPlugins<TPlugin>(metadata));
			foreach (var package in GetInstalledPackages())
			{
				result.AddRange(package.GetPlugins<TPlugin>(metadata));
			}
			return result.ToArray();
		}

		/// <inheritdoc />
		public PluginMetadata[] GetMissingPlugins(IEnumerable<PluginMetadata> plugins)
		{
			if (plugins == null)
			{
				throw new ArgumentNullException(nameof(plugins));
			}
			var missing = new List<PluginMetadata>();
			foreach (var plugin in plugins)
			{
				// A plugin counts as present if it resolves as any of the three plugin kinds; only
				// identifiers matching none of them are returned.
				if (GetPlugin<AnalysisPlugin>(plugin.Identifier) == null &&
					GetPlugin<SeoTipPlugin>(plugin.Identifier) == null &&
					GetPlugin<ReportPlugin>(plugin.Identifier) == null)
				{
					missing.Add(plugin);
				}
			}
			return missing.ToArray();
		}

		/// <inheritdoc />
		public void InvokePluginError(PluginMetadata plugin, Exception exception)
		{
			if (plugin == null)
			{
				throw new ArgumentNullException(nameof(plugin));
			}
			if (exception == null)
			{
				throw new ArgumentNullException(nameof(exception));
			}
			HandlePluginError(plugin, exception);
		}

		/// <summary>
		/// Removes all data related to plugins and packages.
		/// </summary>
		private void ResetPlugins()
		{
			var pluginFolder = _pluginDirectory;
			if (Directory.Exists(pluginFolder))
			{
				// Removes every installed package folder recursively, together with the
				// configuration file below.
				Directory.Delete(pluginFolder, true);
			}
			if (File.Exists(_pluginPackagesFile))
			{
				File.Delete(_pluginPackagesFile);
			}
		}

		/// <summary>
		/// Adds new instaled package.
		/// </summary>
		/// <param name="package">Info about instaled package.</param>
		private void AddPackage(InstalledPackage package)
		{
			Sec.Check(Assembly.GetCallingAssembly());
			// CreatePackage raises PackagesChanged; the plugin list change is signalled here.
			CreatePackage(package);
			RaisePluginsChanged();
		}

   /// <summary>
		/// Initialize plugins from comand line.
		/// </summary>
		private void IntializationOfPluginsFromCommandLine()
		{
			string[] args = Environment.GetCommandLineArgs();
			// args[0] is the executable path, so the uninstall switch is expected as the first
			// real argument; any other arguments are ignored.
			if (args.Length > 1 && args[1] == _softwareDefaults.Arguments.UninstallPlugins)
			{
				// When another instance is running, the reset is refused with a stop message and
				// nothing is deleted.
				if (AppHelper.IsRunningAnotherInstance())
				{
					MessageBoxHelper.ShowStop(CommonResources.DialogText_OperationCantRun, CommonResources.Title_AnotherInstanceRunning);
				}
				else
				{
					if (MessageBoxHelper.ShowYesNo(CommonResources.DialogText_UninstallAllPlugins, CommonResources.Title_Plugins, MessageBoxImage.Exclamation, false))
					{
						ResetPlugins();
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds a package from its saved entry and registers it. A checksum mismatch after
		/// loading records an error, uninstalls the entry, which rewrites the packages file, and
		/// returns null without registering it.
		/// </summary>
		private PluginPackage CreatePackage(InstalledPackage package)
		{
			var info = PluginsExtensions.ToInfo(package);
			var directory = GetDirectory(package);
			var pluginPackage = new PluginPackage(_softwareDefaults, info, directory);
			pluginPackage.Load(this);
			if (pluginPackage.Checksum != package.Checksum)
			{
				pluginPackage.Errors.Add(string.Format(CommonResources.PluginPackages_Text_PackageModifiedOutsideApplication, package.Name));
				UninstallPackage(pluginPackage);
				return null;
			}
			pluginPackage.Installed = package.Installed;
			_packages.Add(package.Id, pluginPackage);
			RaisePackagesChanged();
			return pluginPackage;
		}
   /// <summary>
		/// Checks whether the files in the directory match the checksum.
		/// </summary>
		/// <param name="checksum">Expected checksum.</param>
		/// <param name="directory">Directory to check.</param>
		private bool CheckDirectory(string checksum, string directory)
		{
			// The manifest file is left out, so the comparison covers only the package payload and
			// ignores case of the hex strings.
			return string.Equals(checksum, PluginPackage.CreateChecksum(Directory.GetFiles(directory).Where(i => !i.EndsWith(Common.Constants.PluginPackageManifestFile, StringComparison.OrdinalIgnoreCase)).ToArray()), StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Removes the package from the lookup only; the caller is responsible for the installed
		/// list, the file and the install folder.
		/// </summary>
		private void RemovePackage(PluginPackage package)
		{
			_packages.Remove(package.PackageId);
			RaisePluginsChanged();
			RaisePackagesChanged();
		}

		/// <summary>
		/// Indicates whehe plugin can be uninstaled (only outside plugins).
		/// </summary>
		/// <param name="package">Package to test.</param>
		private bool CanUninstall(PluginPackage package)
		{
			Sec.Check(Assembly.GetCallingAssembly());
			// Both conditions must hold: the id is in the installed list and the package path lies
			// under the plugin directory, compared case-insensitively.
			return _installedPackages.Packages.Any(i => i.Id == package.PackageId) && package.Path.StartsWith(_pluginDirectory, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Retuns the path of the plugin directory.
		/// </summary>
		/// <param name="plugin">Plugin</param>
		private string GetDirectory(InstalledPackage plugin)
			=> Path.Combine(_pluginDirectory, plugin.Identifier);

		/// <summary>
		/// Tryes to load thr manifest of the package.
		/// </summary>
		/// <param name="directory">The directory of the plugin.</param>
		private PluginPackageInfo GetPackageInfo(string directory)
		{
			var manifest = Path.Combine(directory, Common.Constants.PluginPackageManifestFile);
			if (!File.Exists(manifest))
			{
				return null;
			}
			try
			{
				using (var streamReader = new StreamReader(File.Open(manifest, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
				{
					// Any read or deserialization failure is swallowed and reported as null, which
					// callers turn into a "can't load package XML" error.
					return (PluginPackageInfo)PluginPackageInfo.Serializer.Deserialize(streamReader);
				}
			}

			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Loads from XML file.
		/// </summary>
		/// <param name="filename"></param>
		/// <returns></returns>
		private PluginPackagesFile LoadPackagesFile(string filename)
		{
			Sec.Check(Assembly.GetCallingAssembly());
			// A missing file is a normal first run and yields an empty list.
			if (!File.Exists(filename))
			{
				return new PluginPackagesFile();
			}
			try
			{
				using (var streamReader = new StreamReader(File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
				{
					return (PluginPackagesFile)PackagesSerializer.Deserialize(streamReader);
				}
			}
			catch
			{
				// A corrupt file is reported to the initialization manager and replaced by an
				// empty list; the file itself is overwritten on the next save.
				_initializationManager.InvalidFile(InitializationSource.PluginPackages, filename);
				return new PluginPackagesFile();
			}
		}

		/// <summary>
		/// Checks if the installed packages match the stored checksum.
		/// </summary>
		private void CheckInstalledPackages()
		{
			Sec.Check(Assembly.GetCallingAssembly());
			// An empty list has a null checksum from ComputeChecksum, so a fresh or empty file
			// with no stored checksum passes this check.
			if (!object.Equals(_installedPackages.Checksum, ComputeChecksum(_installedPackages)))
			{
				//Different installed plugins then the last run of the program.
				_installedPackages.Clear();
				UpdatePackagesFile();
			}
		}

		/// <summary>
		/// Updates the XML file of the plugins.
		/// </summary>
		private void UpdatePackagesFile()
		{
			Sec.Check(Assembly.GetCallingAssembly());
			// The checksum is recomputed on every save so that the next startup's
			// CheckInstalledPackages accepts the file.
			_installedPackages.Checksum = ComputeChecksum(_installedPackages);
			// StreamWriter with a path overwrites the file completely.
			using (var sw = new StreamWriter(_pluginPackagesFile))
			{
				PackagesSerializer.Serialize(sw, _installedPackages);
				sw.Close();
			}
		}

		/// <summary>
		/// Computes hash of object collection.
		/// </summary>
		/// <param name="plugins">Collection of plugins.</param>
		/// <returns>Hash of passed collection.</returns>
		private string ComputeChecksum(PluginPackagesFile plugins)
		{
			Sec.Check(Assembly.GetCallingAssembly());
			var sb = new StringBuilder();
			foreach (var plugin in plugins.Packages)
			{
				// For package checksums "a" and "b" the input is "a+b+", so order and content of
				// the entries both affect the SHA512 result.
				sb.Append(plugin.Checksum + "+");
			}
			if (sb.Length == 0)
			{
				// No packages gives null instead of a hash of an empty string.
				return null;
			}
			return SecurityHelper.CreateChecksum(sb.ToString(), HashAlgorithms.SHA512);
		}

		/// <summary>
		/// Deletes files in the given directory and the directory.
		/// </summary>
		/// <param name="directory">The directory to clean.</param>
		private void DeleteDirectory(string directory)
		{
			Sec.Check(Assembly.GetCallingAssembly());
			_appTemp.DeleteDirectory(directory);
		}

		/// <summary>
		/// Creates empty directory which is used to extract a plugin from a zip file.
		/// </summary>
		private string GetDirectory(string packagePath)
		{
			Sec.Check(Assembly.GetCallingAssembly());
			if (string.IsNullOrWhiteSpace(packagePath))
			{
				throw new ArgumentNullOrWhiteSpaceException("The path of the package is not set. This is an application error.");
			}
			if (!File.Exists(packagePath))
			{
				throw new FileNotFoundException("The file passed in argument [packagePath] does not exist.", packagePath);
			}
			// A fresh temporary directory is requested because ZipFile.ExtractToDirectory throws
			// if a file it would write already exists.
			var destination = _appTemp.GetTempPath(true);
			string extension = Path.GetExtension(packagePath);
			// Path.GetExtension includes the leading dot, so EndsWith matches the configured
			// extension whether or not it carries the dot.
			if (extension.EndsWith(Common.Constants.PluginPackageFileExtension, StringComparison.OrdinalIgnoreCase))
			{
				ZipFile.ExtractToDirectory(packagePath, destination);
			}
			else
			{
				throw new NotSupportedException($"The file '{extension}' is not valid as a plugin.");
			}
			return destination;
		}

		/// <summary>
		/// Raised when packages changed.
		/// </summary>
		/// <remarks>
		/// The event is raised from <see cref="CreatePackage(InstalledPackage)"/> and <see cref="RemovePackage(PluginPackage)"/>.
		/// </remarks>
		private void RaisePackagesChanged() => PackagesChanged?.Invoke(null, EventArgs.Empty);

		/// <inheritdoc />
		public event PluginErrorEventHandler PluginError;

		/// <inheritdoc />
		public event EventHandler PluginsChanged;

		/// <inheritdoc />
		public event EventHandler PackagesChanged;

		/// <summary>
		/// Raises <see cref="PluginsChanged"/> event.
		/// </summary>
		private void RaisePluginsChanged() => PluginsChanged?.Invoke(this, EventArgs.Empty);

		/// <summary>
		/// Handles plugin error and raises <see cref="PluginError"/> event.
		/// </summary>
		private void HandlePluginError(PluginMetadata plugin, Exception exception)
		{
			var args = new PluginErrorEventArgs(plugin, exception);
			// After initialization the internal handling is queued through the app hub at
			// background priority; before that, it runs synchronously on the calling thread.
			if (_initialized)
			{
				_appHub.Invoke(new Action(() => HandlePluginErrorInternal(args)), DispatcherPriority.Background);
			}
			else
			{
				HandlePluginErrorInternal(args);
			}
			// The event fires immediately in both cases, so after initialization subscribers may
			// see it before the entry has been added to Errors.
			PluginError?.Invoke(this, args);
		}

		/// <summary>
		/// Provides default handling plugin error. Saves the info in <see cref="Errors"/> collection.
		/// </summary>
		/// <param name="args">Event arguments.</param>
		private void HandlePluginErrorInternal(PluginErrorEventArgs args)
		{
			Errors.Add(args);
			// The exception is also attached to the plugin's own wrapper when the identifier
			// resolves; an unknown identifier is recorded only in Errors.
			GetPluginAlways(args.Plugin.Identifier)?.Errors.Add(args.Exception);
		}

		/// <summary>
		/// Returns plugin with specified identifier.
		/// </summary>
		/// <param name="identifier">Identifier of plugin to return.</param>
		/// <returns>Plugin wrapper of the plugin with given identifier.</returns>
		private PluginWrapper GetPluginAlways(string identifier)
			=> GetPlugin<AnalysisPlugin>(identifier) ?? (PluginWrapper)GetPlugin<SeoTipPlugin>(identifier) ?? GetPlugin<ReportPlugin>(identifier);
	}
}

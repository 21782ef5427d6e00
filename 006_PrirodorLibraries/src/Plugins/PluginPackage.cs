/*
 * Holds one plugin package directory together with its id, name, version and creation time, and
 * loads its plugins through MEF. The path-only constructor sets only the path and the error list;
 * the other constructor also checks the id and fills the identity fields. Load builds a
 * DirectoryCatalog over Path, composes this object as a part, and reloads the plugins. It then
 * records the directory's files and their combined checksum. Files and Checksum stay null until a
 * Load gets past those steps. A failure in Load is stored as a message in Errors instead of being
 * thrown.
 */
using Prirodor.API;
using Prirodor.Base.App;
using Prirodor.Libraries.Interfaces;
using Common;
using Common.Res;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Prirodor.Libraries.Plugins
{
	public class PluginPackage : PluginsImportContainer, INotifyPropertyChanged
    {
        private readonly string packageId;
        private readonly string path;
        private readonly string name;
        private readonly Version version;
        private readonly DateTime created;

        private string checksum;
        private string[] files;

        private readonly List<string> errors;
        private bool loaded;
        private DateTime? installed;

        /// <summary>
        /// Ids must start with lowercase letters, and each later segment may start with one dot or
        /// underscore followed by lowercase letters or digits. For example, "my.plugin_2" passes,
        /// while "My", "a..b" and "a." fail.
        /// </summary>
        private static readonly Regex packageIdRegex = new Regex(@"^[a-z]+(?:[\._]?[a-z0-9]+)*$", RegexOptions.Compiled);

        /// <summary>
        /// File name of a generated package, with the extension the install dialog opens.
        /// </summary>
        public const string PackageFileName = "package." + Prirodor.Base.IO.DialogFilters.PluginPackagesExt;

        public event PropertyChangedEventHandler? PropertyChanged;

        public string Title
        {
            get => string.Join(" ", this.Name, this.Version);
        }

        public string Path
        {
            get => path;
        }

        public string Name
        {
            get => name;
        }

        public string Checksum
        {
            get => checksum;
        }

        public Version Version
        {
            get => version;
        }

        public DateTime Created
        {
            get => created;
        }

        public string[] Files
        {
            get => files;
        }

        public bool Loaded
        {
            get => loaded;
            set => loaded = value;
        }

        public List<string> Errors
        {
            get => errors;
        }

        public DateTime? Installed
        {
            get => installed;
            internal set => installed = value;
        }

        public PackageDetails? Details
        {
            get => PackageDetailsImport;
        }

        public override string PackageId => packageId;

        /// <summary>
        /// Leaves packageId, name, version, created, files and checksum at their defaults.
        /// </summary>
        internal PluginPackage(ISoftwareDefaults softwareDefaults, string path)
			: base(softwareDefaults)
		{
            errors = new List<string>();
            this.path = path;
		}
		
		/// <summary>
		/// The chained constructor has already stored path before the blank-path check below runs.
		/// </summary>
		internal PluginPackage(ISoftwareDefaults softwareDefaults, PluginPackageInfo info, string path)
			: this(softwareDefaults, path)
		{
            if (string.IsNullOrWhiteSpace(path))
                throw new ArgumentNullOrWhiteSpaceException(nameof(path));

            // A null id fails here as well, because IsValidId checks for null or whitespace first.
            if (!IsValidId(info.PackageId))
				throw new ArgumentException("Invalid plugin package id");

			this.packageId = info.PackageId;
			this.name = info.PackageName??CommonResources.Brackets_NoName;
			// An empty version string falls back to the defaults' MinVersion. A malformed string
			// makes the Version constructor throw.
			this.version = (!string.IsNullOrEmpty(info.PackageVersion)) ? new Version(info.PackageVersion) : softwareDefaults.MinVersion;
			this.created = info.Created;
		}

		public static bool IsValidId(string id)
		{
			if (string.IsNullOrWhiteSpace(id))
				return false;

			if (!packageIdRegex.IsMatch(id))
				return false;

			return true;
		}

		public static string CreateChecksum(string[] files)
		{
			StringBuilder buffer = new StringBuilder();
			
			// Sorting the paths makes the result independent of the order the directory listing
			// returns. Each file's SHA512 checksum is followed by ";" and the joined text is
			// hashed once more.
			foreach (var file in files.OrderBy(i => i))
			{
				buffer.Append(SecurityHelper.CreateFileChecksum(file, HashAlgorithms.SHA512) + ";");
			}

            return SecurityHelper.CreateChecksum(buffer.ToString(), HashAlgorithms.SHA512);
		}


		public void Load(IPluginsManager pluginsManager)
		{
            if (pluginsManager is null)
                throw new ArgumentNullException(nameof(pluginsManager));

            try
			{
				// The catalog and container replace any earlier ones held by the base class.
				Catalog = new DirectoryCatalog(Path);

				CompositionContainer = new CompositionContainer(Catalog, new ExportProvider[0]);
				// Composition satisfies this object's imports, such as the details import that
				// Details returns, so it must come before ReloadPlugins.
				CompositionContainer.ComposeParts(this);

				ReloadPlugins();

				// Files and checksum come from the top-level files of Path after the plugins have
				// loaded.
				this.files = Directory.GetFiles(Path);
				this.checksum = CreateChecksum(this.files);

				// Set only when every step above succeeded.
				loaded = true;
			}
            catch (Exception e)
			{
				// Only the message is kept, and loaded keeps its previous value.
				Errors.Add(e.Message);
			}
		}
	}
}

namespace Common
{
    /// <summary>
    /// Fixed names and texts that this part's files use.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The separator written after a label in the reports.
        /// </summary>
        public const string CharColon = ":";

        /// <summary>
        /// The unit suffix of a MigraDoc length in centimetres.
        /// </summary>
        public const string UnitCentimeter = "cm";

        /// <summary>
        /// The registry key under which the run times of each version are kept.
        /// </summary>
        public const string Catalog = "Catalog";

        /// <summary>
        /// The folder and the file in which an initialization error is kept.
        /// </summary>
        public const string FolderInitError = "InitializationErrors";
        public const string FileInitError = "InitializationError.xml";

        /// <summary>
        /// The manifest file of a plug-in package and the extension of a package file.
        /// </summary>
        public const string PluginPackageManifestFile = Prirodor.Libraries.Plugins.PluginPackageInfo.FileName;
        public const string PluginPackageFileExtension = Prirodor.Base.IO.DialogFilters.PluginPackagesExt;
    }

    /// <summary>
    /// Extensions of the files this part stores.
    /// </summary>
    public static class FileConstants
    {
        public const string DnslistFileExtension = ".dnslist.xml";
    }
}

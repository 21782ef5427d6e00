namespace Prirodor.Logic.Implementations
{
    /// <summary>
    /// The lists of recently used files.
    /// </summary>
    public static class RecentFilesType
    {
        public const string ProjectsRecent = "ProjectsRecent";
    }

    /// <summary>
    /// The folders of the program's storage.
    /// </summary>
    public static class StorageFolderTypes
    {
        public const string Plugins = "Plugins";
        public const string Dictionaries = "Dictionaries";
        public const string UrlHistory = "UrlHistory";
    }

    /// <summary>
    /// The files of the program's storage.
    /// </summary>
    public static class StorageFileTypes
    {
        public const string PluginsConfiguration = "plugins.xml";
    }

    /// <summary>
    /// Identifiers of the program's own parts.
    /// </summary>
    public static class Identifiers
    {
        /// <summary>
        /// The package id under which the built-in plug-ins are listed.
        /// </summary>
        public const string PluginsManager = "prirodor.builtin";
    }
}

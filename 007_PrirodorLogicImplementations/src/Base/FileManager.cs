/*
 * Shows open, save and folder-picker dialogs whose starting directory is remembered per location
 * group and persisted as XML in a storage file. Initialize must run before any other call: it
 * loads the saved locations, reporting an unreadable file to the initialization manager and
 * starting empty, and registers for the remember-locations option. That option only decides
 * whether saved locations are used when a dialog opens. Every confirmed dialog still records its
 * directory for the group and rewrites the XML file at once. A saved directory that no longer
 * exists is dropped and replaced by its nearest existing ancestor, or by the group's default.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Common;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Dialogs;
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.Options;

namespace Prirodor.Logic.Implementations.Base
{
    public class FileManager
        : IFileManager
    {
        private readonly ISoftwareDefaults softwareDefaults;
        private readonly IOptionsManager optionsManager;
        private readonly IInitializationManager initializationManager;

        /// <summary>
        /// Shared by all instances and built once in the static constructor.
        /// </summary>
        private static readonly XmlSerializer SerializerFileManager;
        private static readonly string DesktopDirectory;

        /// <summary>
        /// Resolved by the storage provider from the name FileManager.xml.
        /// </summary>
        private readonly string fileManagerFilePath;
        /// <summary>
        /// Null until Initialize runs. Lookups use SingleOrDefault, so each group must appear at
        /// most once; a loaded file with duplicate groups makes lookups for that group throw.
        /// </summary>
        private FileManagerLocations fileManagerLocations;
        /// <summary>
        /// Stays false until the option callback sets it. While false, dialogs start in the default
        /// directories.
        /// </summary>
        private bool rememberLocations;

        public FileManager(ISoftwareDefaults softwareDefaults, IOptionsManager optionsManager, IStorageProvider storageProvider, IInitializationManager initializationManager)
        {
            this.softwareDefaults = softwareDefaults ?? throw new ArgumentNullException(nameof(softwareDefaults));
            this.optionsManager = optionsManager ?? throw new ArgumentNullException(nameof(optionsManager));
            this.initializationManager = initializationManager ?? throw new ArgumentNullException(nameof(initializationManager));
            // Throws with the storageProvider name both when the provider is null and when it
            // returns a null path.
            fileManagerFilePath = storageProvider?.GetFilePath("FileManager.xml") ?? throw new ArgumentNullException(nameof(storageProvider));
        }

        public void Initialize()
        {
            // Reset first so that a failed load leaves an empty collection rather than stale or
            // null data.
            fileManagerLocations = new FileManagerLocations();
            if (File.Exists(fileManagerFilePath))
            {
                try
                {
                    // FileShare.ReadWrite lets the file be read even while another handle has it
                    // open for writing.
                    using (TextReader reader = new StreamReader(File.Open(fileManagerFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    {
                        fileManagerLocations = (FileManagerLocations)SerializerFileManager.Deserialize(reader);
                    }
                }
                catch
                {
                    // Any exception, such as malformed XML, is reported rather than thrown, and
                    // the empty collection stays in use.
                    initializationManager.InvalidFile(InitializationSource.FileManager, fileManagerFilePath);
                }
            }

            optionsManager.RegisterSettingChanged(ApplicationOptions.RememberDirectoryLocationsSettingKey, OnRememberDirectoryLocationsSettingChanged, true);
        }

        public bool OpenFile(LocationGroup group, string title, string dialogFilter, out string filePath)
        {
            if (string.IsNullOrWhiteSpace(title))
                throw new ArgumentNullOrWhiteSpaceException(nameof(title));
            if (string.IsNullOrWhiteSpace(dialogFilter))
                throw new ArgumentNullOrWhiteSpaceException(nameof(dialogFilter));

            // Delegates with no initial file name.
            return OpenFile(group, title, dialogFilter, null, out filePath);
        }

        public bool OpenFile(LocationGroup group, string title, string dialogFilter, string initFileName, out string filePath)
        {
            if (string.IsNullOrWhiteSpace(title))
                throw new ArgumentNullOrWhiteSpaceException(nameof(title));
            if (string.IsNullOrWhiteSpace(dialogFilter))
                throw new ArgumentNullOrWhiteSpaceException(nameof(dialogFilter));

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = dialogFilter;
            dialog.AddExtension = true;
            dialog.Title = title;
            dialog.InitialDirectory = GetWorkingDirectory(group);
            if (!string.IsNullOrEmpty(initFileName))
            {
                dialog.FileName = initFileName;
            }

            bool result;
            filePath = null;
            // ShowDialog returns a nullable bool, so a null or false result both count as cancel
            // and leave filePath null.
            if (result = dialog.ShowDialog() == true)
            {
                filePath = dialog.FileName;
                UpdateWorkingDirectory(group, dialog.FileName);
            }

            return result;
        }

        public bool OpenFiles(LocationGroup group, string title, string dialogFilter, out string[] filePaths)
        {
            if (string.IsNullOrWhiteSpace(title))
                throw new ArgumentNullOrWhiteSpaceException(nameof(title));
            if (string.IsNullOrWhiteSpace(dialogFilter))
                throw new ArgumentNullOrWhiteSpaceException(nameof(dialogFilter));

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = dialogFilter;
            dialog.AddExtension = true;
            dialog.Title = title;
            dialog.Multiselect = true;
            dialog.InitialDirectory = GetWorkingDirectory(group);

            // On cancel the caller gets an empty array rather than null.
            filePaths = new string[0];
            bool result;

            if (result = dialog.ShowDialog() == true)
            {
                filePaths = dialog.FileNames;
                // Only the first selection's directory is recorded, since a multi-select dialog
                // picks all files from one folder.
                UpdateWorkingDirectory(group, dialog.FileNames[0]);
            }

            return result;
        }

        public bool SaveFile(LocationGroup group, string title, string dialogFilter, out string filePath)
        {
            if (string.IsNullOrWhiteSpace(title))
                throw new ArgumentNullOrWhiteSpaceException(nameof(title));
            if (string.IsNullOrWhiteSpace(dialogFilter))
                throw new ArgumentNullOrWhiteSpaceException(nameof(dialogFilter));

            // The chosen filter index is discarded by this overload.
            return SaveFile(group, title, dialogFilter, null, out filePath, out int filterIndex);
        }

        public bool SaveFile(LocationGroup group, string title, string dialogFilter, string initFileName, out string filePath, out int filterIndex)
        {
            if (string.IsNullOrWhiteSpace(title))
                throw new ArgumentNullOrWhiteSpaceException(nameof(title));
            if (string.IsNullOrWhiteSpace(dialogFilter))
                throw new ArgumentNullOrWhiteSpaceException(nameof(dialogFilter));

            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = dialogFilter;
            dialog.AddExtension = true;
            dialog.Title = title;
            dialog.InitialDirectory = GetWorkingDirectory(group);
            if (!string.IsNullOrEmpty(initFileName))
            {
                dialog.FileName = initFileName;
            }

            bool result;
            filePath = null;
            // -1 marks cancel. On success FilterIndex is the dialog's one-based index into the
            // filter list.
            filterIndex = -1;

            if (result = dialog.ShowDialog() == true)
            {
                filePath = dialog.FileName;
                filterIndex = dialog.FilterIndex;
                UpdateWorkingDirectory(group, dialog.FileName);
            }

            return result;
        }

        public bool PickFolder(LocationGroup group, string title, out string directory)
        {
            if (string.IsNullOrWhiteSpace(title))
                throw new ArgumentNullOrWhiteSpaceException(nameof(title));

            CommonOpenFileDialog fileDialog = new CommonOpenFileDialog();
            fileDialog.IsFolderPicker = true;
            fileDialog.Title = title;
            fileDialog.InitialDirectory = GetWorkingDirectory(group);

            directory = null;
            CommonFileDialogResult result = fileDialog.ShowDialog();
            if (result == CommonFileDialogResult.Ok)
            {
                directory = fileDialog.FileName;
                // The picked path is itself the directory, so it is stored as-is rather than
                // reduced to its parent.
                UpdateWorkingDirectory(group, fileDialog.FileName, true);
            }

            return result == CommonFileDialogResult.Ok;
        }

        public void ClearAll()
        {
            fileManagerLocations.Locations.Clear();
            UpdateFile();
        }

        private string GetWorkingDirectory(LocationGroup group)
        {
            if (rememberLocations)
            {
                // The saved location is checked for existence on every call, because it may have
                // been deleted since it was saved.
                FileManagerLoc location = fileManagerLocations.Locations.SingleOrDefault(i => i.Group == group);
                if (location != null)
                {
                    if (!Directory.Exists(location.Location))
                    {
                        // The stale entry is removed and the file saved before searching upward.
                        // Later calls therefore fall back to the default until a new selection is
                        // made.
                        RemoveFileManagerLoc(group);

                        return FindExistingDirectoryUpward(group, location.Location);
                    }

                    return location.Location;
                }
            }

            return GetDefaultDirectory(group);
        }

        private string GetDefaultDirectory(LocationGroup group)
        {
            if (group == LocationGroup.AnalysisData)
            {
                // For example, Documents\<ProductName>\Data. Whether this folder exists is not
                // checked.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), softwareDefaults.ProductName, "Data");
            }

            return DesktopDirectory;
        }

        private string FindExistingDirectoryUpward(LocationGroup group, string originalDirectory)
        {
            string directory = originalDirectory;
            // Walks up one level at a time. If C:\a\b\c is missing but C:\a exists, it tries
            // C:\a\b and then returns C:\a. GetDirectoryName returns null above a root, which ends
            // the search at the default.
            while (!Directory.Exists(directory))
            {
                directory = Path.GetDirectoryName(directory);
                if (directory == null)
                {
                    return GetDefaultDirectory(group);
                }
            }

            return directory;
        }

        private void RemoveFileManagerLoc(LocationGroup group)
        {
            // Single is used because callers only reach this after SingleOrDefault found the
            // group's entry.
            FileManagerLoc removing = fileManagerLocations.Locations.Single(i => i.Group == group);
            fileManagerLocations.Locations.Remove(removing);
            UpdateFile();
        }

        private void UpdateWorkingDirectory(LocationGroup group, string path, bool isDirectory = false)
        {
            if (string.IsNullOrWhiteSpace(path))
                throw new ArgumentNullOrWhiteSpaceException(nameof(path));

            // The directory is recorded even when rememberLocations is false, so turning the
            // option on later restores the latest choices.
            FileManagerLoc location = fileManagerLocations.Locations.SingleOrDefault(i => i.Group == group);
            if (location == null)
            {
                location = new FileManagerLoc();
                location.Group = group;
                fileManagerLocations.Locations.Add(location);
            }

            // A file path is reduced to its folder, so C:\x\y\f.txt is stored as C:\x\y.
            if (!isDirectory)
                path = Path.GetDirectoryName(path);
            location.Location = path;
            UpdateFile();
        }

        private void UpdateFile()
        {
            // Rewrites the whole file on each change. Write errors are not caught and reach the
            // code that showed the dialog.
            using (StreamWriter w = new StreamWriter(fileManagerFilePath))
            {
                SerializerFileManager.Serialize(w, fileManagerLocations);
                w.Close();
            }
        }

        static FileManager()
        {
            SerializerFileManager = new XmlSerializer(typeof(FileManagerLocations));
            // The desktop path is read once per process and reused for every group except
            // AnalysisData.
            DesktopDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        }

        private void OnRememberDirectoryLocationsSettingChanged(OptionKey key)
        {
            // Reads the option's current value. This affects only dialogs opened afterwards.
            rememberLocations = optionsManager.GetBool(key);
        }
    }
}

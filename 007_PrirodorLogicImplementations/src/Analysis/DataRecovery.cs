/*
 * Saves the open project and analysis data into a timestamped recovery folder, and later restores
 * the newest such folder into an engine. SaveData writes the project, then the data if there is
 * any, and last an info file holding the original project path and changed flag. RecoverData reads
 * that info file first and rejects a folder without it, then loads whichever project and data
 * files it finds. Folder names are file times: DeleteOldRecovery parses them to prune folders
 * older than a week, and RecoverData sorts them to find the newest. RecoveryRequired reads the
 * command line once and caches the answer.
 */
#pragma warning disable 1591

using System;
using System.IO;
using System.Linq;
using System.Windows.Threading;
using System.Xml.Serialization;
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Libraries.Analysis;

namespace Prirodor.Logic.Implementations.Analysis
{
    public class DataRecovery : Libraries.Interfaces.IDataRecovery
    {
        /// <summary>
        /// Built once in the static constructor and shared by every instance, both for writing and
        /// for reading the info file.
        /// </summary>
        static readonly XmlSerializer DataRecoveryInfoSerializer;

        #region >>> Initialization <<<

        static DataRecovery()
        {
            DataRecoveryInfoSerializer = new XmlSerializer(typeof(DataRecoveryInfo));
        }
        #endregion

        #region >>> Methods <<<

        readonly ISoftwareDefaults SoftwareDefaults;
        readonly IStorageProvider StorageProvider;
        readonly IAppHub AppHub;
        public DataRecovery(ISoftwareDefaults softwareDefaults, IStorageProvider storageProvider, IAppHub appHub)
        {
            SoftwareDefaults = softwareDefaults ?? throw new ArgumentNullException("softwareDefaults");
            StorageProvider = storageProvider ?? throw new ArgumentNullException("storageProvider");
            AppHub = appHub ?? throw new ArgumentNullException("appHub");
        }

        /// <summary>
        /// Null until RecoveryRequired is first read; after that it holds the cached answer.
        /// </summary>
        bool? _recoveryRequired;
        public bool RecoveryRequired
        {
            get
            {
                if (!_recoveryRequired.HasValue)
                {
                    // Element 0 is the program path, so args[1] is the first real argument. The
                    // result is true only when that argument equals the configured recovery
                    // argument.
                    var args = Environment.GetCommandLineArgs();
                    _recoveryRequired = args.Length > 1 && args[1] == SoftwareDefaults.Arguments.Recovery;
                }
                return _recoveryRequired.Value;
            }
        }

        public void SaveData(Libraries.Interfaces.IEngine engine)
        {
            if (engine == null)
                throw new ArgumentNullException("engine");

            try
            {
                // The folder is named after the current time as a file time written in invariant
                // culture. The name therefore holds only digits and can be parsed back with
                // long.TryParse in DeleteOldRecovery.
                var folderPath = StorageProvider.GetFolderPath(SoftwareDefaults.DataRecoveryPath, DateTime.Now.ToFileTime().ToString(System.Globalization.CultureInfo.InvariantCulture));

                var info = new DataRecoveryInfo();
                info.ProjectPath = engine.Analyzer.Project.Path;
                info.IsProjectChanged = engine.Analyzer.Project.IsChanged;
                info.Created = DateTime.Now;

                var projectFilePath = GetProjectPath(folderPath);
                engine.SaveProjectAs(projectFilePath);

                // The data file is skipped for empty data, and RecoverData counts a missing data
                // file as recovered.
                if (!engine.Analyzer.Data.Empty)
                {
                    var dataFilePath = GetDataPath(folderPath);
                    engine.SaveDataAs(dataFilePath);
                }

                // The info file is written last, so a save that fails earlier leaves a folder that
                // RecoverData rejects for lacking info.
                using (var writer = new StreamWriter(GetInfoPath(folderPath)))
                {
                    DataRecoveryInfoSerializer.Serialize(writer, info);
                    writer.Close();
                }

            }
            catch
            {
                // Any failure is swallowed apart from breaking into an attached debugger, so only
                // the null check above reaches the caller.
                Common.AppHelper.BreakAttachedDebugger();
            }
        }

        public void DeleteOldRecovery()
        {
            try
            {
                foreach (var dir in Directory.GetDirectories(StorageProvider.GetFolderPath(SoftwareDefaults.DataRecoveryPath)))
                {
                    // Folders whose name is not a number are skipped. A numeric name is read as a
                    // file time and converted to local time.
                    if (long.TryParse(Path.GetFileName(dir), out long fileTime))
                    {
                        var folderTime = DateTime.FromFileTime(fileTime);
                        // Example: a folder saved eight days ago is more than seven days old, so
                        // it is deleted together with its contents.
                        if (DateTime.Now - folderTime > TimeSpan.FromDays(7))
                            Directory.Delete(dir, true);
                    }
                }
            }
            catch
            {
                // An exception ends the loop, so the remaining folders are left for the next call.
                Common.AppHelper.BreakAttachedDebugger();
            }
        }

        public DataRecoveryStatus RecoverData(Libraries.Interfaces.IEngine engine)
        {
            if (engine == null)
                throw new ArgumentNullException("engine");

            try
            {
                // Names are compared as strings, which matches time order only while the file-time
                // names have the same number of digits.
                var lastDir = Directory.GetDirectories(StorageProvider.GetFolderPath(SoftwareDefaults.DataRecoveryPath))
                    .OrderByDescending(i => i)
                    .FirstOrDefault();

                if (lastDir == null)
                    return DataRecoveryStatus.Fail;

                var infoPath = GetInfoPath(lastDir);
                DataRecoveryInfo info = null;
                // FileShare.ReadWrite lets the file open even while another handle has it open for
                // writing.
                if (File.Exists(infoPath))
                {
                    using (var reader = new StreamReader(File.Open(infoPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    {
                        info = (DataRecoveryInfo)DataRecoveryInfoSerializer.Deserialize(reader);
                    }
                }
                if (info == null)
                    return DataRecoveryStatus.Fail;

                var projectPath = GetProjectPath(lastDir);
                var projectRecovered = false;
                if (File.Exists(projectPath))
                {
                    var project = engine.LoadProject(projectPath, out bool isEmpty);
                    // An incompatible or empty project counts as not recovered, and its file is
                    // left in place.
                    if (!project.IsCompatible(SoftwareDefaults))
                        project = null;
                    if (project != null && !isEmpty)
                    {
                        projectRecovered = true;
                        // The original path and changed flag come from the info file, so the
                        // project is not tied to the recovery copy.
                        project.IsChanged = info.IsProjectChanged;
                        project.Path = info.ProjectPath;
                        // ChangeProject runs through AppHub.Invoke at normal dispatcher priority,
                        // while ChangeData below is called directly.
                        AppHub.Invoke(() => engine.Analyzer.ChangeProject(project), DispatcherPriority.Normal);
                        File.Delete(projectPath);
                    }
                }
                else
                {
                    // No project file means there is nothing to restore, which counts as
                    // recovered.
                    projectRecovered = true;
                }


                var dataRecovered = false;
                var dataPath = GetDataPath(lastDir);
                if (File.Exists(dataPath))
                {
                    var data = engine.LoadData(dataPath);
                    if (data != null)
                    {
                        // Data that needs a newer program version aborts with Fail at once and
                        // leaves the info and data files behind. A project applied above stays
                        // applied.
                        if (data.MinVersion > SoftwareDefaults.ProductVersion)
                            return DataRecoveryStatus.Fail;
                        dataRecovered = true;
                        engine.Analyzer.ChangeData(data, false, true);
                        File.Delete(dataPath);
                    }
                }
                else
                {
                    dataRecovered = true;
                }

                // Once the info file is gone, this folder fails any later recovery even if files
                // remain. The folder itself is deleted only when it is empty.
                File.Delete(infoPath);

                if (Directory.GetFiles(lastDir).Length == 0)
                    Directory.Delete(lastDir, true);

                // Example: a restored project with no data file gives Success, and a rejected
                // project with loaded data gives Partly.
                if (projectRecovered && dataRecovered)
                    return DataRecoveryStatus.Success;

                if (projectRecovered || dataRecovered)
                    return DataRecoveryStatus.Partly;

                return DataRecoveryStatus.Fail;
            }
            catch
            {
                Common.AppHelper.BreakAttachedDebugger();
                return DataRecoveryStatus.Fail;
            }
        }
        #endregion

        #region >>> Helpers <<<

        string GetProjectPath(string folderPath)
        {
            return Path.Combine(folderPath, "project.app.xml");
        }

        string GetDataPath(string folderPath)
        {
            return Path.Combine(folderPath, "data.app.xml");
        }

        string GetInfoPath(string folderPath)
        {
            return Path.Combine(folderPath, "info.app.xml");
        }
        #endregion
    }
}

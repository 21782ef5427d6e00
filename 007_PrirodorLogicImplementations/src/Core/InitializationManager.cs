/*
 * Keeps a persistent list of files that failed during initialization. When a file cannot be loaded
 * or is older than a required version, it is moved into a folder named after a fresh Guid under
 * the init-error storage folder, and an entry is added to an in-memory collection. The constructor
 * reads earlier entries back from a log file, so errors survive restarts. Each change rewrites the
 * whole log from the collection, so the collection decides what the file holds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Common;
using Common.Res;
using MoreLinq;

namespace Prirodor.Logic.Implementations.Core
{
    public sealed class InitializationManager : IInitializationManager
    {
        private readonly ObservableCollection<InitializationError> errors;
        private readonly IStorageProvider storageProvider;

        public ObservableCollection<InitializationError> Errors => errors;

        /// <summary>
        /// True when at least one loaded or added entry reports IsNew.
        /// </summary>
        public bool HasNewErrors => errors.Any(i => i.IsNew);

        public InitializationManager(IStorageProvider storageProvider)
        {
            errors = new ObservableCollection<InitializationError>();
            this.storageProvider = storageProvider ?? throw new ArgumentNullException(nameof(storageProvider));

            // The log is read only after storageProvider is assigned, because ErrorsFilePath needs
            // it to resolve the path.
            InitializationError[] existing = ReadLog();
            errors.AddRange(existing);
        }

        public void InvalidFile(InitializationSource source, string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(path));
            }

            // A path that no longer exists is ignored silently: nothing is recorded and nothing is
            // moved.
            if (!File.Exists(path))
            {
                return;
            }

            // A new Guid per error gives each moved file its own folder, so two bad files with the
            // same name do not collide.
            Guid id = Guid.NewGuid();
            string newPath = ConstructNewPath(id, path);
            string message = string.Format(CommonResources.InitializationManager_Text_CantLoadFile, Path.GetFileName(path));
            InitializationError error = new InitializationError(id, source, message, newPath);

            // The entry joins the collection before the move, so it is included when WriteLog
            // rewrites the log.
            errors.Add(error);
            File.Move(path, newPath);
            WriteLog();
        }

        /// <summary>
        /// Same flow as InvalidFile; only the message differs, adding minVersion to the file name.
        /// </summary>
        public void InvalidFileVersion(InitializationSource source, string path, Version minVersion)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(path));
            }

            if (!File.Exists(path))
            {
                return;
            }

            Guid id = Guid.NewGuid();
            string newPath = ConstructNewPath(id, path);
            string message = string.Format(CommonResources.InitializationManager_Text_MinimumVersion, Path.GetFileName(path), minVersion);
            InitializationError error = new InitializationError(id, source, message, newPath);

            errors.Add(error);
            File.Move(path, newPath);
            WriteLog();
        }

        public void BackupFile(ITaskWorkerFactory taskWorkerFactory, InitializationError error, Action finishAction)
        {
            if (taskWorkerFactory == null)
            {
                throw new ArgumentNullException(nameof(taskWorkerFactory));
            }

            if (error == null)
            {
                throw new ArgumentNullException(nameof(error));
            }

            if (string.IsNullOrEmpty(error.FilePath))
            {
                throw new ArgumentException("File path is null or empty.");
            }

            // The work lambda receives p, the target path the user picked in the save dialog.
            taskWorkerFactory.Create(CommonResources.Title_InitializationErrors, TaskWorkerAction.None)
                             .SaveFileDialog(LocationGroup.InitializationBackupFile, CommonResources.FileDialog_SaveFileAs, DialogFilters.All, Path.GetFileName(error.FilePath))
                             .DoWork((w, p) =>
                             {
                                 // Removed first so the log written afterwards no longer lists
                                 // this error.
                                 errors.Remove(error);

                                 // File.Move does not overwrite an existing target, so a file
                                 // already at p is deleted first.
                                 if (File.Exists(p))
                                 {
                                     File.Delete(p);
                                 }

                                 File.Move(error.FilePath, p);

                                 // The per-error folder is deleted only after its file has been
                                 // moved out.
                                 ClearError(error);
                                 WriteLog();
                             })
                             .OnFinish(args => finishAction?.Invoke())
                             .SelectInFileExplorer()
                             .Run();
        }

        public void ClearLog()
        {
            // Folders are deleted while the entries still exist, because ClearError needs each
            // entry's Id.
            errors.ForEach(ClearError);
            errors.Clear();
            WriteLog();
        }

        private void ClearError(InitializationError e)
        {
            // Deletes the error's folder and everything in it; Directory.Delete throws if the
            // folder does not exist.
            Directory.Delete(storageProvider.GetFolderPath(Constants.FolderInitError, e.Id.ToString()), true);
        }

        private InitializationError[] ReadLog()
        {
            // Lines for which Parse returns null are dropped, so they are lost on the next
            // WriteLog.
            InitializationError[] result = File.ReadAllLines(ErrorsFilePath)
                                               .Select(InitializationError.Parse)
                                               .Where(i => i != null)
                                               .ToArray();

            return result;
        }

        private void WriteLog()
        {
            string filePath = ErrorsFilePath;
            string[] lines = errors.Select(i => i.Serialize()).ToArray();

            // Overwrites the file with one line per error; an empty collection leaves an empty
            // file.
            File.WriteAllLines(filePath, lines);
        }

        private string ConstructNewPath(Guid id, string filePath)
        {
            // For example, an error id and "data.xml" give data.xml inside the folder named after
            // that id.
            string rootDir = storageProvider.GetFolderPath(Constants.FolderInitError, id.ToString());
            string name = Path.GetFileName(filePath);
            return Path.Combine(rootDir, name);
        }

        private string ErrorsFilePath
        {
            get
            {
                string path = storageProvider.GetFilePath(Constants.FileInitError, Constants.FolderInitError);

                // Creating an empty file here lets ReadAllLines on a first start return no lines
                // instead of failing.
                if (!File.Exists(path))
                {
                    File.WriteAllBytes(path, new byte[0]);
                }

                return path;
            }
        }
    }
}

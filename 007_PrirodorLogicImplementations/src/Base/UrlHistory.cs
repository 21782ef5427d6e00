/*
 * Keeps URL history per group in text files inside a storage folder. Each group has one file,
 * named after the group's integer value plus ".txt", with one URL per line. Initialize loads the
 * existing files into a dictionary cache and reports any file it cannot use to the initialization
 * manager. Add, Remove and clearing work on the cached list, or on a fresh empty one, and then
 * rewrite the whole file. Saving is also what places a group seen for the first time into the
 * cache.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.App;
using Prirodor.Base.Controls;
using Prirodor.Base.IO;

namespace Prirodor.Logic.Implementations.Base
{
    public class UrlHistory : IUrlHistory
    {
        private readonly Dictionary<UrlHistoryGroup, UrlHistoryFile> _historyFiles;
        private readonly string _historyFolder;
        private readonly IInitializationManager _initializationManager;

        public event EventHandler Cleared;

        public UrlHistory(IStorageProvider storageProvider, IInitializationManager initializationManager)
        {
            _historyFiles = new Dictionary<UrlHistoryGroup, UrlHistoryFile>();

            _initializationManager = initializationManager;
            if (initializationManager == null) throw new ArgumentNullException(nameof(initializationManager));

            var historyFolder = storageProvider?.GetFolderPath(StorageFolderTypes.UrlHistory);
            // The folder is null either when no provider is given or when the provider returns no
            // path; both cases are reported against storageProvider.
            if (historyFolder == null) throw new ArgumentNullException(nameof(storageProvider));

            _historyFolder = historyFolder;
        }

        public void Initialize()
        {
            var files = Directory.GetFiles(_historyFolder, "*.txt");
            foreach (var file in files)
            {
                // Only names that parse as an integer are accepted, so "3.txt" maps to group 3 and
                // "notes.txt" is reported as invalid.
                if (!int.TryParse(Path.GetFileNameWithoutExtension(file), out int index))
                {
                    _initializationManager.InvalidFile(InitializationSource.UrlHistory, file);
                    continue;
                }

                // The cast accepts any integer, including values that match no named group.
                var group = (UrlHistoryGroup)index;

                var historyFile = LoadHistoryFile(group, file);
                if (historyFile == null)
                {
                    _initializationManager.InvalidFile(InitializationSource.UrlHistory, file);
                    continue;
                }

                // Names such as "1" and "01" parse to the same group, and Dictionary.Add throws
                // when that group is already present.
                _historyFiles.Add(group, historyFile);
            }
        }

        public string[] GetItems(UrlHistoryGroup group)
        {
            return GetHistoryFile(group).Urls;
        }

        public void Add(UrlHistoryGroup group, string url)
        {
            var history = GetHistoryFile(group);
            history.AddOrUpdate(url);
            SaveHistoryFile(history);
        }

        public void Remove(UrlHistoryGroup group, string url)
        {
            var history = GetHistoryFile(group);
            history.Remove(url);
            SaveHistoryFile(history);
        }

        public void ClearAll()
        {
            // Every group here is already cached, so SaveHistoryFile adds nothing, and the
            // dictionary is not changed while it is being enumerated.
            foreach (var pair in _historyFiles) ClearGroup(pair.Key);

            // The files stay on disk as empty files, and later lookups start again from fresh
            // empty lists.
            _historyFiles.Clear();

            // Cleared is raised with a null sender.
            OnCleared();
        }

        private void ClearGroup(UrlHistoryGroup group)
        {
            var history = GetHistoryFile(group);
            history.Clear();
            SaveHistoryFile(history);
        }

        private UrlHistoryFile GetHistoryFile(UrlHistoryGroup group)
        {
            // A missing group gets a new instance that is not cached, so reads return an empty
            // array and the instance is stored only once it is saved.
            if (!_historyFiles.TryGetValue(group, out UrlHistoryFile file))
                return new UrlHistoryFile(group);

            return file;
        }

        private UrlHistoryFile LoadHistoryFile(UrlHistoryGroup group, string path)
        {
            try
            {
                // ReadAllLines gives one entry per line, and blank lines become empty strings.
                return new UrlHistoryFile(group)
                {
                    Urls = File.ReadAllLines(path)
                };
            }
            catch
            {
                // Any read failure becomes null, which Initialize reports as an invalid file.
                return null;
            }
        }

        private void SaveHistoryFile(UrlHistoryFile historyFile)
        {
            if (historyFile == null) throw new ArgumentNullException(nameof(historyFile));

            if (!_historyFiles.Keys.Contains(historyFile.Group))
                _historyFiles.Add(historyFile.Group, historyFile);

            // The entire file is overwritten with the current list every time.
            File.WriteAllLines(GetFilePath(historyFile.Group), historyFile.Urls);
        }

        private string GetFilePath(UrlHistoryGroup group)
        {
            return Path.Combine(_historyFolder, (int)group + ".txt");
        }

        private void OnCleared()
        {
            Cleared?.Invoke(null, EventArgs.Empty);
        }
    }
}

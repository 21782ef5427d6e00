/*
 * Keeps an in-memory collection of XML files of type T that live in one storage folder.
 * InitializeManager must run once first: it loads every file with the given extension, drops
 * unreadable or too-new ones, and reports them through the initialization manager. After that,
 * save, reload and delete map each object to a path through CreatePath and keep Instances in step
 * with the disk. Subclasses hook in through the Pre/Post and SetupLoadedFile virtuals.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.UI;
using Common;

namespace Prirodor.Base.Model
{
    public abstract class AppXmlFileManager<T> where T : AppXmlFile, new()
    {
        private string pathFolder;

        private readonly ISoftwareDefaults softwareDefaults;
        private readonly IDialogHelper dialogHelper;
        protected readonly InitializationSource InitializationSource;

        protected readonly XmlSerializer Serializer;
        protected readonly ObservableCollection<T> Instances;
        protected readonly string ExtensionFilter;
        protected readonly string DirectoryName;

        /// <summary>
        /// Must give the same path for an object each time it is called, or reload and delete will
        /// miss the file that was saved.
        /// </summary>
        protected abstract string CreatePath(T obj);

        public bool Initialized { get; protected set; }

        protected string PathFolder => pathFolder;

        protected AppXmlFileManager(ISoftwareDefaults softwareDefaults, IDialogHelper dialogHelper, string extensionFilter, string directoryName, InitializationSource source)
        {
            Instances = new ObservableCollection<T>();
            this.softwareDefaults = softwareDefaults ?? throw new ArgumentNullException(nameof(softwareDefaults));
            this.dialogHelper = dialogHelper ?? throw new ArgumentNullException(nameof(dialogHelper));
            ExtensionFilter = extensionFilter;
            DirectoryName = directoryName;
            InitializationSource = source;
            // One serializer for T, built once and shared by every load and save.
            Serializer = new XmlSerializer(typeof (T));
        }

        protected virtual void ReloadObject(T obj)
        {
            if (!Initialized)
                throw new NotInitializedException();
            if (obj == null)
                throw new ArgumentNullException(nameof(obj));
            // Objects the manager does not track are ignored, with no exception.
            if (!Instances.Contains(obj))
                return;

            PreReloadObject(obj);

            var path = CreatePath(obj);
            var item = LoadFile(path);

            // A file on disk that became too new is skipped silently, and obj keeps its old
            // values. PostReloadObject does not run in that case.
            if (!item.IsCompatible(softwareDefaults))
            {
                return;
            }

            // Copies every public settable non-indexed property from the fresh copy into the
            // existing instance, so references held in Instances or bindings stay valid and the
            // setters raise change events.
            foreach (var p in typeof (T).GetProperties())
            {
                if (p.GetIndexParameters().Length == 0 && p.GetSetMethod() != null)
                {
                    var val = p.GetValue(item);
                    p.SetValue(obj, val);
                }
            }

            PostReloadObject(obj);
        }

        protected virtual void PreReloadObject(T obj)
        {
        }

        protected virtual void PostReloadObject(T obj)
        {
        }

        protected virtual void SaveObject(T obj)
        {
            if (!Initialized)
                throw new NotInitializedException();
            if (obj == null)
                throw new ArgumentNullException(nameof(obj));
            // This check runs before any hook or disk write, so an object it rejects is neither
            // written nor added to Instances.
            ReflectionHelper.ThrowOnErrors(obj, nameof(obj));

            PreSaveObject(obj);

            var path = CreatePath(obj);
            SaveFile(path, obj);
            // New objects become tracked only after their file is written. A failing write throws
            // before the Add.
            if (!Instances.Contains(obj))
                Instances.Add(obj);

            PostSaveObject(obj);
        }

        protected virtual void PreSaveObject(T obj)
        {
        }

        protected virtual void PostSaveObject(T obj)
        {
        }

        protected virtual void DeleteObject(T obj)
        {
            if (!Initialized)
                throw new NotInitializedException();
            if (obj == null)
                throw new ArgumentNullException(nameof(obj));
            var path = CreatePath(obj);
            // Deletion works without the file existing. The object is untracked either way.
            if (File.Exists(path))
                File.Delete(path);
            if (Instances.Contains(obj))
                Instances.Remove(obj);
        }

        protected void InitializeManager(IStorageProvider storageProvider, IInitializationManager initializationManager)
        {
            if (initializationManager == null)
                throw new ArgumentNullException(nameof(initializationManager));
            if (Initialized)
                throw new DuplicateInitializationException();
            // Fails with ArgumentNullException both when no provider is given and when it returns
            // no folder path.
            pathFolder = (storageProvider?.GetFolderPath(DirectoryName)) ?? throw new ArgumentNullException(nameof(storageProvider));

            // The pattern is built from the extension, for example "xml" gives "*.xml".
            foreach (var s in Directory.GetFiles(pathFolder, "*." + ExtensionFilter))
            {
                T obj = LoadFileSafe(s);

                if (obj == null)
                {
                    initializationManager.InvalidFile(InitializationSource, s);
                }
                else if (!obj.IsCompatible(softwareDefaults))
                {
                    initializationManager.InvalidFileVersion(InitializationSource, s, obj.MinVersion);
                }
                else
                {
                    Instances.Add(obj);
                }
            }

            // Set only after the whole folder has loaded. An exception thrown in the loop leaves
            // the manager uninitialized, so it can be called again.
            Initialized = true;
        }

        protected virtual void SetMinVersion(T obj)
        {
            if (obj == null)
                throw new ArgumentNullException(nameof(obj));
            obj.MinVersion = softwareDefaults.MinVersion;
        }

        /// <summary>
        /// Any failure, whether I/O, bad XML or an exception from SetupLoadedFile, becomes null.
        /// InitializeManager reports that null as an invalid file.
        /// </summary>
        protected virtual T LoadFileSafe(string fileName)
        {
            T obj;
            try
            {
                obj = LoadFile(fileName);
            }
            catch
            {
                obj = null;
            }
            return obj;
        }

        protected virtual T LoadFile(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName))
                throw new ArgumentNullOrWhiteSpaceException(nameof(fileName));

            // FileShare.ReadWrite lets the file be read while another process has it open for
            // writing.
            using (var reader = new StreamReader(File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                var obj = (T)Serializer.Deserialize(reader);
                // The subclass hook runs on every freshly deserialized object, including the
                // temporary copy made by ReloadObject.
                SetupLoadedFile(obj);
                return obj;
            }
        }

        protected virtual void SetupLoadedFile(T obj)
        {
        }

        /// <summary>
        /// Returns false instead of throwing. The exception message is shown to the user unless
        /// showErrorDialog is false.
        /// </summary>
        protected virtual bool SaveFileSafe(string fileName, T obj, bool showErrorDialog = true)
        {
            try
            {
                SaveFile(fileName, obj);
                return true;
            }
            catch (Exception ex)
            {
                if (showErrorDialog)
                    dialogHelper.ShowError(ex.Message);
                return false;
            }
        }

        protected virtual void SaveFile(string fileName, T obj)
        {
            if (string.IsNullOrWhiteSpace(fileName))
                throw new ArgumentNullOrWhiteSpaceException(nameof(fileName));

            // The StreamWriter overwrites any existing file at the path.
            using (var writer = new StreamWriter(fileName))
            {
                // Both versions are stamped onto the live object before it is serialized. The
                // in-memory object therefore carries the current ProductVersion and MinVersion
                // even when the write fails.
                SetMinVersion(obj);
                obj.Version = softwareDefaults.ProductVersion;
                Serializer.Serialize(writer, obj);
                writer.Close();
            }
        }
    }
}

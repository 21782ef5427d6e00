/*
 * Keeps an in-memory history of export settings, stored as one XML file per record in the storage
 * provider's "Export" folder and named by the record's Id. Initialize must run first: it sets the
 * folder path and loads every readable, version-compatible file, reporting the rest to the
 * initialization manager. Save replaces any stored record with the same export type and target
 * type, writes the new one and adds it to the collection. Lookups filter the collection by export
 * type and return clones, so callers can edit results without altering the history.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Prirodor.Base.App;
using Prirodor.Base.Export;
using Prirodor.Base.IO;

namespace Prirodor.Logic.Implementations.Base
{
    public class ExportHistoryManager : IExportHistoryManager
    {
        /// <summary>
        /// Built once in the static constructor and shared by every instance for both reading and
        /// writing ExportInfo files.
        /// </summary>
        private static readonly XmlSerializer XmlSerializer;

        /// <summary>
        /// Holds records of every export type; BaseHistory narrows it to one type.
        /// </summary>
        private readonly ObservableCollection<ExportInfo> collection = new ObservableCollection<ExportInfo>();
        /// <summary>
        /// Set only by Initialize, so GetPath, and with it Save, depends on Initialize having run.
        /// </summary>
        private string path;
        private readonly ISoftwareDefaults softwareDefaults;
        private readonly IStorageProvider storageProvider;
        private readonly IInitializationManager initializationManager;

        static ExportHistoryManager()
        {
            XmlSerializer = new XmlSerializer(typeof(ExportInfo));
        }

        public ExportHistoryManager(ISoftwareDefaults softwareDefaults, IStorageProvider storageProvider, IInitializationManager initializationManager)
        {
            this.softwareDefaults = softwareDefaults ?? throw new ArgumentNullException(nameof(softwareDefaults));
            this.storageProvider = storageProvider ?? throw new ArgumentNullException(nameof(storageProvider));
            this.initializationManager = initializationManager ?? throw new ArgumentNullException(nameof(initializationManager));
        }

        public void Initialize()
        {
            path = storageProvider.GetFolderPath("Export");

            // Every file in the folder is tried, whatever its extension.
            foreach (var filePath in Directory.GetFiles(path))
            {
                // Null means the file could not be opened or deserialized.
                var info = TryLoadFile(filePath);

                // skip corrupted file
                if (info == null)
                {
                    initializationManager.InvalidFile(InitializationSource.ExportHistory, filePath);
                    continue;
                }

                // skip files with wrong version
                if (!info.IsCompatible(softwareDefaults))
                {
                    initializationManager.InvalidFileVersion(InitializationSource.ExportHistory, filePath, info.MinVersion);
                    continue;
                }

                collection.Add(info);
            }
        }

        public void Save(ExportInfo exportInfo)
        {
            if (exportInfo == null)
                throw new ArgumentNullException(nameof(exportInfo));

            // Data table exports are never written to the history.
            if (exportInfo.IsDataTable) return;

            // SingleOrDefault throws InvalidOperationException if two stored records of this
            // export type share the target type.
            var existingExportInfo = BaseHistory(exportInfo.ExportType).SingleOrDefault(i => i.TargetType == exportInfo.TargetType);
            // If the match is the same object as exportInfo, it is removed here and added back at
            // the end of the method.
            if (existingExportInfo != null)
                DeleteExportInfo(existingExportInfo); //remove it from collection and harddrive

            // export record doesn't exist yet
            if (exportInfo.Id == Guid.Empty)
                exportInfo.Id = Guid.NewGuid();

            // LastUpdate decides which record counts as the latest in GetExportInfo, GetSettings
            // and GetLastExportInfo.
            exportInfo.LastUpdate = DateTime.Now;

            // The file name comes from Id, so Id has to be set before this line.
            using (var sw = new StreamWriter(GetPath(exportInfo)))
            {
                // The version stamps are set on the caller's object, so it carries them after Save
                // returns.
                exportInfo.Version = softwareDefaults.ProductVersion;
                exportInfo.MinVersion = softwareDefaults.MinVersion;
                XmlSerializer.Serialize(sw, exportInfo);
                sw.Close();
            }

            //add new export settings to collection
            if (!collection.Contains(exportInfo))
                collection.Add(exportInfo);
        }

        /// <summary>
        /// Looks for an exact target match first, then the latest record of the same format, then
        /// defaults. Example: asking for Excel for a new type when only a Csv record exists finds
        /// neither, so fresh Excel settings are created.
        /// </summary>
        public ExportInfo GetExportInfo(ExportType exportType, Type targetType, ExportFormat format = ExportFormat.Excel)
        {
            if (targetType == null)
                throw new ArgumentNullException(nameof(targetType));

            var history = BaseHistory(exportType).ToArray();
            var existing = history.SingleOrDefault(i => i.TargetType == targetType);
            if (existing != null) return existing.Clone();

            var latestOfFormat = history
                .Where(i => i.Format == format)
                .OrderByDescending(i => i.LastUpdate)
                .FirstOrDefault();

            if (latestOfFormat != null)
            {
                latestOfFormat = latestOfFormat.Clone();
                if (latestOfFormat.ExportType != exportType)
                    latestOfFormat.FormatSettings = GetSettings(exportType, format);
                // Only the target type and property list are replaced, so the other values of the
                // borrowed record carry over.
                latestOfFormat.TargetType = targetType;
                latestOfFormat.Properties = ExportPropertiesHelper.GetByType(targetType);
                return latestOfFormat;
            }


            return GetDefaultExportInfo(exportType, targetType, format, false);
        }

        /// <summary>
        /// With createSettings true the settings are always new; otherwise a clone of the latest
        /// stored settings of that format is used when one exists.
        /// </summary>
        public ExportInfo GetDefaultExportInfo(ExportType exportType, Type targetType, ExportFormat format, bool createSettings)
        {
            return new ExportInfo
            {
                TargetType = targetType,
                Format = format,
                FormatSettings = createSettings ? CreateSettings(exportType, format) : GetSettings(exportType, format),
                ExportType = exportType,
                Properties = ExportPropertiesHelper.GetByType(targetType)
            };
        }

        public ExportFormatSettings GetSettings(ExportType exportType, ExportFormat format)
        {
            var latestOfFormat = BaseHistory(exportType)
                .Where(i => i.Format == format)
                .OrderByDescending(i => i.LastUpdate)
                .FirstOrDefault();

            return latestOfFormat != null ? latestOfFormat.FormatSettings.Clone() : CreateSettings(exportType, format);
        }

        /// <summary>
        /// Object exports support Excel and Xml only; other export types support Excel, Csv and
        /// Xml. Any other combination, such as Object with Csv, throws ArgumentOutOfRangeException.
        /// </summary>
        public ExportFormatSettings CreateSettings(ExportType exportType, ExportFormat format)
        {
            if (exportType == ExportType.Object)
            {
                switch (format)
                {
                    case ExportFormat.Excel:
                        return new ObjectExcelExportSettings();
                    case ExportFormat.Xml:
                        return new ObjectXmlExportSettings();
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            switch (format)
            {
                case ExportFormat.Excel:
                    return new CollectionExcelExportSettings();
                case ExportFormat.Csv:
                    return new CollectionCsvExportSettings();
                case ExportFormat.Xml:
                    return new CollectionXmlExportSettings();
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public ExportInfo GetLastExportInfo(ExportType exportType)
        {
            // Returns null when no record of this export type exists.
            return BaseHistory(exportType).OrderByDescending(i => i.LastUpdate).FirstOrDefault()?.Clone();
        }

        #region Private

        /// <summary>
        /// Removes both the file and the in-memory record; either may already be missing.
        /// </summary>
        private void DeleteExportInfo(ExportInfo exportInfo)
        {
            if (exportInfo == null)
                throw new ArgumentNullException(nameof(exportInfo));

            var filePath = GetPath(exportInfo);

            if (File.Exists(filePath))
                File.Delete(filePath);

            if (collection.Contains(exportInfo))
                collection.Remove(exportInfo);
        }

        private System.Collections.Generic.IEnumerable<ExportInfo> BaseHistory(ExportType exportType)
        {
            // The query is deferred and reads the collection when enumerated, which is why
            // GetExportInfo materializes it with ToArray before querying it twice.
            return collection.Where(i => i.ExportType == exportType);
        }

        private ExportInfo TryLoadFile(string filepath)
        {
            try
            {
                // FileShare.ReadWrite lets the file be read while another handle has it open for
                // writing.
                using (TextReader textReader = new StreamReader(File.Open(filepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    return (ExportInfo)XmlSerializer.Deserialize(textReader);
            }
            catch
            {
                // Any exception, including access or XML errors, becomes null, which Initialize
                // reports as an invalid file.
                return null;
            }
        }

        private string GetPath(ExportInfo exportInfo)
        {
            if (exportInfo == null)
                throw new ArgumentNullException(nameof(exportInfo));

            return Path.Combine(path, exportInfo.Id + ".xml");
        }

        #endregion
    }
}

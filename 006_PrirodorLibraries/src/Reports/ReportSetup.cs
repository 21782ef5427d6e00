/*
 * Packs a report's identity and its settings into one zip file and rebuilds them from it. Save
 * writes two XML entries, info.xml and settings.xml. Load accepts exactly two entries, picks the
 * target by entry name, and then normalizes the settings' page size through ValidateSettings.
 * Create builds a fresh setup from a report plugin's identifier, and the public constructor stamps
 * a new ReportSetupInfo. Info and Settings can only be replaced inside the class, so outside code
 * obtains them through the constructor, Load or Create.
 */
using Prirodor.API.Reports;
using Prirodor.Libraries.Plugins;
using Prirodor.Libraries.Properties;
using Prirodor.Libraries.Reports.Settings;
using Common;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Prirodor.Libraries.Reports
{
    public sealed class ReportSetup
    {
        #region Properties
        private ReportSetupInfo info = null;
        public ReportSetupInfo Info
        {
            get
            {
                return info;
            }
            // The private setter lets Load fill Info after building an empty instance through the
            // private constructor.
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private set
            {
                info = value;
            }
        }

        private ReportSettings settings = null;
        public ReportSettings Settings
        {
            get
            {
                return settings;
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private set
            {
                settings = value;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private ReportSetup() : base()
        {
            // Do nothing
        }

        /// <summary>
        /// Create instance
        /// </summary>
        /// <param name="reportId">Report's identifier</param>
        /// <param name="settings">Report's settings</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public ReportSetup(string reportId, ReportSettings settings) : base()
        {
            // ReportSetupInfo's constructor records the current local time as LastUsed, and Save
            // writes that time unchanged.
            Info = new ReportSetupInfo(reportId);
            Settings = settings;
        }
        #endregion

        #region Functions
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Save(string filePath)
        {
            // ZipArchiveMode.Create opens the file as a new file and fails if one already exists,
            // so any earlier file at this path is removed first.
            if (File.Exists(filePath))
                File.Delete(filePath);
            using (ZipArchive zip = ZipFile.Open(filePath, ZipArchiveMode.Create))
            {
                FileSystemHelper.CreateEntry(zip, "info.xml", ReflectionHelper.SerializeObject<ReportSetupInfo>(Info));
                FileSystemHelper.CreateEntry(zip, "settings.xml", ReflectionHelper.SerializeObject<ReportSettings>(Settings));
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ReportSetup Load(string filePath)
        {
            // The private constructor leaves Info and Settings null; the entries read below fill
            // them.
            ReportSetup setup = new ReportSetup();
            using (ZipArchive zip = ZipFile.OpenRead(filePath))
            {
                // Only the entry count is checked here: a file with one or three entries throws,
                // while an entry with neither expected name is passed over by the loop and its
                // property stays null.
                if (zip.Entries.Count != 2)
                    throw new Exception(Resources.ExceptionReport);
                // Sorting by name visits info.xml before settings.xml, so the read order does not
                // depend on how the archive stores its entries.
                foreach (ZipArchiveEntry entry in zip.Entries.OrderBy(i => i.FullName))
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // Each entry is copied whole into memory and read as text before it is
                        // deserialized.
                        FileSystemHelper.Extract(entry, ms);
                        using (TextReader tr = new StreamReader(ms))
                        {
                            string str = tr.ReadToEnd();
                            if (entry.FullName.Equals("settings.xml"))
                            {
                                setup.Settings = ReflectionHelper.DeserializeObject<ReportSettings>(str);
                                // Validation runs straight after deserialization, so the page size
                                // and IsChanged are normalized before the caller sees the setup; a
                                // null result throws here.
                                ValidateSettings(setup.Settings);
                            }
                            else if (entry.FullName.Equals("info.xml"))
                                setup.Info = ReflectionHelper.DeserializeObject<ReportSetupInfo>(str);
                        }
                    }
                }
            }
            return setup;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ReportSetup Create(PluginWrapper<ReportPlugin> report, ReportSettings settings = null)
        {
            // A missing settings object is replaced by a new ReportSettings. The nested
            // initializer then clears Title on that same object, so a caller's settings instance
            // is itself modified.
            return new ReportSetup(report.Metadata.Identifier, settings ?? new ReportSettings()) { Settings = { Title = null } };
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static void ValidateSettings(ReportSettings source)
        {
            if (source == null)
                throw new ArgumentNullException(Resources.ExceptionSettings);
            ReportPageSize pageSize;
            ReportPageSize customPageSize;
            // A missing size falls back to A4. A known size is matched by its Name with a
            // case-sensitive comparison and replaced with the shared predefined instance, with
            // ReportPageSizes.Custom as the custom choice. For example, a deserialized size with
            // A3's name becomes ReportPageSizes.A3.
            if (source.PageSize == null)
            {
                pageSize = ReportPageSizes.A4;
                customPageSize = ReportPageSizes.Custom;
            }
            else if (source.PageSize.Name.Equals(ReportPageSizes.A4.Name))
            {
                pageSize = ReportPageSizes.A4;
                customPageSize = ReportPageSizes.Custom;
            }
            else if (source.PageSize.Name.Equals(ReportPageSizes.A3.Name))
            {
                pageSize = ReportPageSizes.A3;
                customPageSize = ReportPageSizes.Custom;
            }
            else if (source.PageSize.Name.Equals(ReportPageSizes.Letter.Name))
            {
                pageSize = ReportPageSizes.Letter;
                customPageSize = ReportPageSizes.Custom;
            }
            else if (source.PageSize.Name.Equals(ReportPageSizes.Legal.Name))
            {
                pageSize = ReportPageSizes.Legal;
                customPageSize = ReportPageSizes.Custom;
            }
            else if (source.PageSize.Name.Equals(ReportPageSizes.Statement.Name))
            {
                pageSize = ReportPageSizes.Statement;
                customPageSize = ReportPageSizes.Custom;
            }
            else if (source.PageSize.Name.Equals(ReportPageSizes.Tabloid.Name))
            {
                pageSize = ReportPageSizes.Tabloid;
                customPageSize = ReportPageSizes.Custom;
            }
            else
            {
                // For an unrecognized name, the deserialized size is kept and is passed to
                // ReportPageSizes.Create in place of the standard Custom entry.
                pageSize = source.PageSize;
                customPageSize = pageSize;
            }
            source.PageSize = pageSize;
            source.PageSizes = ReportPageSizes.Create(customPageSize);
            // Cleared last, so a freshly loaded setup reports no pending changes, whatever the
            // assignments above did.
            source.IsChanged = false;
        }
        #endregion
    }
}

/*
 * Records problems met while loading startup data. InvalidFile and InvalidFileVersion each name
 * the InitializationSource a bad file belongs to and its path, Errors gathers InitializationError
 * items, and BackupFile works on one of those items.
 */
using System;
using System.Collections.ObjectModel;
using Prirodor.API;
using Prirodor.Base.IO;
using Prirodor.Base.Model;

namespace Prirodor.Base.App
{
    /// <summary>
    /// Values are explicit from 1 to 12, and each XmlEnumValue repeats its member's number. With no
    /// zero member, default(InitializationSource) is 0, which names no source, so an unset value
    /// can be told apart from a real one.
    /// </summary>
    public enum InitializationSource
    {
        /// <summary>
        /// Display names are keys looked up in CommonResources, so each key must exist there or
        /// reading the name fails.
        /// </summary>
        [XmlEnumValue(1)]
        [System.ComponentModel.DataAnnotations.Display(Name = "InitializationSource_PluginPackages", ResourceType = typeof(Common.Res.CommonResources))]
        PluginPackages = 1,

        [XmlEnumValue(2)]
        [System.ComponentModel.DataAnnotations.Display(Name = "InitializationSource_ProjectTemplates", ResourceType = typeof(Common.Res.CommonResources))]
        ProjectTemplates = 2,

        [XmlEnumValue(3)]
        [System.ComponentModel.DataAnnotations.Display(Name = "InitializationSource_SearchEngines", ResourceType = typeof(Common.Res.CommonResources))]
        SearchEngines = 3,

        [XmlEnumValue(4)]
        [System.ComponentModel.DataAnnotations.Display(Name = "InitializationSource_ExportHistory", ResourceType = typeof(Common.Res.CommonResources))]
        ExportHistory = 4,

        [XmlEnumValue(5)]
        [System.ComponentModel.DataAnnotations.Display(Name = "InitializationSource_Settings", ResourceType = typeof(Common.Res.CommonResources))]
        Settings = 5,

        [XmlEnumValue(6)]
        [System.ComponentModel.DataAnnotations.Display(Name = "InitializationSource_ReportsHistory", ResourceType = typeof(Common.Res.CommonResources))]
        ReportsHistory = 6,

        [XmlEnumValue(7)]
        [System.ComponentModel.DataAnnotations.Display(Name = "InitializationSource_UrlHistory", ResourceType = typeof(Common.Res.CommonResources))]
        UrlHistory = 7,

        [XmlEnumValue(8)]
        [System.ComponentModel.DataAnnotations.Display(Name = "InitializationSource_PublicSuffixList", ResourceType = typeof(Common.Res.CommonResources))]
        PublicSuffixList = 8,

        [XmlEnumValue(9)]
        [System.ComponentModel.DataAnnotations.Display(Name = "InitializationSource_FileManager", ResourceType = typeof(Common.Res.CommonResources))]
        FileManager = 9,

        [XmlEnumValue(10)]
        [System.ComponentModel.DataAnnotations.Display(Name = "InitializationSource_DataFilter", ResourceType = typeof(Common.Res.CommonResources))]
        DataFilter = 10,

        [XmlEnumValue(11)]
        [System.ComponentModel.DataAnnotations.Display(Name = "InitializationSource_DetailedFilter", ResourceType = typeof(Common.Res.CommonResources))]
        DetailedFilter = 11,

        [XmlEnumValue(12)]
        [System.ComponentModel.DataAnnotations.Display(Name = "InitializationSource_DnsLists", ResourceType = typeof(Common.Res.CommonResources))]
        DnsLists = 12,
    }
    
    public interface IInitializationManager
    {
        ObservableCollection<InitializationError> Errors { get; }
        bool HasNewErrors { get; }

        void InvalidFile(InitializationSource source, string path);
        /// <summary>
        /// Adds a minVersion to what InvalidFile takes; ISoftwareDefaults exposes MinVersion,
        /// ProjectsMinVersion and DataMinVersion of the same Version type.
        /// </summary>
        void InvalidFileVersion(InitializationSource source, string path, Version minVersion);
        /// <summary>
        /// The caller passes in the ITaskWorkerFactory and a finishAction callback rather than the
        /// manager holding them.
        /// </summary>
        void BackupFile(ITaskWorkerFactory taskWorkerFactory, InitializationError error, Action finishAction);
        void ClearLog();
    }
}

/*
 * Keeps detailed results filters as XML files, one file per filter, through the AppXmlFileManager
 * base. The constructor passes the base the file extension, folder name and initialization source.
 * The public methods forward to base members. PreSaveObject gives a filter without an Id a new
 * Guid, and CreatePath names the filter's file from that Id.
 */
#pragma warning disable 1591

using System;
using System.Collections.ObjectModel;
using System.IO;
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;

namespace Prirodor.Logic.Implementations.Analysis
{
    public sealed class DetailedResultsFilterManager : AppXmlFileManager<DetailedResultsFilter>, IDetailedResultsFilterManager
    {
        #region >>> Fields <<<

        readonly IStorageProvider StorageProvider;
        readonly IInitializationManager InitializationManager;

        public DetailedResultsFilterManager(ISoftwareDefaults softwareDefaults, Prirodor.Base.UI.IDialogHelper dialogHelper, IStorageProvider storageProvider, IInitializationManager initializationManager)
            : base(softwareDefaults, dialogHelper, "dap.xml", "DetailedResultsFilters", InitializationSource.DetailedFilter)
        {
            StorageProvider = storageProvider;
            InitializationManager = initializationManager;
        }
        #endregion

        #region >>> Properties <<<

        /// <summary>
        /// Returns the base Instances collection itself, not a copy.
        /// </summary>
        public ObservableCollection<DetailedResultsFilter> Items { get { return Instances; } }
        #endregion

        #region >>> Methods <<<

        public void Initialize()
        {
            InitializeManager(StorageProvider, InitializationManager);
        }

        public void Save(DetailedResultsFilter item)
        {
            SaveObject(item);
        }

        public void Delete(DetailedResultsFilter item)
        {
            DeleteObject(item);
        }

        protected override void PreSaveObject(DetailedResultsFilter obj)
        {
            // Example: a new filter whose Id is Guid.Empty gets a fresh Guid here, and later saves
            // keep that Guid and so the same file name.
            if (obj.Id == Guid.Empty)
                obj.Id = Guid.NewGuid();
        }

        protected override string CreatePath(DetailedResultsFilter item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            // An empty Id would give every unsaved filter the same file name, so it is rejected.
            if (item.Id == Guid.Empty)
                throw new ArgumentException("item.Id == Guid.Empty", "item");

            // The path is the Guid followed by .dap.xml, inside PathFolder.
            return Path.Combine(PathFolder, item.Id + ".dap.xml");
        }
        #endregion
    }
}

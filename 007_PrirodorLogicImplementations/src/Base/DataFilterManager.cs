/*
 * Manages data filters kept as XML files in a "DataFilters" folder, handing loading, saving and
 * deleting to the AppXmlFileManager base and adding a lookup by target type. Initialize passes the
 * storage and initialization services to the base. The PreSaveObject override gives an unsaved
 * filter a new Guid. CreatePath names each file after that Id.
 */
namespace Prirodor.Logic.Implementations.Base
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.IO;
    using System.Runtime.CompilerServices;

    using Prirodor.Base;
    using Prirodor.Base.App;
    using Prirodor.Base.DataFilters;
    using Prirodor.Base.IO;
    using Prirodor.Base.Model;

    public sealed class DataFilterManager : AppXmlFileManager<DataFilterFile>, IDataFilterManager
    {
        private readonly IStorageProvider storageProvider;
        private readonly IInitializationManager initializationManager;

        public DataFilterManager(ISoftwareDefaults softwareDefaults, Prirodor.Base.UI.IDialogHelper dialogHelper, IStorageProvider storageProvider, IInitializationManager initializationManager)
            : base(softwareDefaults, dialogHelper, "xml", "DataFilters", InitializationSource.DataFilter)
        {
            this.storageProvider = storageProvider;
            this.initializationManager = initializationManager;
        }

        /// <summary>
        /// Exposes the base's Instances collection itself, so GetForType queries whatever that
        /// collection holds at call time.
        /// </summary>
        internal ObservableCollection<DataFilterFile> Items
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Instances;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Initialize()
        {
            InitializeManager(storageProvider, initializationManager);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(DataFilterFile item)
        {
            SaveObject(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete(DataFilterFile item)
        {
            DeleteObject(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataFilterFile[] GetForType(Type type)
        {
            // Matches the stored Type string exactly against type.FullName, e.g. "My.Ns.Order" for
            // My.Ns.Order, then sorts by Name. Returns a new array, empty when nothing matches.
            return Items.Where(i => i.Type == type.FullName).OrderBy(i => i.Name).ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void PreSaveObject(DataFilterFile obj)
        {
            // Only an empty Id is replaced, so a filter keeps its Id and file name across later
            // saves.
            if (obj.Id == Guid.Empty)
            {
                obj.Id = Guid.NewGuid();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string CreatePath(DataFilterFile item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            // Rejects filters that have not yet received an Id, since the file name is built from
            // it.
            if (item.Id == Guid.Empty)
            {
                throw new ArgumentException("Data filter not saved", "item");
            }
            // Guid.ToString() is safe for the filesystem.
            return Path.Combine(PathFolder, item.Id + ".xml");
        }
    }
}

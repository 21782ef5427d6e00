/*
 * Keeps DNS list definitions as one XML file per item in an application folder, using the
 * AppXmlFileManager base. Initialize notes whether the folder existed before base initialization.
 * On a fresh start, it fills Items with the built-in defaults and saves each one. Saving gives an
 * item a new Id when it has none, and the file path is built from that Id. Loaded files get their
 * return-code parent links rebuilt.
 */
#region Using Directives

using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

using Prirodor.Base;
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Libraries;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Settings;
using Prirodor.Libraries.Web;
using Common;

#endregion

namespace Prirodor.Logic.Implementations.Domains
{
    public class DnsListManager : AppXmlFileManager<DnsListDefinition>, IDnsListManager
    {
        #region Private Fields

        private readonly IStorageProvider m_StorageProvider;
        private readonly IInitializationManager m_InitializeManager;

        #endregion

        public DnsListManager(ISoftwareDefaults softwareDefaults, Prirodor.Base.UI.IDialogHelper dialogHelper, IStorageProvider storageProvider, IInitializationManager initializationManager)
            : base(softwareDefaults, dialogHelper, FileConstants.DnslistFileExtension.TrimStart('.'), "DnsLists", InitializationSource.DnsLists)
        {
            m_StorageProvider = storageProvider;
            m_InitializeManager = initializationManager;
        }

        #region Public Properties

        public ObservableCollection<DnsListDefinition> Items { get { return Instances; } }

        #endregion

        public void Initialize()
        {
            // This is read before InitializeManager runs, so it reflects whether the folder
            // existed before initialization.
            Boolean isFresh = !m_StorageProvider.ExistsFolderPath(this.DirectoryName);
            
            this.InitializeManager(m_StorageProvider, m_InitializeManager);

            if (isFresh)
            {
                // put actual settings to file
                foreach (var item in this.CreateDefault())
                {
                    this.Items.Add(item);
                    this.Save(item);
                }
            }
        }

        public void Reload(DnsListDefinition item)
        {
            this.ReloadObject(item);
        }

        public void Save(DnsListDefinition item)
        {
            this.SaveObject(item);
        }

        public void Delete(DnsListDefinition item)
        {
            this.DeleteObject(item);
        }

        public DnsListDefinition[] CreateDefault()
        {
            var builder = new DefaultDnsListBuilder();
            builder.Build();
            
            // Sorting by list hostname adds and saves the defaults in alphabetical order.
            return builder.List.OrderBy(i => i.List.Hostname).ToArray();
        }

        protected override void SetupLoadedFile(DnsListDefinition obj)
        {
            // Relinks each return code to its owning list after loading, matching what
            // AddReturnCodes does for built-in lists.
            foreach (var rc in obj.List.ReturnCodes)
                rc.Parent = obj.List;
        }

        protected override void PreSaveObject(DnsListDefinition obj)
        {
            // generate new guid for preset that is going to be saved as new
            if (obj.Id == Guid.Empty)
                obj.Id = Guid.NewGuid();
        }

        protected override String CreatePath(DnsListDefinition item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            // Files are named after the Id, so an empty Id is refused instead of giving every
            // unsaved item one shared file name.
            if (item.Id == Guid.Empty)
                throw new ArgumentNotValidException("item");

            // For example, an item with a given Guid maps to that Guid followed by
            // DnslistFileExtension inside PathFolder.
            return Path.Combine(this.PathFolder, item.Id + FileConstants.DnslistFileExtension);
        }
    }
}

/*
 * Keeps the user's list of search engines, with each engine stored as its own XML file named by
 * its Id, and builds search links from them. The base file manager does the loading, saving and
 * deleting. This class adds default entries on first run, assigns Ids and maps each engine to a
 * file path. Initialize must run before Generate, which throws otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Settings;
using Common;
using Common.Res;
using Prirodor.Base;
using System.Collections.ObjectModel;
using Application = System.Windows.Forms.Application;

namespace Prirodor.Logic.Implementations.Settings
{
    public sealed class SearchEnginesManager : AppXmlFileManager<SearchEngine>, ISearchEnginesManager
    {
        private readonly IStorageProvider _storageProvider;
        private readonly IInitializationManager _initializationManager;

        public SearchEnginesManager(ISoftwareDefaults softwareDefaults, Prirodor.Base.UI.IDialogHelper dialogHelper, IStorageProvider storageProvider, IInitializationManager initializationManager)
            : base(softwareDefaults, dialogHelper, "xml", "SearchEngines", InitializationSource.SearchEngines)
        {
            _storageProvider = storageProvider;
            _initializationManager = initializationManager;
        }

        /// <summary>
        /// This is the same collection as the base's Instances, not a copy.
        /// </summary>
        public ObservableCollection<SearchEngine> Items
        {
            get { return Instances; }
        }

        public void Initialize()
        {
            // The folder is checked before InitializeManager runs, so defaults are written only
            // when it did not exist beforehand; an existing but empty folder gets no defaults.
            var generateDefaults = !_storageProvider.ExistsFolderPath(this.DirectoryName);

            InitializeManager(this._storageProvider, this._initializationManager);

            if (generateDefaults)
                foreach (var item in this.CreateDefault())
                {
                    // Each default is added to the in-memory collection and saved to its own file,
                    // so later runs find the folder and load these entries instead of recreating
                    // them.
                    this.Items.Add(item);
                    this.Save(item);
                }
        }

        public void Reload(SearchEngine item)
        {
            ReloadObject(item);
        }

        public void Save(SearchEngine item)
        {
            SaveObject(item);
        }

        public void Delete(SearchEngine item)
        {
            DeleteObject(item);
        }

        public GeneratedSearchLink[] Generate(string searchText)
        {
            if (!this.Initialized)
                throw new NotInitializedException();

            if (string.IsNullOrWhiteSpace(searchText))
                throw new ArgumentNullOrWhiteSpaceException("searchText");

            var output = new List<GeneratedSearchLink>();
            // Links come out sorted by engine name, one per engine, and each engine receives the
            // search text as given.
            foreach (var item in this.Items.OrderBy(i => i.Name))
                output.Add(item.CreateLink(searchText));

            return output.ToArray();
        }

        public SearchEngine[] CreateDefault()
        {
            // The defaults carry fixed Ids, so each one maps to the same file name every time.
            // Each Url holds a {0} placeholder for the search text, and the list is returned
            // sorted by name.
            return new List<SearchEngine>()
            {
                new SearchEngine()
                {
                    Id = new Guid("0DE74555-0AD1-46fb-9EDB-F3CEE95F29AA"),
                    Name = CommonResources.SearchEngine_Baidu,
                    Url = "http://www.baidu.com/s?type=3&wd={0}",
                },
                new SearchEngine()
                {
                    Id = new Guid("D21A29B0-933D-40f9-A9C5-5A365CF8FDA2"),
                    Name = CommonResources.SearchEngine_Bing,
                    Url = "http://www.bing.com/search?q={0}",
                },
                new SearchEngine()
                {
                    Id = new Guid("BC40CB64-6B7A-4fee-A43E-249ED78994DC"),
                    Name = CommonResources.SearchEngine_Google,
                    Url = "https://www.google.de/search?q={0}",
                },
                new SearchEngine()
                {
                    Id = new Guid("A1516F90-4639-4122-AC12-4AF7386C0AB2"),
                    Name = CommonResources.SearchEngine_Yahoo,
                    Url = "http://search.yahoo.com/bin/search?p={0}",
                },
                new SearchEngine()
                {
                    Id = new Guid("F6F11729-668C-46f9-A252-3EBB41EDDCF6"),
                    Name = CommonResources.SearchEngine_Yandex,
                    Url = "http://yandex.com/search?text={0}",
                }
            }.OrderBy(i => i.Name).ToArray();
        }

        protected override void PreSaveObject(SearchEngine obj)
        {
            // An engine with an empty Id gets a fresh Guid here; CreatePath throws on an empty Id.
            if (obj.Id == Guid.Empty)
                obj.Id = Guid.NewGuid();
        }

        protected override string CreatePath(SearchEngine item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            if (item.Id == Guid.Empty)
                throw new ArgumentNotValidException("item");

            // The file name is the Guid in its default hyphenated text form plus ".xml", placed
            // inside PathFolder.
            return Path.Combine(PathFolder, item.Id + ".xml");
        }
    }
}

using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Base.Net;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Web;
using Prirodor.Logic.Resources;
using Common;
using Common.Res;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace Prirodor.Logic.Implementations.Domains
{
    /// <summary>A helper class that contains the official Mozilla list of public suffixes and provides helper functions over it.</summary>
    public class PublicSuffixList : IPublicSuffixList
    {
        /// <summary>
        /// Local copy that survives restarts; Initialize falls back to the embedded list when it is
        /// missing or does not parse.
        /// </summary>
        private readonly string pathToDomainSuffixesFile;
        private readonly List<DomainSuffix> domainSuffixesReference;
        private readonly INetProvider netProvider;
        private readonly IRegistrySettings registrySettings;
        private readonly IInitializationManager initializationManager;
        private readonly ITaskWorkerFactory taskWorkerFactory;
        public event EventHandler Updated;

        /// <summary>
        /// Hands out a copy, so callers can enumerate it while LoadList replaces the contents.
        /// </summary>
        public DomainSuffix[] Suffixes => domainSuffixesReference.ToArray();

        /// <param name="netProvider"></param>
        /// <param name="storageProvider"></param>
        /// <param name="initializationManager"></param>
        /// <param name="registrySettings"></param>
        /// <param name="taskWorkerFactory"></param>
        public PublicSuffixList(INetProvider netProvider, IStorageProvider storageProvider, IInitializationManager initializationManager, IRegistrySettings registrySettings, ITaskWorkerFactory taskWorkerFactory)
        {
            this.domainSuffixesReference = new List<DomainSuffix>();
            this.netProvider = netProvider ?? throw new ArgumentNullException(nameof(netProvider));
            this.initializationManager = initializationManager ?? throw new ArgumentNullException(nameof(initializationManager));
            this.registrySettings = registrySettings ?? throw new ArgumentNullException(nameof(registrySettings));
            this.taskWorkerFactory = taskWorkerFactory ?? throw new ArgumentNullException(nameof(taskWorkerFactory));
            this.pathToDomainSuffixesFile = storageProvider.GetFilePath("public_suffix_list.dat", "Data");
        }

        /// <summary>Initializes the <see cref="PublicSuffixList"/>.</summary>
        public void Initialize()
        {
            // Checks if the file exists
            if (!File.Exists(pathToDomainSuffixesFile))
            {
                // Falls back to the embedded effective_tld_names.dat file
                LoadFallbackList();
                // The fallback has just been written and loaded, so the file checks below are not
                // needed.
                return;
            }

            // A file exists, tries to load it
            try
            {
                // Tries to load the current file
                LoadList();
            }
            catch
            {
                // Invalid, adds to the log file
                initializationManager.InvalidFile(InitializationSource.PublicSuffixList, pathToDomainSuffixesFile);

                // Falls back to the embedded effective_tld_names.dat file
                LoadFallbackList();
            }
        }

        /// <summary>Automatically updates the public suffix list, if not updated in 14 days.</summary>
        public void AutoUpdate()
        {
            // Checks last update
            var lastUpdate = GetLastUpdate();

            // Updates if null or more than 14 days
            if (!lastUpdate.HasValue || (DateTime.Now - lastUpdate.Value).TotalDays >= 14)
            {
                // Starts the download on a async operation
                UpdateOnAsyncOperation();
            }
        }

        /// <summary>Returns the last date when the public suffix list was updated, if available.</summary>
        /// <returns></returns>
        public DateTime? GetLastUpdate()
        {
            // Null when no update has ever been recorded, which AutoUpdate treats as due.
            return registrySettings.GetDateTime("Last_Update_Date");
        }

        /// <summary>
        /// Writes the embedded list over the local file before loading, so later starts read it
        /// from disk. The write fails if the folder cannot be written.
        /// </summary>
        private void LoadFallbackList()
        {
            // Saves the bytes
            File.WriteAllBytes(pathToDomainSuffixesFile, LogicResources.effective_tld_names);

            // Now tries again
            LoadList();
        }

        /// <summary>Updates the current list of suffixes to its most recent version.</summary>
        /// <param name="finish"></param>
        public void UpdateAsync(Action<bool> finish)
        {
            // Creates the worker
            var worker = taskWorkerFactory.Create(CommonResources.Title_PublicSuffixList);

            // Sets the work, which saves the download to the list's file (no save dialog runs)
            worker.SetQuiet().DoWork((w, p) => File.WriteAllBytes(pathToDomainSuffixesFile, DownloadList(p)))

                  // Sets the finish work
                  .OnFinish(args =>
                   {
                       // Succeeded
                       if (args.Succeeded)
                       {
                           // Loads the list
                           LoadList();

                           // Calls
                           UpdateLastUpdateDate();
                       }

                       // Finish
                       finish(args.Succeeded);
                   })

                  // Runs
                  .Run();
        }

        /// <summary>Returns this object in its string form.</summary>
        /// <returns></returns>
        public string AsString()
        {
            // Reads the file as it is on disk, which can be newer than the loaded rules if a
            // download is still between saving and reloading.
            var bytes = File.ReadAllBytes(pathToDomainSuffixesFile);
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// Runs on the thread pool without being awaited; Update swallows every failure, so nothing
        /// reaches the caller.
        /// </summary>
        private void UpdateOnAsyncOperation()
        {
            Task.Factory.StartNew(Update);
        }

        private void LoadList()
        {
            // Loads a new public suffix list
            var content = Encoding.UTF8.GetString(File.ReadAllBytes(pathToDomainSuffixesFile));
            // Raises Updated only after the rules are replaced, so caches are cleared after the
            // new list is in place. A parse failure throws here and leaves the earlier rules.
            domainSuffixesReference.Replace(AnalysisHelper.ParsePublicSuffixList(content));

            // Calls refresh
            RaiseUpdated();
        }

        private void RaiseUpdated()
        {
            Updated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Local time, compared with DateTime.Now in AutoUpdate to count the 14 days.
        /// </summary>
        private void UpdateLastUpdateDate()
        {
            // Sets the last update date
            registrySettings.SetKey("Last_Update_Date", DateTime.Now);
        }

        /// <summary>
        /// Blocks on Result inside the worker, so a failed download surfaces as an
        /// AggregateException and the worker reports failure.
        /// </summary>
        private byte[] DownloadList(string name)
        {
            return netProvider.DownloadBytes(UrlLogSource.Internal, new Uri("https://publicsuffix.org/list/effective_tld_names.dat"))
                              .Result;
        }

        /// <summary>
        /// Saves the file before reloading, so an unparsable download stays on disk and makes
        /// Initialize fall back on the next start. The date is recorded only after a successful
        /// load, so a failure is retried on the next AutoUpdate.
        /// </summary>
        private void Update()
        {
            try
            {
                // Gets the list
                var bytes = netProvider.DownloadBytes(UrlLogSource.Internal, new Uri("https://publicsuffix.org/list/effective_tld_names.dat"))
                                       .Result;

                // Saves the bytes
                File.WriteAllBytes(pathToDomainSuffixesFile, bytes);

                // Reinitializes
                LoadList();

                // Calls
                UpdateLastUpdateDate();
            }
            catch
            {
                // Failed
            }
        }
    }
}

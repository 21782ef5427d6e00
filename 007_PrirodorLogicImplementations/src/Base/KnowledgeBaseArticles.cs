/*
 * Keeps a local XML file of knowledge-base articles and refreshes it from the network. GetArticles
 * reads that file, first writing the built-in default articles if the file is missing or cannot be
 * deserialized. Update downloads new content and writes it over the file, at most once an hour,
 * judged by a timestamp kept in registry settings. AutoUpdate runs Update on a background task
 * when no timestamp exists or it is at least a week old.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Prirodor.Base.App;
using Prirodor.Base.Net;
using Prirodor.Base.Support;
using Prirodor.Libraries.Interfaces;
using Prirodor.Logic.Resources;

namespace Prirodor.Logic.Implementations.Base
{
    [LicenseProvider(typeof(LicenseCore.LicenseEngineProvider))]
    public class KnowledgeBaseArticles : IKnowledgeBaseArticles
    {
        static KnowledgeBaseArticles()
        {
            // LicenseManager.Validate throws when no valid license is granted, so the type cannot
            // be initialized or used without one.
            LicenseManager.Validate(typeof(KnowledgeBaseArticles));
        }

        public KnowledgeBaseArticles(ISoftwareDefaults softwareDefaults, IRegistrySettings registrySettings, Prirodor.Base.IO.IStorageProvider storageProvider, INetProvider netProvider)
        {
            _softwareDefaults = softwareDefaults ?? throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(5506));
            _registrySettings = registrySettings ?? throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(24876));
            _netProvider = netProvider ?? throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8022));
            // A null storageProvider and a null returned path both end in ArgumentNullException,
            // so _articlesFilePath is never null afterwards.
            _articlesFilePath = storageProvider?.GetFilePath(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(27380), MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(27408)) ?? throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(4208));
        }

        public KBArticle[] GetArticles()
        {
            if (!File.Exists(_articlesFilePath))
            {
                WriteDefaultArticles();
            }

            try
            {
                return LoadArticles().Articles;
            }
            catch
            {
                // A file that cannot be deserialized, such as a bad download, is replaced by the
                // defaults. If the defaults also fail, the second load's exception reaches the
                // caller.
                WriteDefaultArticles();
                return LoadArticles().Articles;
            }
        }

        public void AutoUpdate()
        {
            var serverLastUpdate = GetLastUpdate();
            // Example: a last update 8 days ago gives 8 >= 7 and starts a refresh. A timestamp in
            // the future gives a negative span and starts none.
            if (!serverLastUpdate.HasValue || (DateTime.Now - serverLastUpdate.Value).TotalDays >= 7)
            {
                Task.Factory.StartNew(UpdateInBackground);
            }
        }

        /// <summary>
        /// Returns false when skipped because the last update was under an hour ago, null with the
        /// exception message on failure, and true after a successful download.
        /// </summary>
        public bool? Update(out string error)
        {
            var serverLastUpdate = GetLastUpdate();
            if (serverLastUpdate.HasValue)
            {
                var diff = DateTime.Now - serverLastUpdate.Value;
                if (diff.TotalHours < 1)
                {
                    error = null;
                    return false;
                }
            }

            byte[] bytes;
            try
            {
                // Blocks on Result until the download completes. The bytes are written without any
                // check, so GetArticles deals with bad content later.
                bytes = _netProvider.DownloadBytes(UrlLogSource.Internal, new Uri(ApplicationLinks.GetArticles(_softwareDefaults))).Result;
                File.WriteAllBytes(_articlesFilePath, bytes);
                // The timestamp is saved only after the file write succeeds, so a failed attempt
                // does not hold off the next one.
                SaveLastUpdate();
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return null;
            }

            error = null;
            return true;
        }

        #region Implementation

        private void WriteDefaultArticles()
        {
            File.WriteAllBytes(_articlesFilePath, LogicResources.articles);
        }

        private KBArticles LoadArticles()
        {
            // FileShare.ReadWrite lets this read open the file even while another handle has it
            // open for writing.
            using (var textReader = new StreamReader(File.Open(_articlesFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return (KBArticles)Serializer.Deserialize(textReader);
            }
        }

        private void SaveLastUpdate() => _registrySettings.SetKey(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(27428), DateTime.Now);

        private DateTime? GetLastUpdate() => _registrySettings.GetDateTime(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(27428));

        private void UpdateInBackground()
        {
            string error;
            // The outcome and error are discarded because no caller waits on this task.
            Update(out error);
        }

        #endregion

        #region Fields

        /// <summary>
        /// Built once and shared by every instance.
        /// </summary>
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(KBArticles));
        private readonly ISoftwareDefaults _softwareDefaults;
        private readonly IRegistrySettings _registrySettings;
        private readonly INetProvider _netProvider;
        private readonly string _articlesFilePath;

        #endregion
    }
}

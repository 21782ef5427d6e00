/*
 * Manages spellcheck dictionaries kept as subfolders of a storage-provided dictionaries folder,
 * and answers spelling and suggestion queries through one shared SpellEngine. Initialize and
 * installs go through LoadDict, which reads each folder's XML config and file set, records a
 * LanguageConfig per language code in langConfigs and adds a SpellcheckDictionary to the
 * observable collection through the app hub. Languages reach the engine only lazily: SpellCheck,
 * Suggest and GetSuggestions call LoadDictIfNeeded, which adds all configs of the owning
 * dictionary and records their codes in loadedLangCodes. So a query's code must belong to a
 * dictionary already in the collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml;
using Common;
using Common.Res;
using Common.WPF;
using NHunspell;
using Prirodor.API.Content;
using Prirodor.Base;
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Base.Options;
using Prirodor.Base.UI;
using Prirodor.Libraries.Content;
using Prirodor.Libraries.Interfaces;


namespace Prirodor.Logic.Implementations.Analysis
{
    /// <summary>
    /// Represents the <see cref="ISpellcheckManager"/> implementation that should be used for the standard UI.
    /// </summary>
    public sealed class SpellcheckManager : ISpellcheckManager
    {
        #region Fields

        /// <summary>
        /// Used to run changes to the observable dictionaries collection through Invoke at Normal
        /// dispatcher priority, including those made from the install worker.
        /// </summary>
        private readonly IAppHub appHub;
        private readonly IDialogHelper dialogHelper;
        private readonly ITaskWorkerFactory taskWorkerFactory;
        /// <summary>
        /// Installed dictionaries; LoadDict and the reinstall path change it through appHub.Invoke,
        /// while UninstallDictionary removes from it directly.
        /// </summary>
        private readonly ObservableCollection<SpellcheckDictionary> dictionaries;
        /// <summary>
        /// Every language config found by GetConfigs, keyed by a language code of the form
        /// "&lt;folder id&gt;_&lt;aff file name&gt;"; the first config registered for a code is
        /// kept and later ones are not added.
        /// </summary>
        private readonly Dictionary<string, LanguageConfig> langConfigs;
        /// <summary>
        /// One engine shared by all queries and indexed by language code; languages are added to it
        /// only by LoadConfig.
        /// </summary>
        private readonly SpellEngine interactiveSpellEngine;
        /// <summary>
        /// Codes already added to the engine, so LoadConfig adds each language once and
        /// LoadDictIfNeeded can return early.
        /// </summary>
        private readonly List<string> loadedLangCodes;
        /// <summary>
        /// Root folder in which each direct subfolder is one dictionary, named by its identifier.
        /// </summary>
        private readonly string dictionariesFolderPath;

        #endregion


        #region Properties

        /// <summary>
        /// Gets a list of dictionaries that are available to the manager.
        /// </summary>
        public ObservableCollection<SpellcheckDictionary> Dictionaries
        {
            get { return dictionaries; }
        }

        #endregion


        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="SpellcheckManager"/> class.
        /// </summary>
        /// <param name="storageProvider">The storage provider.</param>
        /// <param name="dialogHelper">The dialog helper.</param>
        /// <param name="appHub">The application hub.</param>
        /// <param name="taskWorkerFactory">The task worker factory.</param>
        public SpellcheckManager(IStorageProvider storageProvider, IDialogHelper dialogHelper, IAppHub appHub,
            ITaskWorkerFactory taskWorkerFactory)
        {
            dictionaries = new ObservableCollection<SpellcheckDictionary>();
            langConfigs = new Dictionary<string, LanguageConfig>();
            interactiveSpellEngine = new SpellEngine();
            loadedLangCodes = new List<string>();
            // A null provider and a null folder path both end in the same ArgumentNullException
            // naming storageProvider.
            string dictsFolderPath = storageProvider?.GetFolderPath(StorageFolderTypes.Dictionaries);
            if (dictsFolderPath == null)
                throw new ArgumentNullException(nameof(storageProvider));
            dictionariesFolderPath = dictsFolderPath;
            this.dialogHelper = dialogHelper ?? throw new ArgumentNullException(nameof(dialogHelper));
            this.appHub = appHub ?? throw new ArgumentNullException(nameof(appHub));
            this.taskWorkerFactory = taskWorkerFactory ?? throw new ArgumentNullException(nameof(taskWorkerFactory));
        }

        #endregion


        #region Methods

        /// <summary>
        /// Determines whether the specified word is spelled correctly by using the specified dictionary.
        /// </summary>
        /// <param name="dictionary">The dictionary to use to determine whether the word is spelled correctly.</param>
        /// <param name="word">The word to check.</param>
        /// <returns>true, if the word is spelled correctly, otherwise false.</returns>
        public bool SpellCheck(SpellcheckDictionaryInfo dictionary, string word)
        {
            if (dictionary == null)
                throw new ArgumentNullException(nameof(dictionary));
            // The identifier is a full language code; if no dictionary in the collection, or more
            // than one, lists it, Single in LoadDictIfNeeded throws.
            LoadDictIfNeeded(dictionary.Identifier);
            return interactiveSpellEngine[dictionary.Identifier].Spell(word);
        }

        /// <summary>
        /// Gets suggestions for a word that was spelled incorrectly that were raised by the specified dictionary.
        /// </summary>
        /// <param name="dictionary">The dictionary to use to suggest corrections.</param>
        /// <param name="word">The word to provide suggestions for.</param>
        /// <returns>An array of words that might be considered alternatives for the misspelled word.</returns>
        public string[] Suggest(SpellcheckDictionaryInfo dictionary, string word)
        {
            if (dictionary == null)
                throw new ArgumentNullException(nameof(dictionary));
            LoadDictIfNeeded(dictionary.Identifier);
            // Unlike GetSuggestions, the word is not spell-checked first, so suggestions are
            // requested whatever the word.
            return interactiveSpellEngine[dictionary.Identifier].Suggest(word).ToArray();
        }

        /// <summary>
        /// Initializes this manager instance.
        /// </summary>
        public void Initialize()
        {
            // Only registers dictionaries and their configs; a subfolder whose config cannot be
            // read is deleted by LoadDict, and no language is added to the engine here.
            foreach (string dictPath in Directory.GetDirectories(dictionariesFolderPath))
                LoadDict(dictPath);
        }

        /// <summary>
        /// Installs a dictionary from the specified path.
        /// </summary>
        /// <param name="path">The dictionary ZIP file path.</param>
        /// <param name="finishAction">The action that will be performed after finishing the installation process, regardless of whether the installation succeeded or not.</param>
        public void InstallDictionary(string path, System.Action finishAction)
        {
            // The whole install runs inside the task worker, and OnFinish calls finishAction after
            // the body, including after its early returns.
            taskWorkerFactory.Create(CommonResources.Title_SpellcheckDictionaries)
                .DoWork((w, p) =>
                {
                    // The ZIP goes to a fresh temp folder; the identifier read from its config
                    // file names the install folder.
                    string dirToCopyFrom = ExtractDict(path);
                    string identifier = GetDictionaryFolderIdentifier(dirToCopyFrom);
                    // Because the identifier becomes a folder name, it must resolve to a direct
                    // child of the root: "en" passes, while "a\b" (parent root\a) or "..\x"
                    // (parent outside the root) fails and the temp folder is removed.
                    if (!IsDirectChildFolder(dictionariesFolderPath, Path.Combine(dictionariesFolderPath, identifier)))
                    {
                        Directory.Delete(dirToCopyFrom, true);
                        dialogHelper.ShowError(CommonResources.DialogText_DictionaryInstallFailed,
                            CommonResources.Title_DictionaryInstallation);
                        return;
                    }
                    // A reinstall is detected by an exact, case-sensitive match with an existing
                    // dictionary's identifier.
                    bool overwriting = dictionaries.Any(i => i.Identifier.Equals(identifier));
                    if (overwriting && !dialogHelper.ShowYesNo(CommonResources.DialogText_ReinstallDictionary,
                        CommonResources.Title_DictionaryInstallation))
                    {
                        Directory.Delete(dirToCopyFrom, true);
                        return;
                    }
                    string installDirPath = Path.Combine(dictionariesFolderPath, identifier);
                    // The old folder is deleted first so files of the previous version do not stay
                    // mixed with the new ones.
                    if (Directory.Exists(installDirPath))
                        Directory.Delete(installDirPath, true);
                    Directory.CreateDirectory(installDirPath);
                    FileSystemHelper.CopyDirectory(dirToCopyFrom, installDirPath);
                    Directory.Delete(dirToCopyFrom, true);
                    if (overwriting)
                        appHub.Invoke(() =>
                        {
                            foreach (var old in dictionaries.Where(i => i.Identifier.Equals(identifier)).ToList())
                                dictionaries.Remove(old);
                        }, System.Windows.Threading.DispatcherPriority.Normal);
                    // Returns null, having deleted installDirPath, when the copied config or file
                    // set cannot be read.
                    var dict = LoadDict(installDirPath);
                    // On a reinstall the old entry is removed from the collection before the new
                    // one is added, so the dictionary appears only once.
                    if (dict != null)
                        if (!overwriting)
                        {
                            // Only a fresh install adds its languages to the engine now; on a
                            // reinstall the codes are usually unchanged, and LoadConfig skips
                            // codes already loaded while GetConfigs keeps the first config per
                            // code, so the new files take effect only after the offered restart.
                            LoadDictConfigs(dict);
                            dialogHelper.ShowInfo(CommonResources.DialogText_DictionaryInstallFinished,
                                CommonResources.Title_DictionaryInstallation);
                        }
                        else
                        {
                            if (dialogHelper.ShowYesNo(CommonResources.DialogText_DictionaryReinstalled,
                                CommonResources.Title_DictionaryInstallation))
                                WpfHelper.ApplicationRestart();
                        }
                    else
                        dialogHelper.ShowError(CommonResources.DialogText_DictionaryInstallFailed,
                            CommonResources.Title_DictionaryInstallation);
                }).OnFinish(a => finishAction()).Run();
        }

        /// <summary>
        /// Uninstalls a dictionary.
        /// </summary>
        public void UninstallDictionary(SpellcheckDictionary dictionary)
        {
            // Languages already added to the engine and their langConfigs entries are left as they
            // are.
            dictionaries.Remove(dictionary);
            Directory.Delete(dictionary.Path, true);
        }

        /// <summary>
        /// Determines whether the specified dictionary is installed.
        /// </summary>
        public bool IsInstalled(SpellcheckDictionaryInfo dictionary)
        {
            if (dictionary == null)
                throw new ArgumentNullException(nameof(dictionary));
            // Compares the info's Identifier with each config's LanguageCode ignoring case, so
            // Identifier here is a full language code such as "fr_a", not a folder name.
            return
                Dictionaries.SelectMany(i => i.Configs)
                    .Any(
                        i =>
                            string.Equals(i.LanguageCode, dictionary.Identifier, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Gets the dictionaries missing from the given collection of alleged dictionaries.
        /// </summary>
        /// <param name="dictionaries">The dictionaries.</param>
        public SpellcheckDictionaryInfo[] GetMissingDictionaries(IEnumerable<SpellcheckDictionaryInfo> dictionaries)
        {
            if (dictionaries == null)
                throw new ArgumentNullException(nameof(dictionaries));
            // Keeps the input order; an empty input gives an empty array.
            var missingDicts = new List<SpellcheckDictionaryInfo>();
            foreach (var dict in dictionaries)
            {
                if (!IsInstalled(dict))
                    missingDicts.Add(dict);
            }
            return missingDicts.ToArray();
        }

        /// <summary>
        /// Gets suggestions for a word that was spelled incorrectly.
        /// </summary>
        /// <param name="dictionaries">The dictionaries to use to suggest corrections.</param>
        /// <param name="word">The word to provide suggestions for.</param>
        /// <returns>
        /// An array of words that might be considered alternatives for the misspelled word.
        /// </returns>
        public SpellcheckSuggestion[] GetSuggestions(IEnumerable<SpellcheckDictionaryInfo> dictionaries, string word)
        {
            if (String.IsNullOrWhiteSpace(word))
                throw new ArgumentNullOrWhiteSpaceException(nameof(word));
            if (dictionaries == null)
                throw new ArgumentNullException(nameof(dictionaries));
            if (!dictionaries.Any())
                throw new ArgumentException(@"At least 1 dictionary must be defined.");
            // One result per input dictionary, in input order: not installed sets NotInstalled,
            // misspelled fills Suggestions from the engine, and a correctly spelled word leaves
            // Suggestions as the constructor set it.
            var suggestions = new List<SpellcheckSuggestion>();
            foreach (var dict in dictionaries)
            {
                var sug = new SpellcheckSuggestion(dict);
                if (IsInstalled(dict))
                {
                    LoadDictIfNeeded(dict.Identifier);
                    if (!interactiveSpellEngine[dict.Identifier].Spell(word))
                        sug.Suggestions = interactiveSpellEngine[dict.Identifier].Suggest(word).ToArray();
                }
                else
                    sug.NotInstalled = true;
                suggestions.Add(sug);
            }
            return suggestions.ToArray();
        }

        /// <summary>
        /// Adds to the engine the registered LanguageConfig for each of the dictionary's codes; a
        /// code with no entry in langConfigs is skipped.
        /// </summary>
        private void LoadDictConfigs(SpellcheckDictionary dict)
        {
            var configs = dict.Configs;
            var langCodes = configs.Select(i => i.LanguageCode).ToArray();
            var langConfs = langConfigs.Where(i => langCodes.Contains(i.Key)).Select(i => i.Value).ToArray();
            try
            {
                // Failures are swallowed; a language whose AddLanguage throws is not put in
                // loadedLangCodes, so the next query for it tries again.
                Parallel.ForEach(langConfs, LoadConfig);
            }
            // ignored. Nothing to do in case of errors.
            catch
            {
            }
        }

        /// <summary>
        /// Any exception, whether from reading the config, pairing files or the Invoke call,
        /// deletes the whole folder and yields null.
        /// </summary>
        private SpellcheckDictionary LoadDict(string path)
        {
            try
            {
                var res = this.GetDictionaryInfo(path);
                this.appHub.Invoke(() => this.dictionaries.Add(res), System.Windows.Threading.DispatcherPriority.Normal);
                return res;
            }
            catch
            {
                FileSystemHelper.TryDeleteDirectory(path, true);
                return null;
            }
        }

        private SpellcheckDictionary GetDictionaryInfo(string path)
        {
            // The dictionary identifier is the folder's own name.
            var id = FileSystemHelper.GetLastDirectoryName(path);
            var dictConfigsFilePath = "PelmeRel_DictionaryConfig.xml";
            var xml = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched.
            xml.XmlResolver = null;
            xml.Load(Path.Combine(path, dictConfigsFilePath));
            // The display name and format version are required: a missing element makes an indexer
            // return null, and the resulting exception makes LoadDict reject the folder.
            var displayName = xml["DictionaryInfo"]["DictionaryDisplayName"]["PublisherName"].FirstChild.Value;
            var version = xml["DictionaryInfo"]["FormatVersion"].Attributes["InternalValue"].Value;
            string pubName = null;
            try
            {
                // The publisher name is optional, so a failure here leaves it null.
                pubName = xml["DictionaryInfo"]["PublisherInfo"]["PublisherName"].InnerText;
            }
            catch
            {
                // ignored. Nothing to do in case of missing optional data
            }
            var configs = GetConfigs(id, path);
            return new SpellcheckDictionary
            {
                Path = path,
                Identifier = id,
                DisplayName = displayName,
                Version = version,
                PublisherName = pubName,
                Configs = configs
            };
        }

        private void LoadConfig(LanguageConfig conf)
        {
            // Check and add happen per code, so a code already in the engine is never added again.
            if (!loadedLangCodes.Contains(conf.LanguageCode))
            {
                interactiveSpellEngine.AddLanguage(conf);
                loadedLangCodes.Add(conf.LanguageCode);
            }
        }

        /// <summary>
        /// Returns early once the code is loaded; otherwise loads every config of the one
        /// dictionary that lists the code.
        /// </summary>
        private void LoadDictIfNeeded(string identifier)
        {
            if (loadedLangCodes.Contains(identifier))
                return;
            var dict = dictionaries.Single(i => i.Configs.Any(e => e.LanguageCode == identifier));
            LoadDictConfigs(dict);
        }

        private SpellcheckDictionaryConfig[] GetConfigs(string id, string dictLocation)
        {
            // Each .aff file defines one language, paired with the .dic of the same base name; a
            // .dic whose name starts with "hyph_" is the hyphenation file and, like the thesaurus
            // .dat and .idx, is shared by every language in the folder.
            var dictFiles = FileSystemHelper.SearchFiles(dictLocation, "*.dic", "*.aff", "*.dat", "*.idx");
            var hypFile = dictFiles.FirstOrDefault(
                i => i.EndsWith(".dic", StringComparison.OrdinalIgnoreCase)
                     && Path.GetFileName(i).StartsWith("hyph_", StringComparison.OrdinalIgnoreCase));
            // SingleOrDefault throws when there is more than one .dat or .idx, which LoadDict
            // turns into a rejected folder.
            var datFile = dictFiles.SingleOrDefault(i => i.EndsWith(".dat", StringComparison.OrdinalIgnoreCase));
            var idxFile = dictFiles.SingleOrDefault(i => i.EndsWith(".idx", StringComparison.OrdinalIgnoreCase));
            var affFiles = dictFiles.Where(i => i.EndsWith(".aff", StringComparison.OrdinalIgnoreCase)).ToArray();
            var dicFiles =
                dictFiles.Where(i => i.EndsWith(".dic", StringComparison.OrdinalIgnoreCase)
                    && !Path.GetFileName(i).StartsWith("hyph_", StringComparison.OrdinalIgnoreCase)).ToArray();

            var names = affFiles.Select(Path.GetFileNameWithoutExtension);
            var sdics = new List<SpellcheckDictionaryConfig>();
            // Example: folder "fr" with a.aff, a.dic, b.aff and b.dic gives codes "fr_a" and
            // "fr_b".
            foreach (var name in names)
            {
                var dictConf = new SpellcheckDictionaryConfig {Name = name};
                var conf = new LanguageConfig {LanguageCode = id + "_" + name};

                #region Loading additional files

                if (!String.IsNullOrEmpty(hypFile))
                    conf.HyphenDictFile = hypFile;
                if (!String.IsNullOrEmpty(datFile))
                    conf.MyThesDatFile = datFile;
                if (!String.IsNullOrEmpty(idxFile))
                    conf.MyThesIdxFile = idxFile;

                #endregion

                #region Loading spell check suggestion files

                // First throws when an .aff has no matching .dic, which again makes LoadDict
                // reject the folder.
                conf.HunspellAffFile = affFiles.First(i => string.Equals(Path.GetFileNameWithoutExtension(i), name, StringComparison.OrdinalIgnoreCase));
                conf.HunspellDictFile = dicFiles.First(i => string.Equals(Path.GetFileNameWithoutExtension(i), name, StringComparison.OrdinalIgnoreCase));

                #endregion

                dictConf.LanguageCode = conf.LanguageCode;
                // An existing key is left alone, so the config first seen for a code stays in use.
                if (!langConfigs.ContainsKey(conf.LanguageCode))
                    langConfigs.Add(conf.LanguageCode, conf);
                sdics.Add(dictConf);
            }
            return sdics.ToArray();
        }

        private static bool IsDirectChildFolder(string basePath, string childPath)
        {
            char[] separators = { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
            // Trailing separators are trimmed so "C:\d\" and "C:\d" compare equal, and so
            // GetDirectoryName of "C:\d\en\" returns "C:\d" rather than "C:\d\en".
            string fullBase = Path.GetFullPath(basePath).TrimEnd(separators);
            string parent = Path.GetDirectoryName(Path.GetFullPath(childPath).TrimEnd(separators));
            // A child that is a drive root has a null parent and gives false; otherwise e.g. base
            // C:\d and child C:\d\en give true.
            return parent != null && string.Equals(fullBase, parent.TrimEnd(separators), StringComparison.OrdinalIgnoreCase);
        }

        private static string GetDictionaryFolderIdentifier(string path)
        {
            var xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.Load(Path.Combine(path, "PelmeRel_DictionaryConfig.xml"));
            // A missing PrimaryLanguage element or attribute makes this throw instead of returning
            // an identifier.
            return xml["DictionaryInfo"]["PrimaryLanguage"].Attributes["InternalValue"].Value;
        }

        private static string ExtractDict(string path)
        {
            Sec.Check(Assembly.GetCallingAssembly());
            if (String.IsNullOrWhiteSpace(path))
                throw new ArgumentNullOrWhiteSpaceException(nameof(path));
            if (!File.Exists(path))
                throw new FileNotFoundException(@"Dictionary file could not be found.", path);
            // The caller owns the returned folder and deletes it on every path that returns
            // normally.
            var extPath = FileSystemHelper.GetTempPath(false);
            Directory.CreateDirectory(extPath);
            ZipFile.ExtractToDirectory(path, extPath);
            return extPath;
        }

        #endregion
    }
}

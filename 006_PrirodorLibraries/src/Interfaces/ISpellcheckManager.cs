/*
 * Declares the service that installs, uninstalls and lists spellcheck dictionaries, and that
 * checks words or suggests spellings against one dictionary or several.
 */
using Prirodor.API.Content;
using Prirodor.Libraries.Content;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Prirodor.Libraries.Interfaces
{
    public interface ISpellcheckManager
    {
        /// <summary>
        /// Being an ObservableCollection, it raises change notifications whenever items are added
        /// or removed.
        /// </summary>
        ObservableCollection<SpellcheckDictionary> Dictionaries { get; }
        bool SpellCheck(SpellcheckDictionaryInfo dictionary, string word);
        string[] Suggest(SpellcheckDictionaryInfo dictionary, string word);
        void Initialize();
        /// <summary>
        /// Installation reports completion through the callback rather than a return value.
        /// </summary>
        void InstallDictionary(string path, Action finishAction);
        void UninstallDictionary(SpellcheckDictionary dictionary);
        bool IsInstalled(SpellcheckDictionaryInfo dictionary);
        SpellcheckDictionaryInfo[] GetMissingDictionaries(IEnumerable<SpellcheckDictionaryInfo> dictionaries);
        /// <summary>
        /// Collects suggestions for one word across several dictionaries, whereas Suggest works
        /// against a single dictionary.
        /// </summary>
        SpellcheckSuggestion[] GetSuggestions(IEnumerable<SpellcheckDictionaryInfo> dictionaries, string word);
    }
}

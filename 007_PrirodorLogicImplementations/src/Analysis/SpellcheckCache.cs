/*
 * Memoizes whether a word counts as correctly spelled under the project's spellcheck settings, so
 * each distinct word is checked against the dictionaries once. A word that contains any non-empty
 * omitted entry is valid without a check. Otherwise it is valid if any installed dictionary
 * accepts it, and valid outright when a listed dictionary is not installed. Lookups and cache
 * writes all happen under one lock, so IsValid can be called from several threads.
 */
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Projects;
using Prirodor.API;
using Prirodor.API.Content;
using Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prirodor.Logic.Implementations.Analysis
{
    public sealed class SpellcheckCache : ISpellcheckCache
    {
        private readonly object _lock;
        private readonly ProjectSettings _settings;
        private readonly ISpellcheckManager _spellcheckManager;
        /// <summary>
        /// Keyed by the exact word with the default comparer. Entries are never removed, so
        /// settings changed after construction do not affect words already cached.
        /// </summary>
        private readonly Dictionary<string, bool> _results;

        public SpellcheckCache(ProjectSettings settings, ISpellcheckManager spellcheckManager)
        {
            _lock = new object();
            _results = new Dictionary<string, bool>();
            _settings = settings ?? throw new ArgumentNullException(nameof(settings));
            _spellcheckManager = spellcheckManager ?? throw new ArgumentNullException(nameof(spellcheckManager));
        }

        public bool IsValid(string word)
        {
            lock (_lock)
            {
                if (!_results.TryGetValue(word, out var result))
                {
                    // Omitted words are matched as substrings, not whole words: an omitted entry
                    // "abc" makes "xabcx" valid.
                    if (IsOmitted(word))
                    {
                        result = true;
                    }
                    else
                    {
                        foreach (SpellcheckDictionaryInfo dictionaryInfo in _settings.SpellcheckDictionaries)
                        {
                            if (_spellcheckManager.IsInstalled(dictionaryInfo))
                            {
                                // result starts false after the cache miss, and OR-ing means one
                                // accepting dictionary is enough. With no dictionaries listed,
                                // result stays false.
                                result |= _spellcheckManager.SpellCheck(dictionaryInfo, word);
                            }
                            else
                            {
                                result = true;
                            }
                        }
                    }

                    _results.Add(word, result);
                }
                return result;
            }
        }

        private bool IsOmitted(string value)
        {
            foreach (StringItem item in _settings.SpellcheckOmittedWords.Where(i => !i.IsEmpty))
            {
                if (value.IndexOf(item.Content, StringComparison.Ordinal) >= 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}

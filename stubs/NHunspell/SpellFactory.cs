// Stand-in for NHunspell's SpellFactory: the spell checker of one language, handing each call on
// to a WeCantSpell.Hunspell word list.
using System.Collections.Generic;
using System.Linq;
using WeCantSpell.Hunspell;

namespace NHunspell
{
    public class SpellFactory
    {
        private readonly WordList wordList;

        public SpellFactory(LanguageConfig config)
        {
            wordList = WordList.CreateFromFiles(config.HunspellDictFile, config.HunspellAffFile);
        }

        /// <summary>
        /// Whether the word is spelled correctly.
        /// </summary>
        public bool Spell(string word)
        {
            return wordList.Check(word);
        }

        /// <summary>
        /// Corrections for a misspelled word.
        /// </summary>
        public List<string> Suggest(string word)
        {
            return wordList.Suggest(word).ToList();
        }
    }
}

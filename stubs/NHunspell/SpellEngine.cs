// Stand-in for NHunspell's SpellEngine: one spell checker per language code, each handing on to
// WeCantSpell.Hunspell. Languages may be added from several threads at once.
using System;
using System.Collections.Generic;

namespace NHunspell
{
    public class SpellEngine
    {
        private readonly Dictionary<string, SpellFactory> languages = new Dictionary<string, SpellFactory>();

        /// <summary>
        /// The spell checker of a language added before; throws when none was added.
        /// </summary>
        public SpellFactory this[string language]
        {
            get
            {
                lock (languages)
                {
                    return languages[language];
                }
            }
        }

        /// <summary>
        /// Loads the dictionary of the language; throws when its files cannot be read or the
        /// language was added already.
        /// </summary>
        public void AddLanguage(LanguageConfig config)
        {
            if (config == null)
                throw new ArgumentNullException(nameof(config));

            var factory = new SpellFactory(config);
            lock (languages)
            {
                languages.Add(config.LanguageCode, factory);
            }
        }
    }
}

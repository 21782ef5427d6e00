// Stand-in for NHunspell's LanguageConfig: the files of one language of a SpellEngine. Only the
// Hunspell .aff and .dic files are used; hyphenation and thesaurus files are kept but not read.
namespace NHunspell
{
    public class LanguageConfig
    {
        public string LanguageCode { get; set; }

        public string HunspellAffFile { get; set; }

        public string HunspellDictFile { get; set; }

        public string HyphenDictFile { get; set; }

        public string MyThesDatFile { get; set; }

        public string MyThesIdxFile { get; set; }
    }
}

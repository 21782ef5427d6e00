using System.Collections.Generic;
using Prirodor.API.Content;
using Prirodor.Libraries.Content;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// A misspelled word whose suggestions are fetched on demand.
    /// </summary>
    public interface ISpellcheckSuggestions
    {
        SpellcheckSuggestion[] Suggestions { get; }
        void CreateSuggestions(ISpellcheckManager spellcheckManager, IEnumerable<SpellcheckDictionaryInfo> dictionaries);
    }
}

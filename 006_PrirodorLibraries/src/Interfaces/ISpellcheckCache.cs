/*
 * Declares a lookup that answers whether a word counts as valid.
 */
namespace Prirodor.Libraries.Interfaces
{
    public interface ISpellcheckCache
    {
        bool IsValid(string word);
    }
}

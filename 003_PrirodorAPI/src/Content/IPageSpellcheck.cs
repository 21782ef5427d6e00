/*
 * A spellcheck finding on a page: a text and each place it occurs.
 */
using Prirodor.API.Analysis;

namespace Prirodor.API.Content
{
    public interface IPageSpellcheck : IExportable
    {
        string Text { get; }
        IPageSpellcheckItem[] Items { get; }
    }
}

/*
 * Site-wide spellcheck text with its occurrence count and per-page results.
 */
namespace Prirodor.API.Content
{
    public interface ISiteSpellcheck : IExportable
    {
        string Text { get; }
        int Occurrences { get; }
        IPageSpellcheck[] Results { get; }
    }
}

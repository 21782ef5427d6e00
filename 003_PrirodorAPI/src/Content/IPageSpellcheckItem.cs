/*
 * One occurrence of a spellcheck text: its tag, attribute, surrounding context and source
 * position.
 */
using Prirodor.API.Analysis;

namespace Prirodor.API.Content
{
    public interface IPageSpellcheckItem : IHasSourcePosition, IHasSourcePositions, IExportable
    {
        string Tag { get; }
        string Attribute { get; }
        string TextContext { get; }
    }
}

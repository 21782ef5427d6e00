/*
 * An email address found on a page, with its domain and source position.
 */
using Prirodor.API.Analysis;

namespace Prirodor.API.Content
{
    public interface IPageEmail : IHasSourcePosition, IHasSourcePositions, IExportable
    {
        string Email { get; }
        string DomainName { get; }
        bool AtSameDomain { get; }

        bool Encrypted { get; }
    }
}

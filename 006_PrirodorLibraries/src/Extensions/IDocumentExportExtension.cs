using Prirodor.Libraries.Extensions;

namespace Prirodor.Extensions.DocumentExport
{
    /// <summary>
    /// The document export extension, as the container registers it.
    /// </summary>
    public interface IDocumentExportExtension : IAnalyzerExtension
    {
    }
}

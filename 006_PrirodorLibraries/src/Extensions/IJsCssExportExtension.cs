using Prirodor.Libraries.Extensions;

namespace Prirodor.Extensions.JsCssExport
{
    /// <summary>
    /// The JS/CSS export extension, as the container registers it.
    /// </summary>
    public interface IJsCssExportExtension : IAnalyzerExtension
    {
    }
}

using Prirodor.Libraries.Extensions;

namespace Prirodor.Extensions.MediaExport
{
    /// <summary>
    /// The media export extension, as the container registers it.
    /// </summary>
    public interface IMediaExportExtension : IAnalyzerExtension
    {
    }
}

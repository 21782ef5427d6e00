using System.ComponentModel.DataAnnotations;

namespace Prirodor.API.Export
{
    /// <summary>
    /// Url is 0, so it is also the default value of this enum.
    /// </summary>
    internal enum DownloadType
    {
        Url = 0x0
    }
}

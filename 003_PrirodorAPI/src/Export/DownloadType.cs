/*
 * Export download kinds. These are not flags, so Check (0x3) is its own value, not AbsoluteUrl
 * combined with Txt.
 */
using System.ComponentModel.DataAnnotations;

namespace Prirodor.API.Export
{
    internal enum DownloadType
    {
        Url = 0x0,
        AbsoluteUrl = 0x1,
        Txt = 0x2,
        Check = 0x3,
        Context = 0x4
    }
}

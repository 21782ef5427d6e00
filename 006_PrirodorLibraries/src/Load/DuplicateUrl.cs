using System.Xml.Serialization;
using Prirodor.API.Load;
using Common;

namespace Prirodor.Libraries.Load
{
    /// <summary>
    /// A page left out because its address leads to a page already analysed.
    /// </summary>
    [XmlType("duplicate")]
    public class DuplicateUrl : SkippedUrl
    {
        public DuplicateUrl()
        {
        }

        public DuplicateUrl(string url)
            : base(url, SkippedUrlType.DuplicateUrl, EnumHelper.GetDisplayName(SkippedUrlType.DuplicateUrl))
        {
        }
    }
}

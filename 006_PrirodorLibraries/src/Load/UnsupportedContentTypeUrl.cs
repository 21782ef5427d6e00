using System.Xml.Serialization;
using Prirodor.API.Load;
using Common;

namespace Prirodor.Libraries.Load
{
    /// <summary>
    /// A page left out because its content type is not one the analysis reads.
    /// </summary>
    [XmlType("unsupported")]
    public class UnsupportedContentTypeUrl : SkippedUrl, IUnsupportedContentTypeUrl
    {
        [XmlElement("content-type")]
        public string ContentType { get; set; }

        public UnsupportedContentTypeUrl()
        {
        }

        public UnsupportedContentTypeUrl(string url, string contentType)
            : base(url, SkippedUrlType.UnsupportedContentType, EnumHelper.GetDisplayName(SkippedUrlType.UnsupportedContentType))
        {
            ContentType = contentType;
        }
    }
}

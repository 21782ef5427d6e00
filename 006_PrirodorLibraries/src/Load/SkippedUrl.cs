using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Prirodor.API;
using Prirodor.API.Export;
using Prirodor.API.Load;
using Common.Res;

namespace Prirodor.Libraries.Load
{
    [XmlInclude(typeof(SiteRestriction))]
    [XmlInclude(typeof(SiteSkippedRedirect))]
    [XmlInclude(typeof(DuplicateUrl))]
    [XmlInclude(typeof(UnsupportedContentTypeUrl))]
    public class SkippedUrl : ISkippedUrl, IExportable
    {
        [Display(Name = nameof(CommonResources.SkippedUrl_Url), ResourceType = typeof(CommonResources))]
        [ExportProperty(Identifier = "url")]
        [XmlElement("url")]
        public string Url { get; set; }

        [Display(Name = nameof(CommonResources.SkippedUrl_Reason), ResourceType = typeof(CommonResources))]
        [ExportProperty(Identifier = "reason")]
        [XmlElement("reason")]
        public string Reason { get; set; }

        [Display(Name = nameof(CommonResources.SkippedUrl_Type), ResourceType = typeof(CommonResources))]
        [ExportProperty(Identifier = "type")]
        [XmlElement("type")]
        public SkippedUrlType Type { get; set; }

        public SkippedUrl()
        {
        }

        public SkippedUrl(string url, SkippedUrlType type, string reason)
        {
            Url = url;
            Type = type;
            Reason = reason;
        }

        public override string ToString()
        {
            return string.Format("Source: {0}, Reason: {1}", Url, Reason);
        }
    }
}

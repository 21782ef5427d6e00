using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Prirodor.API.Export;
using Prirodor.API.Load;
using Common.Res;

namespace Prirodor.Libraries.Load
{
    /// <summary>
    /// A URL left out because it redirects to another domain.
    /// </summary>
    [XmlType("redirect")]
    public class SiteSkippedRedirect : SkippedUrl, ISiteSkippedRedirect
    {
        [Display(Name = nameof(CommonResources.SiteSkippedRedirect_RedirectUrl), ResourceType = typeof(CommonResources))]
        [ExportProperty(Identifier = "redirect-url")]
        [XmlElement("redirect-url")]
        public string RedirectUrl { get; set; }

        public SiteSkippedRedirect()
        {
        }

        public SiteSkippedRedirect(string url, Uri redirectUri)
            : base(url, SkippedUrlType.Redirect, string.Format(CommonResources.SiteSkippedRedirect_Text_Reason, redirectUri))
        {
            RedirectUrl = redirectUri?.ToString();
        }
    }
}

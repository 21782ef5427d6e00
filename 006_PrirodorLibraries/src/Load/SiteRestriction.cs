using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Prirodor.API.Export;
using Prirodor.API.Load;
using Common;
using Common.Res;

namespace Prirodor.Libraries.Load
{
    /// <summary>
    /// A URL left out because robots.txt, a robots meta tag or an X-Robots-Tag header forbids it.
    /// </summary>
    [XmlType("restriction")]
    public class SiteRestriction : SkippedUrl, ISiteRestriction
    {
        [Display(Name = nameof(CommonResources.SiteRestriction_Restriction), ResourceType = typeof(CommonResources))]
        [ExportProperty(Identifier = "restriction")]
        [XmlElement("restriction")]
        public IndexRestriction Restriction { get; set; }

        public SiteRestriction()
        {
        }

        public SiteRestriction(string url, IndexRestriction restriction)
            : base(url, SkippedUrlType.IndexRestriction, EnumHelper.GetDisplayName(restriction))
        {
            Restriction = restriction;
        }
    }
}

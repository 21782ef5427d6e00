/*
 * Records an email address found on a site together with its domain, for XML storage and export.
 * The raw address is serialized under email. The exported email column comes from ExportEmail,
 * which passes the address through TextHelper.HideEmailAddress. Matches links a page-level email
 * to this site entry.
 */
using Prirodor.API.Content;
using Prirodor.API.Export;
using Prirodor.Libraries.Analysis;
using Common;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Res = Common.Res;

namespace Prirodor.Libraries.Content
{

    public class SiteEmail : SiteItem, ISiteEmail
    {

        [XmlElement("email")]
        [Display(Name = nameof(Res.CommonResources.SiteEmail_Email), ResourceType = typeof(Res.CommonResources))]
        public string Email { get; set; }

        [ExportProperty(Identifier = "email")]
        [XmlIgnore]
        [Display(Name = nameof(Res.CommonResources.SiteEmail_ExportEmail), ResourceType = typeof(Res.CommonResources))]
        public string ExportEmail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return TextHelper.HideEmailAddress(Email);
            }
        }

        [ExportProperty]
        [Display(Name = nameof(Res.CommonResources.SiteEmail_DomainName), ResourceType = typeof(Res.CommonResources))]
        [XmlElement("domain")]
        public string DomainName { get; set; }

        public SiteEmail()
        {

        }

        public SiteEmail(string email, string domainName)
        {
            Email = email;
            DomainName = domainName;
        }


        public bool Matches(PageEmail item)
        {
            return string.Equals(Email, item.Email, System.StringComparison.OrdinalIgnoreCase);
        }
    }
}

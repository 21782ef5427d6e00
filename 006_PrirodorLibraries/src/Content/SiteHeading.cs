/*
 * Records a heading found on a site, with its level and text. For XML, the level is serialized as
 * an attribute. On export, the text goes through an HTML-decoding converter. Matches pairs a page
 * heading with this site entry.
 */
using Prirodor.API.Analysis;
using Prirodor.API.Content;
using Prirodor.API.Export;
using Prirodor.Libraries.Analysis;
using Common.WPF.Converters;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Res = Common.Res;

namespace Prirodor.Libraries.Content
{
    public class SiteHeading : SiteItem, ISiteHeading
    {
        [ExportProperty]
        [Display(Name = nameof(Res.CommonResources.SiteHeading_HeadingLevel), ResourceType = typeof(Res.CommonResources))]
        [XmlAttribute("heading")]
        public HeadingLevel HeadingLevel { get; set; }

        [XmlElement("text")]
        [ExportProperty(typeof(HtmlDecodeConverter))]
        [Display(Name = nameof(Res.CommonResources.SiteHeading_Text), ResourceType = typeof(Res.CommonResources))]
        public string Text { get; set; }

        public SiteHeading()
        {

        }

        public SiteHeading(string text, HeadingLevel headingLevel)
        {
            Text = text;
            HeadingLevel = headingLevel;
        }


        public bool Matches(PageHeading item)
        {
            // Both level and text must agree, with the text compared ignoring case. A level-1
            // "About Us" therefore matches a level-1 "about us" but not the same text at another
            // level.
            return HeadingLevel == item.HeadingLevel && string.Equals(Text, item.Text, System.StringComparison.OrdinalIgnoreCase);
        }

    }

}

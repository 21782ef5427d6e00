/*
 * Describes one piece of page text for spellchecking, along with the tag and attribute it came
 * from and its source position, laid out for XML serialization and export. Analysis code builds
 * items through the internal constructors, either from a TagText or from text alone. The
 * parameterless constructor is what deserialization uses. TagAndAttribute joins tag and attribute
 * into one label, which ToString also returns.
 */
using Prirodor.API.Analysis;
using Prirodor.API.Content;
using Prirodor.API.Export;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.SEO;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Res = Common.Res;

namespace Prirodor.Libraries.Content
{
    public class PageSpellcheckItem : PageItem, IPageSpellcheckItem
    {

        [XmlElement("tag")]
        [Display(Name = nameof(Res.CommonResources.PageSpellcheckItem_Tag), ResourceType = typeof(Res.CommonResources))]
        [ExportProperty]
        public string Tag { get; set; }

        [ExportProperty]
        [XmlElement("attribute")]
        [Display(Name = nameof(Res.CommonResources.PageSpellcheckItem_Attribute), ResourceType = typeof(Res.CommonResources))]
        public string Attribute { get; set; }

        [ExportProperty(Identifier = "tag-attribute")]
        [Display(Name = nameof(Res.CommonResources.PageSpellcheckItem_TagAndAttribute), ResourceType = typeof(Res.CommonResources))]
        [XmlIgnore]
        public string TagAndAttribute
        {
            get
            {
                // This is empty whenever Tag is null or empty, even if Attribute is set. Otherwise
                // the attribute is appended in brackets, so "img" with "alt" gives "img[alt]" and
                // "p" with no attribute gives "p".
                if (string.IsNullOrEmpty(Tag))
                {
                    return string.Empty;
                }
                return Tag + (!string.IsNullOrEmpty(Attribute) ? "[" + Attribute + "]" : string.Empty);
            }
        }

        /// <summary>
        /// XmlText stores this as the element's own text content rather than as a child element.
        /// </summary>
        [Display(Name = nameof(Res.CommonResources.PageSpellcheckItem_TextContext), ResourceType = typeof(Res.CommonResources))]
        [XmlText]
        [ExportProperty(Identifier = "text")]
        public string TextContext { get; set; }


        [XmlElement("position")]
        [ExportProperty]
        [Display(Name = nameof(Res.CommonResources.PageSpellcheckItem_SourcePosition), ResourceType = typeof(Res.CommonResources))]
        public SourcePosition SourcePosition { get; set; }

        [XmlIgnore]
        ISourcePosition IHasSourcePosition.SourcePosition => SourcePosition;

        [XmlIgnore]
        ISourcePosition[] IHasSourcePositions.SourcePositions => AnalysisHelper.GetPositions(this);


        public PageSpellcheckItem()
        {

        }
        internal PageSpellcheckItem(TagText tag, string textContext)
        {
            TextContext = textContext;
            Tag = tag.TagName;
            Attribute = tag.Attribute;
            // A new SourcePosition is created and filled from the tag's position, so the item
            // never holds the tag's own position object.
            SourcePosition = new SourcePosition();
            AnalysisHelper.CopyValues(tag.SourcePosition, SourcePosition);
        }

        internal PageSpellcheckItem(string textContext)
        {
            // Tag, Attribute and SourcePosition stay null, so TagAndAttribute and ToString give an
            // empty string.
            TextContext = textContext;
        }

        public override string ToString()
        {
            return TagAndAttribute;
        }
    }
}

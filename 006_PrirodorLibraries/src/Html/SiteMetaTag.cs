/*
 * Describes a meta tag at site level, copied from a PageMetaTag, so that tags repeated across
 * pages can be compared with one shared entry. Its name, http-equiv, content and charset are kept
 * as strings. Content and charset are exported through HtmlDecodeConverter.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Prirodor.API.Export;
using Prirodor.API.Html;
using Prirodor.Libraries.Analysis;
using Common.Res;
using Common.WPF.Converters;

namespace Prirodor.Libraries.Html
{
    public class SiteMetaTag : SiteItem, ISiteMetaTag
    {
        #region Properties

        [Display(Name = "SiteMetaTag_Name", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlElement("name")]
        public string Name { get; set; }
        [Display(Name = "SiteMetaTag_HttpEquiv", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlElement("http-equiv")]
        public string HttpEquiv { get; set; }
        [Display(Name = "SiteMetaTag_Content", ResourceType = typeof(CommonResources))]
        [ExportProperty(typeof(HtmlDecodeConverter), null)]
        [XmlElement("content")]
        public string Content { get; set; }
        [Display(Name = "SiteMetaTag_Charset", ResourceType = typeof(CommonResources))]
        [ExportProperty(typeof(HtmlDecodeConverter), null)]
        [XmlElement("charset")]
        public string Charset { get; set; }

        #endregion

        #region Constructors

        public SiteMetaTag()
        {
        }

        /// <summary>
        /// Copies all four attributes. metaTag must not be null.
        /// </summary>
        public SiteMetaTag(PageMetaTag metaTag)
        {
            Name = metaTag.Name;
            Content = metaTag.Content;
            HttpEquiv = metaTag.HttpEquiv;
            Charset = metaTag.Charset;
        }
        #endregion

        #region Methods

        #region SiteMetaTag matching

        /// <summary>
        /// Returns true when at least one non-empty identifier (name, http-equiv or charset) equals
        /// the item's value, and the content also matches. Every comparison ignores case. Because
        /// &amp;&amp; binds tighter than ||, each identifier is tested as "non-empty and equal",
        /// and the outer parentheses group the three tests before the content check. For example,
        /// Name "robots" with Content "noindex" matches an item with Name "ROBOTS" and Content
        /// "NoIndex". If all three identifiers are null or empty, the result is false whatever the
        /// content. Two null contents count as equal.
        /// </summary>
        public bool Matches(PageMetaTag item)
        {
            return
                (!string.IsNullOrEmpty(Name) && string.Equals(Name, item.Name, StringComparison.OrdinalIgnoreCase) ||
                !string.IsNullOrEmpty(HttpEquiv) && string.Equals(HttpEquiv, item.HttpEquiv, StringComparison.OrdinalIgnoreCase) ||
                !string.IsNullOrEmpty(Charset) && string.Equals(Charset, item.Charset, StringComparison.OrdinalIgnoreCase))
                &&
                string.Equals(Content, item.Content, StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #endregion
    }
}

/*
 * HTML-level findings for one page: meta tags, forms, resource links, scripts, styles, embedded
 * content and DTD validation output.
 */
using System.Xml.Serialization;
using Prirodor.API.Analysis;

namespace Prirodor.API.Html
{
    public interface IPageHtml : IExportable
    {
        [XmlArray]
        IPageMetaTag[] MetaTags { get; }

        [XmlArray]
        IPageForm[] Forms { get; }

        [XmlArray]
        IPageResourceLink[] ResourceLinks { get; }

        [XmlArray]
        IPageScript[] Scripts { get; }

        [XmlArray]
        IPageStyle[] Styles { get; }

        [XmlArray]
        IPageEmbeddedContent[] EmbeddedContent { get; }

        /// <summary>
        /// Dtd lists individual validation results, each with its own severity and source position.
        /// </summary>
        [XmlArray]
        IDtdValidationResult[] Dtd { get; }

        [XmlArray]
        string DtdValidationError { get; }
    }
}

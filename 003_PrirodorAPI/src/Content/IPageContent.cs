/*
 * Groups what content analysis found on one page: links, headings, emails, spellcheck results,
 * images, extraction results and the doctype. Each array is marked XmlArray, so it serializes as a
 * wrapped list.
 */
using System.Xml.Serialization;

namespace Prirodor.API.Content
{
    public interface IPageContent : IExportable
    {
        [XmlArray]
        IPageLink[] Links { get; }

        [XmlArray]
        IPageHeading[] Headings { get; }

        [XmlArray]
        IPageEmail[] Emails { get; }

        [XmlArray]
        IPageSpellcheck[] Spellcheck { get; }

        [XmlArray]
        IPageImage[] Images { get; }

        [XmlArray]
        IPageDataExtraction[] DataExtraction { get; }

        IDoctypeDeclaration Doctype { get; }
    }
}

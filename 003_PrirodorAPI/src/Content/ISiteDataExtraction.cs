/*
 * Site-wide result of one extraction definition, collecting the page results it produced.
 */
using System.Xml.Serialization;

namespace Prirodor.API.Content
{
    public interface ISiteDataExtraction : IExportable
    {
        IDataExtractionDefinition Definition { get; }
        [XmlArray]
        IPageDataExtraction[] Results { get; }
    }
}

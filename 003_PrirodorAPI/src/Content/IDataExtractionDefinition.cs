/*
 * Base extraction rule: the expression text and the way that text is interpreted.
 */
using System.Xml.Serialization;

namespace Prirodor.API.Content
{
    public interface IDataExtractionDefinition : IExportable
    {
        string Definition { get; }
        DataExtractionType Type { get; }
    }
}

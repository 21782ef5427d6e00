/*
 * A data URL split into its definition, media type, payload bytes, data encoding and content
 * length.
 */
namespace Prirodor.API.Html
{
    public interface IDataUrl : IExportable
    {
        string Definition { get; }
        string MediaType { get; }
        byte[] Data { get; }
        string DataEncoding { get; }
        long ContentLength { get; }
    }
}

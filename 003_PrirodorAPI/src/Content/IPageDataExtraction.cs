using Prirodor.API.Analysis;

namespace Prirodor.API.Content
{
    /// <summary>
    /// One extraction result on a page, tied to the definition that produced it and to its source
    /// positions.
    /// </summary>
    public interface IPageDataExtraction : IHasSourcePosition, IHasSourcePositions, IExportable
    {
        IDataExtractionDefinition Definition { get; }

        string Content { get; }
        
        /// <summary>
        /// Gets the content type.
        /// </summary>
        /// <value>The type of the content.</value>
        /// <remarks>Note that some definitions also contain targets option defining the content type, this option takes precedence over this one.</remarks>
        DataExtractionContentType ContentType { get; }
    }
}

/*
 * Markup extraction rule that adds the output format and which document roots, HTML or XML, it
 * targets.
 */
namespace Prirodor.API.Content
{
    public interface ISgmlDataExtractionDefinition : IDataExtractionDefinition, IExportable
    {
        SgmlDataExtractionDataFormat DataFormat { get; }
        SgmlDataExtractionTargets Targets { get; }
    }
}

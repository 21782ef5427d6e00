/*
 * Regex extraction rule that adds an alias, RegexOptions, and whether matching runs on source code
 * or plain text.
 */
using System.Text.RegularExpressions;

namespace Prirodor.API.Content
{
    public interface IRegexDataExtractionDefinition : IDataExtractionDefinition, IExportable
    {
        string Alias { get; }
        RegexOptions Options { get; }
        RegexDataExtractionTarget Target { get; }
    }
}

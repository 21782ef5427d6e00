using System;
using Prirodor.Libraries.Parsing;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// Turns the content of a page or file into plain text.
    /// </summary>
    public interface IContentParser
    {
        string ParseContent(ParserData data);
        string ParseHtml(string htmlContent, out Exception error);
    }
}

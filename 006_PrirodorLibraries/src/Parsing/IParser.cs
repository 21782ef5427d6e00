/*
 * Declares a parser's output: the plain text and the hyperlinks as string pairs.
 */
using H = Prirodor.Libraries.Html;
using System.Collections.Generic;

namespace Prirodor.Libraries.Parsing
{
    public interface IParser
    {
        string PlainText { get; }
        KeyValuePair<string, string>[] Hyperlinks { get; }
    }
}

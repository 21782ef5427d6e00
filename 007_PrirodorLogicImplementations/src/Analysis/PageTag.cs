/*
 * Holds a tag's name, id and source position, and formats them as an opening tag followed by the
 * line, column and stream position using a localized resource format.
 */
#pragma warning disable 1591

using System.Text;
using Prirodor.Libraries.Analysis;

namespace Prirodor.Logic.Implementations.Analysis
{
    internal class PageTag
    {
        public string Id { get; set; }
        public string TagName { get; set; }
        public SourcePosition SourcePosition { get; set; }

        public override string ToString()
        {
            var result = new StringBuilder();
            result.Append(@"<");
            result.Append(TagName);
            result.AppendFormat(@" id=""{0}""", Id);
            result.Append(@">");
            // SourcePosition is read without a null check, so it must be set before ToString is
            // called.
            result.AppendFormat(Common.Res.CommonResources.PageTag_Text_ToString, SourcePosition.LineNumber, SourcePosition.ColumnNumber, SourcePosition.StreamPosition);
            return result.ToString();
        }
    }
}

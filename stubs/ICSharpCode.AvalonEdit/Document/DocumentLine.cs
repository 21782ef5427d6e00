// Stand-in for the AvalonEdit text editor (ICSharpCode.AvalonEdit): one line of a TextDocument.
namespace ICSharpCode.AvalonEdit.Document
{
    public class DocumentLine
    {
        internal DocumentLine(int offset)
        {
            Offset = offset;
        }

        /// <summary>
        /// Offset of the line's first character in the document.
        /// </summary>
        public int Offset { get; }
    }
}

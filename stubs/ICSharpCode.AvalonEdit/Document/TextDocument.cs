// Stand-in for the AvalonEdit text editor (ICSharpCode.AvalonEdit): the editor's text seen as
// lines. Lines end at "\n"; a "\r" before it belongs to the line end.
using System;

namespace ICSharpCode.AvalonEdit.Document
{
    public class TextDocument
    {
        private readonly TextEditor _editor;

        internal TextDocument(TextEditor editor)
        {
            _editor = editor;
        }

        /// <summary>
        /// Gets the line with the 1-based number.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">The document has no such line.</exception>
        public DocumentLine GetLineByNumber(int number)
        {
            if (number < 1)
                throw new ArgumentOutOfRangeException(nameof(number));

            string text = _editor.Text ?? string.Empty;
            int offset = 0;
            for (int line = 1; line < number; line++)
            {
                int end = text.IndexOf('\n', offset);
                if (end < 0)
                    throw new ArgumentOutOfRangeException(nameof(number));
                offset = end + 1;
            }

            return new DocumentLine(offset);
        }
    }
}

// Stand-in for the AvalonEdit text editor (ICSharpCode.AvalonEdit): the editing area of a
// TextEditor, giving access to its document.
namespace ICSharpCode.AvalonEdit.Editing
{
    public class TextArea
    {
        private readonly Document.TextDocument _document;

        internal TextArea(TextEditor editor)
        {
            _document = new Document.TextDocument(editor);
        }

        public Document.TextDocument Document
        {
            get { return _document; }
        }
    }
}

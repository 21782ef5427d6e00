// Stand-in for the AvalonEdit text editor (ICSharpCode.AvalonEdit): the editor's display options.
namespace ICSharpCode.AvalonEdit
{
    public class TextEditorOptions
    {
        public bool HighlightCurrentLine { get; set; }

        public bool ShowSpaces { get; set; }

        public bool ShowTabs { get; set; }

        public bool ShowEndOfLine { get; set; }
    }
}

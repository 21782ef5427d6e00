// Stand-in for the AvalonEdit text editor (ICSharpCode.AvalonEdit): the editor, built on a
// multi-line TextBox, which gives it Text, IsReadOnly, selection, LineCount and scrolling.
// WordWrap switches the text wrapping; ShowLineNumbers and Options are kept, but this plain
// editor draws no line numbers or whitespace marks.
using System.Windows;
using System.Windows.Controls;
using ICSharpCode.AvalonEdit.Editing;

namespace ICSharpCode.AvalonEdit
{
    public class TextEditor : TextBox
    {
        public static readonly DependencyProperty ShowLineNumbersProperty =
            DependencyProperty.Register(nameof(ShowLineNumbers), typeof(bool), typeof(TextEditor));

        public static readonly DependencyProperty WordWrapProperty =
            DependencyProperty.Register(nameof(WordWrap), typeof(bool), typeof(TextEditor),
                new PropertyMetadata(false, (d, e) => ((TextEditor)d).TextWrapping = (bool)e.NewValue ? TextWrapping.Wrap : TextWrapping.NoWrap));

        private readonly TextEditorOptions _options = new TextEditorOptions();
        private readonly TextArea _textArea;

        public TextEditor()
        {
            _textArea = new TextArea(this);
            AcceptsReturn = true;
            AcceptsTab = true;
            TextWrapping = TextWrapping.NoWrap;
            HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
        }

        public bool ShowLineNumbers
        {
            get { return (bool)GetValue(ShowLineNumbersProperty); }
            set { SetValue(ShowLineNumbersProperty, value); }
        }

        public bool WordWrap
        {
            get { return (bool)GetValue(WordWrapProperty); }
            set { SetValue(WordWrapProperty, value); }
        }

        public TextEditorOptions Options
        {
            get { return _options; }
        }

        public TextArea TextArea
        {
            get { return _textArea; }
        }

        public int CaretOffset
        {
            get { return CaretIndex; }
            set { CaretIndex = value; }
        }
    }
}

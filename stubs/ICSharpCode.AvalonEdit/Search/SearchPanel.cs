// Stand-in for the AvalonEdit text editor (ICSharpCode.AvalonEdit): search in a TextEditor.
// Install binds SearchCommands.FindNext and FindPrevious on the editor; they look for the
// selected text (or the last text looked for), ignoring case, and select the match, wrapping
// round the document.
using System;
using System.Windows.Input;

namespace ICSharpCode.AvalonEdit.Search
{
    public class SearchPanel
    {
        private readonly TextEditor _editor;
        private string _searchText;

        private SearchPanel(TextEditor editor)
        {
            _editor = editor;
        }

        public static SearchPanel Install(TextEditor editor)
        {
            if (editor == null)
                throw new ArgumentNullException(nameof(editor));

            var panel = new SearchPanel(editor);
            editor.CommandBindings.Add(new CommandBinding(SearchCommands.FindNext, (s, e) => panel.Find(true), panel.CanFind));
            editor.CommandBindings.Add(new CommandBinding(SearchCommands.FindPrevious, (s, e) => panel.Find(false), panel.CanFind));
            return panel;
        }

        private void CanFind(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = !string.IsNullOrEmpty(_editor.SelectedText) || !string.IsNullOrEmpty(_searchText);
            e.Handled = true;
        }

        private void Find(bool forward)
        {
            if (!string.IsNullOrEmpty(_editor.SelectedText))
                _searchText = _editor.SelectedText;
            if (string.IsNullOrEmpty(_searchText))
                return;

            string text = _editor.Text ?? string.Empty;
            int index;
            if (forward)
            {
                index = text.IndexOf(_searchText, _editor.SelectionStart + _editor.SelectionLength, StringComparison.OrdinalIgnoreCase);
                if (index < 0)
                    index = text.IndexOf(_searchText, StringComparison.OrdinalIgnoreCase);
            }
            else
            {
                index = _editor.SelectionStart > 0 ? text.LastIndexOf(_searchText, _editor.SelectionStart - 1, StringComparison.OrdinalIgnoreCase) : -1;
                if (index < 0)
                    index = text.LastIndexOf(_searchText, StringComparison.OrdinalIgnoreCase);
            }

            if (index >= 0)
                _editor.Select(index, _searchText.Length);
        }
    }
}

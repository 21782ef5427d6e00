// Stand-in for the AvalonEdit text editor (ICSharpCode.AvalonEdit): the search commands
// (F3 finds the next match, Shift+F3 the previous one, Escape closes the search).
using System.Windows.Input;

namespace ICSharpCode.AvalonEdit.Search
{
    public static class SearchCommands
    {
        public static readonly RoutedCommand FindNext = new RoutedCommand(nameof(FindNext), typeof(SearchCommands),
            new InputGestureCollection { new KeyGesture(Key.F3) });

        public static readonly RoutedCommand FindPrevious = new RoutedCommand(nameof(FindPrevious), typeof(SearchCommands),
            new InputGestureCollection { new KeyGesture(Key.F3, ModifierKeys.Shift) });

        public static readonly RoutedCommand CloseSearchPanel = new RoutedCommand(nameof(CloseSearchPanel), typeof(SearchCommands),
            new InputGestureCollection { new KeyGesture(Key.Escape) });
    }
}

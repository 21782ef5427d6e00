// Stand-in for the DevComponents WPF ribbon (DevComponents.WpfRibbon): a panel grouping ribbon
// buttons inside a bar.
using System.Windows.Controls;

namespace DevComponents.WpfRibbon
{
    public class ButtonPanel : StackPanel
    {
    }
}

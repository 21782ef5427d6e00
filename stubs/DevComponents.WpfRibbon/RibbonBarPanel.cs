// Stand-in for the DevComponents WPF ribbon (DevComponents.WpfRibbon): a panel that lays ribbon
// bars out side by side.
using System.Windows.Controls;

namespace DevComponents.WpfRibbon
{
    public class RibbonBarPanel : StackPanel
    {
        public RibbonBarPanel()
        {
            Orientation = Orientation.Horizontal;
        }
    }
}

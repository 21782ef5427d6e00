// Stand-in for the DevComponents WPF ribbon (DevComponents.WpfRibbon): a bar of ribbon items
// with its header below them.
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WpfRibbon
{
    public class RibbonBar : HeaderedItemsControl
    {
        static RibbonBar()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RibbonBar), new FrameworkPropertyMetadata(typeof(RibbonBar)));
        }
    }
}

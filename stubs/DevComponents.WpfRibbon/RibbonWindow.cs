// Stand-in for the DevComponents WPF ribbon (DevComponents.WpfRibbon): the window that hosts a
// ribbon. Its default template (Themes/Generic.xaml) shows the window icon in an Image named
// "Icon" and the title in a Label named "Title" above the content.
using System.Windows;

namespace DevComponents.WpfRibbon
{
    public class RibbonWindow : Window
    {
        static RibbonWindow()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RibbonWindow), new FrameworkPropertyMetadata(typeof(RibbonWindow)));
        }
    }
}

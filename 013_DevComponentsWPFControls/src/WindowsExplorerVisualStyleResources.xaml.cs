using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    ///<summary>
    /// Interaction logic for WindowsExplorerVisualStyleResources.xaml
    ///</summary>
    public partial class WindowsExplorerVisualStyleResources : ResourceDictionary
    {
        public WindowsExplorerVisualStyleResources()
        {
            // Loads the resources declared in the paired XAML into this dictionary.
            InitializeComponent();
        }
    }
}
